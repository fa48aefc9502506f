/*
 * Builds one row for each rank of the first set bonus def found in the defs. Each row gets the
 * rank index, the number of abilities gathered up to that rank, and the rank's ability level. Init
 * first destroys the rows of any earlier call, so it can be called again.
 */
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;
using Elravan.Locale;
using Evtedor.Gui.Controllers.Elements.Tooltips;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;
using lanvetor.evtedor.defData;

namespace Evtedor.Gui.Controllers.Heroes.Info
{
    public class AbilitySetInfoTooltip : MonoBehaviour
    {
        [SerializeField] private AbilitySetTooltipRankElement _prefab;
        [SerializeField] private GameObject _rankContainer;

        private readonly List<AbilitySetTooltipRankElement> _items = new List<AbilitySetTooltipRankElement>();

        public void Init(ISharedLogic logic)
        {
            Clear();
            HeroAbilitySetBonusDef setBonusDef = logic.Defs.heroAbilitySetBonuses.First().Value;
            // The count starts from the set's base abilities and grows by each rank's extra
            // abilities. For example, with 3 base abilities and 2 added per rank, ranks 0, 1 and 2
            // get 5, 7 and 9.
            List<string> allAbilities = setBonusDef.abilities.ToList();
            for (int i = 0; i < setBonusDef.ranks.Length; i++)
            {
                if (setBonusDef.ranks[i].abilities != null)
                {
                    allAbilities.AddRange(setBonusDef.ranks[i].abilities);
                }
                AbilitySetTooltipRankElement tooltipRankElement = _prefab.gameObject.InstantiateInParent<AbilitySetTooltipRankElement>(_rankContainer);
                _items.Add(tooltipRankElement);
                tooltipRankElement.Init(i, allAbilities.Count, setBonusDef.ranks[i].abilitiesLevel);
            }
        }

        private void Clear()
        {
            foreach (AbilitySetTooltipRankElement item in _items)
            {
                Destroy(item.gameObject);
            }

            _items.Clear();
        }
    }
}
