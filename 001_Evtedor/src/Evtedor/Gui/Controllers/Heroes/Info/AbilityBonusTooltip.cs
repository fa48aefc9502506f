/*
 * Shows a hero ability set bonus with a title and a detailed effect description, plus an optional
 * action button. The title is either the set name with a Roman rank or an image item with rank
 * text. Init is the plain form and hides the button. InitWorkshopTooltip always uses the text
 * title, sets the bottom description, and wires the button through InitButton. Each init rebuilds
 * the description, destroying the objects made by the previous call.
 */
using System.Collections.Generic;
using lanvetor.evtedor.client.queries;
using Elravan.Locale;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Data;
using Evtedor.HeroAbilities;
using Evtedor.SharedLogic;
using Evtedor.Tutorial;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using UnityEngine;
using UnityEngine.UI;
using lanvetor.evtedor.defData;

namespace Evtedor.Gui.Controllers.Heroes.Info
{
    public class AbilityBonusTooltip : MonoBehaviour
    {
        [SerializeField] private Text _bonusText;
        [SerializeField] private GameObject _bonusData;
        [SerializeField] private AbilitySetBonusItem _imageItem;
        [SerializeField] private Text _rankText;
        [SerializeField] private GameObject _effects;
        [SerializeField] private GameObject _effectTextPrefab;
        [SerializeField] private Text _collectAbilitiesDesc;
        [SerializeField] private SpecialButton _actionButton;
        [SerializeField] private Text _actionButtonText;

        /// <summary>
        /// Holds the objects made by InitDescription, so the next call can destroy them before
        /// building new ones.
        /// </summary>
        private List<GameObject> _effectObjects = new List<GameObject>();

        public void Init(ISharedLogic logic, string bonusId, int bonusRank, bool isOwnHero, bool withImage, bool showCollectDescription)
        {
            HeroAbilitySetBonusDef setBonusDef = logic.Defs.heroAbilitySetBonuses[bonusId];

            _bonusData.SetActive(withImage);
            // Ranks are zero-based here: bonusRank 0 is formatted as Formatter.ToRoman(1), and
            // bonusRank 2 as Formatter.ToRoman(3).
            string rank = Formatter.ToRoman(bonusRank + 1);
            // With the image, the rank goes into its own text and the plain title is hidden;
            // without it, the rank is appended to the localized set name.
            if (withImage)
            {
                _imageItem.Init(logic, bonusId, bonusRank);
                _rankText.text = Locale.TryGet("formated_temporary_mapitem_rank", rank);
                _bonusText.gameObject.SetActive(false);
            }
            else
            {
                _bonusText.gameObject.SetActive(true);
                _bonusText.text = string.Format("{0} {1}", Locale.TryGet(setBonusDef.name), rank);
            }

            InitDescription(logic, bonusId, bonusRank);

            // The null check lets Init work when no action button is set in the inspector.
            if (_actionButton != null)
            {
               _actionButton.gameObject.SetActive(false); 
            }
        }

        public void InitWorkshopTooltip(ISharedLogic logic, string bonusId, int bonusRank, string bottomDescriptionText, ButtonCallbackEntry goToButtonCallback)
        {
            HeroAbilitySetBonusDef setBonusDef = logic.Defs.heroAbilitySetBonuses[bonusId];

            _bonusData.SetActive(false);
            string rank = Formatter.ToRoman(bonusRank + 1);
            _bonusText.text = string.Format("{0} {1}", Locale.TryGet(setBonusDef.name), rank);

            InitDescription(logic, bonusId, bonusRank);

            if (_collectAbilitiesDesc != null)
            {
                _collectAbilitiesDesc.text = bottomDescriptionText;
            }

            InitButton(goToButtonCallback);
        }

        public void InitButton(ButtonCallbackEntry btnEntry, bool desaturate = false)
        {
            // Desaturation is only switched on here. A false value leaves any earlier desaturation
            // on the button as it is.
            if (desaturate)
            {
                GuiEffect.DesaturateEnable(desaturate, _actionButton.gameObject, this);               
            }

            _actionButton.gameObject.SetActive(true);
            // Assigning a fresh event drops listeners from earlier calls, so a click runs only
            // btnEntry.Action.
            Button.ButtonClickedEvent evt = new Button.ButtonClickedEvent();
            evt.AddListener(btnEntry.Action);
            _actionButton.onClick = evt;
            _actionButtonText.text = btnEntry.Text;
        }

        private void InitDescription(ISharedLogic logic, string bonusId, int bonusRank)
        {
            foreach (GameObject effectObject in _effectObjects)
            {
                Destroy(effectObject);
            }

            _effectObjects.Clear();

            // A single text object is created, and it holds the whole detailed description that
            // HeroAbilitiesHelper builds for the bonus and rank.
            var newObject = _effectTextPrefab.gameObject.InstantiateInParent(_effects);
            _effectObjects.Add(newObject);
            Text text = newObject.GetComponent<Text>();
            text.text = HeroAbilitiesHelper.GetHeroAbilitySetBonusDetailedDesc(logic, bonusId, bonusRank);
        }
    }
}
