/*
 * Fills a layout with one AbilitySetBonusItem per ability set bonus of a hero, or shows a "no
 * bonuses" text when there are none. Either Init overload replaces everything built by the
 * previous call.
 */
using System.Collections.Generic;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.HeroAbilities;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Heroes.Info
{
    /// <summary>
    /// Items are instantiated with this object passed as their parent, and the required LayoutGroup
    /// arranges them.
    /// </summary>
    [RequireComponent(typeof(LayoutGroup))]
    public class HeroAbilityBonusesController : MonoBehaviour
    {
        #region Inspector fields

        [SerializeField] private AbilitySetBonusItem _itemPrefab;
        [SerializeField] private Text _noBonusesText;

        #endregion

        #region Inner data

        private List<AbilitySetBonusItem> _items = new List<AbilitySetBonusItem>();

        #endregion

        #region Public methods

        public void Init(Hero hero, bool isOwnHero, ISharedLogic logic)
        {
            // Bonus data comes from HeroAbilitiesHelper and is handed to the array overload.
            HeroAbilityBonusData[] setBonuses = HeroAbilitiesHelper.getHeroAbilitySetBonuses(hero, isOwnHero, logic);

            Init(setBonuses, isOwnHero, logic);
        }

        public void Init(HeroAbilityBonusData[] bonuses, bool isOwnHero, ISharedLogic logic)
        {
            // Destroys previously built items first so repeated calls do not stack entries.
            Clear();

            if (_noBonusesText != null)
            {
                _noBonusesText.gameObject.SetActive(bonuses.Length == 0);
            }

            foreach (HeroAbilityBonusData hab in bonuses)
            {
                var instance = _itemPrefab.gameObject.InstantiateInParent<AbilitySetBonusItem>(gameObject, false);

                // Id and rank are copied to locals that the item and its lambda both use.
                string bonusId = hab.id;
                int bonusRank = hab.rank;

                // The lambda repeats the same id and rank with isOwnHero and fixed flags; the item
                // decides when to call it.
                instance.Init(logic, bonusId, bonusRank, t => t.Init(logic, bonusId, bonusRank, isOwnHero, false, true));
                _items.Add(instance);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Unity's Destroy takes effect at the end of the frame, but the list is emptied at once so
        /// new items are tracked separately.
        /// </summary>
        private void Clear()
        {
            foreach (AbilitySetBonusItem item in _items)
            {
                Destroy(item.gameObject);
            }
            _items.Clear();
        }

        #endregion
    }
}
