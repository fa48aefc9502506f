/*
 * Fills one unique-reward row with a title from the days logged and days needed, a description
 * built from the fusion levels text, and the chest's icon.
 */
using Elravan.Locale;
using Elravan.Resources;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class FreeChestUniqueReward : MonoBehaviour
    {
        [SerializeField]
        private Text _title;
        [SerializeField]
        private Text _mainDesc;
        [SerializeField]
        private Image _chest;

        public void Init(ChestDef chest, string fusionLevels, int daysLogged, int daysNeeded)
        {
            _title.text = Locale.TryGet("free_chest_unique_title", daysLogged, daysNeeded);
            _mainDesc.text = Locale.TryGet("chest_unique_reward_desc", fusionLevels);
            // The sprite is read synchronously through .Asset.
            _chest.sprite = ResourceStorage.Instance.Get<Sprite>(chest.icon).Asset;
        }
    }
}
