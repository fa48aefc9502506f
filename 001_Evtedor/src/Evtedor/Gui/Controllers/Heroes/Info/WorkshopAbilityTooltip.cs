/*
 * Fills a tooltip for one level of a hero ability card and forwards its button click to listeners.
 * Init sets the title, then adds one description row for each description of each effect of that
 * level. It also optionally desaturates the action button and sets its label. ActionButtonClicked
 * then raises ActionClicked.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using lanvetor.evtedor.gameData;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.SharedLogic;
using Elravan.Locale;
using Elravan.Common;
using lanvetor.evtedor.defData;
using Evtedor.Tutorial;
using Evtedor.Utils.GuiEffect;

namespace Evtedor.Gui.Controllers.Heroes.Info
{
    public class WorkshopAbilityTooltip : MonoBehaviour
    {
        public event Action ActionClicked;

        [SerializeField]
        private Text _titleText;
        [SerializeField]
        private GameObject _description;
        [SerializeField]
        private GameObject _descriptionContainer;
        [SerializeField]
        private Text _buttonLabel;
        [SerializeField]
        private SpecialButton _actionButton;

        public void Init(ISharedLogic logic, int level, string id, string localeKey, bool disabled = false)
        {
            // The card def's name serves as the locale key for the title.
            _titleText.text = Locale.TryGet(logic.Defs.heroAbilityCards[id].name);

            foreach (string effectId in logic.Defs.heroAbilityCards[id].levels[level].effects)
            {
                var descriptions = Evtedor.HeroAbilities.HeroAbilitiesHelper.GetHeroAbilityEffectDescriptions(logic, effectId);
                foreach (Pair<string, string> description in descriptions)
                {
                    // Each description pair clones the template into the container; the clone's
                    // first two Text children get the key and value, so the template needs at
                    // least two Text components in that order.
                    var instance = _description.gameObject.InstantiateInParent(_descriptionContainer);
                    var textObjects = instance.GetComponentsInChildren<Text>();
                    textObjects[0].text = description.Key;
                    textObjects[1].text = description.Value;
                }
            }

            if (disabled)
            {
                // The disabled state is shown by desaturating the action button.
                GuiEffect.DesaturateEnable(true, _actionButton.gameObject, this);
            }

            _buttonLabel.text = Locale.TryGet(localeKey);
        }

        #region Event Handlers

        public void ActionButtonClicked()
        {
            // The event is raised only when something has subscribed, which avoids invoking a null
            // delegate.
            if(ActionClicked != null)
            {
                ActionClicked();
            }
        }
        #endregion

        private enum ContentType
        {
            Description,
            Value
        }
    }
}
