/*
 * Implements an ability card used as a carousel item in the workshop. It extends AbilitiesSlot
 * with a quantity badge, greying for unusable cards, and a workshop tooltip whose action button
 * goes through OnClick to the ActionClicked event. SetCommonEnvironment supplies the logic that
 * Init forwards to the base Init and that the tooltip handler reads, so it runs first. Clear
 * resets effects and highlight, and Dispose also drops event subscribers.
 */
using Evtedor.Data;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.Heroes.Info;
using Evtedor.Locales;
using Evtedor.SharedLogic;
using Evtedor.Tutorial;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    public class WorkshopAbilitiesCardElement : AbilitiesSlot, ICarouselItem<WorkshopAbilitiesCardData>
    {
        public RectTransform Rect => transform as RectTransform;
        public WorkshopAbilitiesCardData Data { get; private set; }

        [SerializeField]
        private Image _quantityBack = null;
        [SerializeField]
        private Text _quantityValue = null;

        private ISharedLogic _logic;
        private ButtonHelpTooltip _tooltip;

        public event Action<WorkshopAbilitiesCardElement> ActionClicked;

        public void SetCommonEnvironment(ISharedLogic logic)
        {
            _logic = logic;
            _tooltip = GetComponent<ButtonHelpTooltip>();
            if (_tooltip != null)
            {
                SetUpTooltip(_tooltip);
            }
        }

        public void Init(WorkshopAbilitiesCardData data)
        {
            Data = data;

            // Levels are zero-based, so level 0 shows as I.
            _levelValue.text = Formatter.ToRoman(Data.Level + 1);
            SetQuantity(Data.Quantity);
            Init(_logic, data.DefId, data.Level);
            // The same key names both the object and the tutorial target; for example, defId "abc"
            // at level 2 gives "abc-2".
            gameObject.name = GetGameObjectName(data.DefId, data.Level);
            GetComponent<SpecialButton>().TutorialName = GetGameObjectName(data.DefId, data.Level);

            // Any of the three conditions greys the card. Init never removes the greying; only
            // Clear resets it.
            if (data.MaxLevelReached
                || data.MarkedAsNotEnough
                || data.LockedByFilterReasonKey != null)
            {
                GuiEffect.DesaturateEnable(true, gameObject, this);
            }
            if (data.Highlighted)
            {
                Highlight(true);
            }

            if (_tooltip != null)
            {
                // The tooltip is disabled when a filter lock reason is present.
                _tooltip.enabled = Data.LockedByFilterReasonKey == null;
            }
        }

        public static string GetGameObjectName(string defId, int level)
        {
            return $"{defId}-{level}";
        }

        private void SetUpTooltip(ButtonHelpTooltip tooltip)
        {
            tooltip.Unsubscribe();
            // The handler reads Data when the tooltip is created, so it reflects the latest Init
            // rather than the state at setup.
            tooltip.OnTooltipCreated += (helpTooltip) =>
            {
                var workshopAbilityTooltip = helpTooltip.GetTooltipBehaviour<WorkshopAbilityTooltip>();
                if (workshopAbilityTooltip != null)
                {
                    workshopAbilityTooltip.Init(_logic, Data.Level, Data.DefId, LocaleDictionary.WorkshopLocale.WorkshopAbilitiesInsert.Key, Data.ActionDisabled);
                    // The tooltip's action forwards to OnClick, which raises ActionClicked with
                    // this card.
                    workshopAbilityTooltip.ActionClicked += OnClick;
                }
            };
        }

        public void SetQuantity(int quantity)
        {
            // Without a value text nothing is updated. The badge background appears only for
            // counts above one, but the text is always set.
            if (_quantityValue == null)
            {
                return;
            }
            if (_quantityBack != null)
            {
                _quantityBack.gameObject.SetActive(quantity > 1);
            }

            _quantityValue.text = quantity.ToString();
        }
        
        public override void OnClick()
        {
            // With no subscribers a click does nothing.
            if (ActionClicked != null)
            {
                ActionClicked.Invoke(this);
            }
        }

        public void Clear()
        {
            // Unity's null check catches an already-destroyed object, since Dispose calls Clear.
            if (this == null)
            {
                return;
            }
            GuiEffect.Reset(gameObject, this);
            // The icon effects were registered under the highlight token from the base class, so
            // they are reset with that token.
            GuiEffect.Reset(_icon.gameObject, _highlightToken);
            GuiEffect.Reset(_setIcon.gameObject, _highlightToken);
            Highlight(false);
        }

        public override void Dispose()
        {
            // Subscribers are dropped before clearing so a disposed card raises no further clicks.
            ActionClicked = null;
            Clear();
            base.Dispose();
        }
    }
}
