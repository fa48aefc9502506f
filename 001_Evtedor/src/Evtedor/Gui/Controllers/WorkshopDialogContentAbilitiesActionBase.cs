/*
 * Base class for the ability sub-panels: a carousel of the player's ability cards, a row of input
 * slots, a cost display, an action button and a result slot. Init stores the services, creates the
 * result slot once, builds the slots with the subclass's count, and then fills the carousel, the
 * ability dice count and the action button. Each carousel entry's count is the player's owned
 * copies of a card at a level minus the copies already placed in slots. Subclasses supply the slot
 * count, lock message, cost display, empty and result views, card action and quantity check. After
 * an action, OnDoneCommon sets _onDoneReinitPending so that the next removal rebuilds the panel.
 */
using System;
using System.Collections.Generic;
using Elravan.Gui;
using Elravan.Locale;
using Evtedor.Data;
using Evtedor.Gui.Carousel;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.Heroes.Info;
using Evtedor.Locales;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Tutorial;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Evtedor.Gui.Data;

namespace Evtedor.Gui.Controllers
{
    public abstract class WorkshopDialogContentAbilitiesActionBase : MonoBehaviour, IWorkshopDialogContentAbilitiesAction, ICarouselFactory<WorkshopAbilitiesCardData>, IScrollLockable, IDisposable
    {
        #region inspector fields
        [SerializeField] private WorkshopAbilitiesCardElement _elementPrefab;
        [SerializeField] private CarouselVerticalScroller _scroller;
        [SerializeField] protected GameObject _contentPanel;
        [SerializeField] protected GameObject _scrollerObject;
        [SerializeField] protected GameObject _description;

        [SerializeField] protected WorkshopAbilitySlotsController _abilitySlotsController;

        [SerializeField] protected Text _costValue;
        [SerializeField] protected RectTransform _costContainer;

        [SerializeField] protected SpecialButton _actionButton;
        [SerializeField] protected Text _notAvailableText;

        [SerializeField] private SpecialButton _goToShopButton;
        [SerializeField] protected GameObject _rewardReadyGlowEffect;
        [SerializeField] protected Text _actionButtonLabel;

        [SerializeField]
        protected Transform _resultContainer;

        [SerializeField]
        protected Text _availableAbilitiesField;

        #endregion inspector fields

        #region Fields
        protected ISharedLogic _logic;
        protected IDataCenter _dataCenter;
        protected IGuiManager _guiManager;

        protected string _lockMessage;
        /// <summary>
        /// Carousel entries; InitScrollContent clears this list through ClearScroll and refills it.
        /// </summary>
        protected readonly List<WorkshopAbilitiesCardData> _carouselData = new List<WorkshopAbilitiesCardData>();

        /// <summary>
        /// The first visible carousel index, saved when a rebuild keeps its position; IniCarousel
        /// reads it once and then resets it to null.
        /// </summary>
        private int? _scrollItemIndex;

        /// <summary>
        /// Created from the card element prefab on the first Init and reused on every later Init.
        /// </summary>
        protected AbilitiesSlot _result;

        /// <summary>
        /// True after an action completes. InitScrollContent clears it when cards are found, and
        /// Reinit clears it too; while it is set, a remove click reinitialises the panel instead of
        /// removing one item.
        /// </summary>
        protected bool _onDoneReinitPending = false;
        /// <summary>
        /// Set by OnDoneCommon; the alert is shown once at the next UpdateActionButton, Hide or
        /// Dispose, and then the flag is cleared.
        /// </summary>
        protected bool _needToShowTransferNotification = false;

        private ButtonHelpTooltip _resultTooltip;
        private Carousel<WorkshopAbilitiesCardData> _carousel;
        #endregion Fields

        #region Methods

        /// <summary>
        /// When true, cards whose level differs from the slot controller's FilterLevel get a lock
        /// reason, and entries can be disabled while no free slot is selected.
        /// </summary>
        protected virtual bool ApplyFilter
        {
            get { return true; }
        }

        /// <summary>
        /// When true, cards at the last level defined for them are flagged as maximum level and
        /// sorted after other cards.
        /// </summary>
        protected virtual bool CheckMaxLevel
        {
            get { return false; }
        }

        public virtual void Init(ISharedLogic logic, IGuiManager guiManager, IDataCenter dataCenter)
        {
            _logic = logic;
            _guiManager = guiManager;
            _dataCenter = dataCenter;

            gameObject.SetActive(true);
            _description.gameObject.SetActive(true);
            _contentPanel.SetActive(true);
            _scrollerObject.SetActive(true);

            if (_result == null)
            {
                // This tooltip subscription is made only here, once per result slot, after
                // Unsubscribe; it routes to OnSlotClicked with _result.
                _result = _elementPrefab.gameObject.InstantiateInParent<AbilitiesSlot>(_resultContainer);

                ButtonHelpTooltip resultTooltip = _result.GetComponent<ButtonHelpTooltip>();
                if (resultTooltip != null)
                {
                    resultTooltip.Unsubscribe();
                    resultTooltip.OnTooltipCreated += delegate (HelpTooltip helptooltip) { OnSlotClicked(_result, helptooltip); };
                }
            }

            _resultTooltip = _result.GetComponent<ButtonHelpTooltip>();
            // The result tooltip stays disabled until OnDoneCommon enables it.
            _resultTooltip.enabled = false;

            _abilitySlotsController.Init(_logic);
            // The slots must exist before InitScrollContent, because the carousel counts subtract
            // the cards inserted in them.
            _abilitySlotsController.CreateSlots(GetSlotCount(), true);
            // These handlers are removed before being added, so each Init leaves one of each.
            _abilitySlotsController.TooltipCreated -= OnSlotClicked;
            _abilitySlotsController.TooltipCreated += OnSlotClicked;
            _abilitySlotsController.SlotDirectClicked -= OnSlotDirectClicked;
            _abilitySlotsController.SlotDirectClicked += OnSlotDirectClicked;

            InitScrollContent();
            InitAvailableAbilityDice();
            UpdateActionButton();
            
        }

        /// <summary>
        /// Only empty slots show the hint; filled slots are handled through their tooltip.
        /// </summary>
        private void OnSlotDirectClicked(AbilitiesSlot slot)
        {
            if (slot.SlotItem == null)
            {
                _guiManager.ShowAlert(Elravan.Locale.Locale.TryGet("workshop_abilities_empty_slot_hint"));
            }
        }

        protected void InitAvailableAbilityDice ()
        {
            var id = _logic.Queries.GetAbilityDiceDefId();
            int amount = 0;
            // If the dictionary or the key is missing, amount stays 0.
            if (_logic.Data.self.heroBoostConsumables != null)
                _logic.Data.self.heroBoostConsumables.TryGetValue(id, out amount);
            _availableAbilitiesField.text = Formatter.SplitNumber(amount);
        }

        /// <summary>
        /// Resets the carousel scroll and hides the panel, then shows any pending transfer alert.
        /// </summary>
        public virtual void Hide()
        {
            if (_carousel != null)
            {
                _carousel.ResetScroller();
            }

            _description.gameObject.SetActive(false);
            _contentPanel.SetActive(false);
            _scrollerObject.SetActive(false);
            gameObject.SetActive(false);

            ShowTransferNotificationIfNeed();
        }

        private void OnGoToShopButtonClicked()
        {
            var dialog = _guiManager.ShowDialog<SimpleDialog>();
            dialog.InitYesNoDialog("workshop_skills_no_cards_available_goto_shop_title", "workshop_skills_no_cards_available_goto_shop_desc", "goto_button", "cancel_button");
            // On confirm, closes the workshop and opens the premium market for the transform
            // material chest.
            dialog.OnYesCallback += () =>
            {
                _guiManager.Close<WorkshopDialog>();
                _guiManager.ShowScreen<ScreenPlayerMarket>().Init(MarketType.Premium, _logic.Defs.workshopAbilitiesUpgradeSettings.transformMaterialChestId);
            };
        }

        /// <summary>
        /// A null lock message means the action is allowed, so InitResult runs; any other message
        /// selects InitEmpty.
        /// </summary>
        protected virtual void UpdateActionButton()
        {
            ShowTransferNotificationIfNeed();
            InitCost();
            _resultTooltip.enabled = false;
            _lockMessage = GetActionLockMessage();
            if (_lockMessage != null)
                InitEmpty();
            else
                InitResult();
        }

        protected void OnDoneCommon()
        {
            //Initialize reward slot
            _abilitySlotsController.RemoveAllItemsFromSlots(true, true);
            // The slots are emptied and the result slot is shown with its tooltip enabled; the
            // button is greyed out and the cost is hidden until Reinit.
            _result.gameObject.SetActive(true);
            _onDoneReinitPending = true;

            _needToShowTransferNotification = true;

            GuiEffect.DesaturateEnable(true, _actionButton.gameObject, this, false, null);
            _rewardReadyGlowEffect.gameObject.SetActive(true);
            _costContainer.gameObject.SetActive(false);

            // Recomputes the lock message without redrawing the button.
            _lockMessage = GetActionLockMessage();

            InitAvailableAbilityDice ();

            _result.GetComponent<ButtonHelpTooltip>().enabled = true;
        }

        protected void InitScrollContent(bool keepPosition = false, HeroAbilitySlotTransitData heroAbilitySlotTransitData = null)
        {
            if (keepPosition && _carousel != null)
            {
                // Saved before ClearScroll empties the carousel, so IniCarousel can restore the
                // scroll position.
                _scrollItemIndex = _carousel.GetFirstIndex();
            }

            ClearScroll();

            var insertedCards = _abilitySlotsController.GetInsertedAbilitiesCards();

            if (_logic.Data.self.heroAbilityCards != null)
            {
                foreach (string cardDefId in _logic.Data.self.heroAbilityCards.Keys)
                {
                    foreach (KeyValuePair<int, int> item in _logic.Data.self.heroAbilityCards[cardDefId])
                    {
                        // Example: a card defined with 5 levels has its last level at index 4, so
                        // an entry at level 4 is flagged when CheckMaxLevel is true.
                        bool maxLevelReached = CheckMaxLevel && item.Key >= _logic.Defs.heroAbilityCards[cardDefId].levels.Length - 1;
                        string lockedByFilterReasonKey = ApplyFilter && !CheckLevel(item.Key) ? "workshop_skills_filter_level_message" : null;
                        bool markAsNotEnough = !CheckQuantity(item, cardDefId);

                        // The card at this level is partly or fully placed in slots.
                        if (insertedCards.ContainsKey(cardDefId) && insertedCards[cardDefId].ContainsKey(item.Key))
                        {
                            // An entry is added only if some copies remain outside the slots;
                            // owning 3 with 3 inserted adds nothing.
                            if (insertedCards[cardDefId][item.Key] < item.Value)
                            {
                                int existing = insertedCards[cardDefId][item.Key];
                                // if this card already reserved for level-up process wee need reckon without it only in collection
                                if (heroAbilitySlotTransitData != null && heroAbilitySlotTransitData.AbilityItem.DefId == cardDefId &&
                                    heroAbilitySlotTransitData.AbilityItem.Level == item.Key)
                                {
                                    // Example: 3 owned and 2 inserted, one of them the transit
                                    // card, gives existing 1, so the entry shows 2.
                                    existing--;
                                }

                                // The disabled flag is true only when no free slot is selected and
                                // the filter applies.
                                _carouselData.Add(new WorkshopAbilitiesCardData(cardDefId, item.Key, item.Value - existing,
                                    _logic.Defs.heroAbilityCards[cardDefId].abilityType, _logic, maxLevelReached, markAsNotEnough, !_abilitySlotsController.FreeSlotSelected && ApplyFilter, lockedByFilterReasonKey));
                            }
                        }
                        else
                        {
                            _carouselData.Add(new WorkshopAbilitiesCardData(cardDefId, item.Key, item.Value,
                                _logic.Defs.heroAbilityCards[cardDefId].abilityType, _logic, maxLevelReached, markAsNotEnough, !_abilitySlotsController.FreeSlotSelected && ApplyFilter, lockedByFilterReasonKey));
                        }


                    }
                }
            }

            // The pending flag is cleared only when cards exist; an empty carousel leaves it set.
            if (_carouselData.Count > 0)
            {
                SortCarouselData();
                IniCarousel();
                _onDoneReinitPending = false;
            }
            else
            {
                InitEmptyScrollContent();
            }
        }

        private bool CheckLevel(int level)        
        {
            // A FilterLevel of -1 means no filter, so every level passes.
            return _abilitySlotsController.FilterLevel == -1 || level == _abilitySlotsController.FilterLevel;
        }

        /// <summary>
        /// Only filled slots get a tooltip; its remove action calls OnRemoveClicked and then closes
        /// the tooltip.
        /// </summary>
        protected virtual void OnSlotClicked(AbilitiesSlot slot, HelpTooltip tooltip)
        {
            WorkshopAbilityTooltip wTooltip = tooltip.GetTooltipBehaviour<WorkshopAbilityTooltip>();
            if (wTooltip != null && slot.SlotItem != null)
            {
                wTooltip.Init(_logic, slot.SlotItem.Level, slot.SlotItem.DefId, LocaleDictionary.WorkshopLocale.WorkshopAbilitiesRemove.Key, false);
                wTooltip.ActionClicked += () =>
                {
                    OnRemoveClicked(slot);
                    tooltip.Close();
                };
            }
        }

        protected virtual void ShowTransferNotificationIfNeed()
        {
            if (_needToShowTransferNotification)
            {
                _guiManager.ShowAlert(LocaleDictionary.WorkshopLocale.AbilitiesTransferedIntoStorage.Value);
                _needToShowTransferNotification = false;
            }
        }

        protected virtual void OnRemoveClicked(AbilitiesSlot slot)
        {
            if (_onDoneReinitPending)
            {
                // After an action, any slot removal rebuilds the whole panel instead of removing
                // one item.
                Reinit();
            }
            else
            {
                if (slot != null && slot.SlotItem != null)
                {
                    ButtonHelpTooltip tooltip = slot.GetComponent<ButtonHelpTooltip>();
                    if (tooltip != null)
                    {
                        tooltip.enabled = false;
                    }
                    // Disables the slot's tooltip and removes its item, then refreshes the button
                    // and rebuilds the carousel at the same scroll position.
                    slot.RemoveItem();
                    UpdateActionButton();
                    InitScrollContent(true);
                }
            }
        }

        private void SortCarouselData()
        {
            // Returning 1 places a after b. Filter-locked cards go after unlocked ones; with
            // CheckMaxLevel, maximum-level cards go after the rest when their filter state
            // matches; among unlocked cards, not-enough entries go after the others. Example: if a
            // is locked and b is not, the result is 1. Any other pair falls back to
            // a.CompareTo(b).
            _carouselData.Sort((a, b) =>
            {
                if ((CheckMaxLevel && a.MaxLevelReached && !b.MaxLevelReached && (a.LockedByFilterReasonKey == null) == (b.LockedByFilterReasonKey == null)) ||
                    (!b.MaxLevelReached && a.MarkedAsNotEnough && !b.MarkedAsNotEnough && b.LockedByFilterReasonKey == null && a.LockedByFilterReasonKey == null) ||
                    ((a.LockedByFilterReasonKey != null) && (b.LockedByFilterReasonKey == null)))
                {
                    return 1;
                }
                if ((CheckMaxLevel && !a.MaxLevelReached && b.MaxLevelReached && (a.LockedByFilterReasonKey == null) == (b.LockedByFilterReasonKey == null)) ||
                    (!a.MaxLevelReached  && !a.MarkedAsNotEnough && b.MarkedAsNotEnough && b.LockedByFilterReasonKey == null && a.LockedByFilterReasonKey == null) ||
                    ((a.LockedByFilterReasonKey == null) && (b.LockedByFilterReasonKey != null)))
                {
                    return -1;
                }
                return a.CompareTo(b);
            });
        }

        protected void IniCarousel()
        {
            _notAvailableText.gameObject.SetActive(false);
            _scroller.Clear();
            // The carousel is created once and then only cleared, until Dispose sets it to null.
            if (_carousel == null)
            {
                _carousel = new Carousel<WorkshopAbilitiesCardData>(_scroller, this);
            }
            else
            {
                _carousel.Clear();
            }

            Action callback = null;

            if (_scrollItemIndex != null)
            {
                // Captures the current anchored position; the callback puts it back after the
                // carousel has been initialised.
                Vector2 pos = _scroller.Content.anchoredPosition;
                callback = () => _scroller.Content.anchoredPosition = pos;
            }
            else
            {
                _carousel.ResetScroller();
            }

            _carousel.Init(_carouselData, callback, _scrollItemIndex);
            _scrollItemIndex = null;
        }

        /// <summary>
        /// Shows any pending alert, clears the carousel and sets it to null so the next Init
        /// creates a new one.
        /// </summary>
        public void Dispose()
        {
            ShowTransferNotificationIfNeed();
            ClearScroll();

            _carousel = null;

            _abilitySlotsController.Dispose();
            // Both slot handlers added in Init are removed.
            _abilitySlotsController.TooltipCreated -= OnSlotClicked;
            _abilitySlotsController.SlotDirectClicked -= OnSlotDirectClicked;
        }

        protected virtual void Reinit()
        {
            // Clears the pending flag, rebuilds the slots, refreshes the button and rebuilds the
            // carousel at the same scroll position.
            _onDoneReinitPending = false;
            _abilitySlotsController.CreateSlots(GetSlotCount(), false);
            UpdateActionButton();
            InitScrollContent(true);
        }

        public ICarouselItem<WorkshopAbilitiesCardData> Create(RectTransform parent)
        {
            // Each element created for the carousel sends its action click to the subclass's
            // HandleAbilitiesCardActionClicked.
            WorkshopAbilitiesCardElement element = _elementPrefab.gameObject.InstantiateInParent<WorkshopAbilitiesCardElement>(parent);
            element.ActionClicked += HandleAbilitiesCardActionClicked;
            element.SetCommonEnvironment(_logic);
            element.DirectClick += slot =>
            {
                if (element == null || element.Data == null)
                    return;

                // A direct click shows an alert from the filter reason key, and only for cards
                // locked by the filter.
                if (element.Data.LockedByFilterReasonKey != null)
                    _guiManager.ShowAlert(Elravan.Locale.Locale.TryGet(element.Data.LockedByFilterReasonKey));

                // After an action, a direct click disables the card's action when every slot is
                // filled.
                if (_onDoneReinitPending)
                    element.Data.ActionDisabled = _abilitySlotsController.AllSlotsFilled;
            };
            return element;
        }

        protected void ClearScroll()
        {
            // Clearing also turns off the reward glow.
            _rewardReadyGlowEffect.SetActive(false);
            if (_carouselData != null)
            {
                _carouselData.Clear();
            }
            if (_carousel != null)
            {
                _carousel.Clear();
            }
        }

        public void LockScroll(bool locked)
        {
            _scroller.enabled = !locked;
        }

        protected void InitEmptyScrollContent()
        {
            _notAvailableText.gameObject.SetActive(true);
            _goToShopButton.gameObject.SetActive(true);
            // Removing the listeners before adding keeps exactly one listener, however often this
            // runs.
            _goToShopButton.onClick.RemoveAllListeners();
            _goToShopButton.onClick.AddListener(OnGoToShopButtonClicked);            
        }

        protected void ShowNotEnoughMaterialsDialog(KeyValuePair<string, int> cost)
        {
            var dialog = _guiManager.ShowDialog<SimpleDialog>();
            dialog.InitYesNoDialog("not_enough_resources_title", LocaleDictionary.WorkshopLocale.AbilitiesNotEnoughMaterialsMessage.Key, "goto_button", "cancel_button");

            // The missing amount is the cost minus what is held, e.g. a cost of 10 with 4 held
            // gives 6; with no entry, the full cost is shown.
            int amount = _logic.Data.self.heroBoostConsumables != null && _logic.Data.self.heroBoostConsumables.ContainsKey(cost.Key)
                    ? cost.Value - _logic.Data.self.heroBoostConsumables[cost.Key]
                    : cost.Value;

            dialog.InitResView(null, null, new Dictionary<string, int>() { { cost.Key, amount } });

            dialog.OnYesCallback += () =>
            {
                _guiManager.TryGet<WorkshopDialog>().Close();
                var market = _guiManager.TryGetOrCreate<ScreenPlayerMarket>();
                market.Init(MarketType.Premium);
                market.ShowItem(_logic.Defs.workshopAbilitiesUpgradeSettings.transformMaterialChestId);
            };
        }

        protected void ShowConfirmDialog(Dictionary<string, int> cost, int level, string titleKey, string descKey, Action actionCb)
        {
            var dialog = _guiManager.ShowDialog<SimpleDialog>();
            dialog.InitYesNoDialog(titleKey, descKey, "continue_button", "cancel_button");
            dialog.InitResView(null, null, cost);
            // The caller's action runs only when the player confirms.
            dialog.OnYesCallback += actionCb;
        }

        /// <summary>
        /// Number of input slots built by Init and by Reinit.
        /// </summary>
        protected abstract int GetSlotCount();
        protected abstract string GetActionLockMessage();
        protected abstract void InitCost();
        protected abstract void InitEmpty();
        protected abstract void InitResult();        
        protected abstract void HandleAbilitiesCardActionClicked(WorkshopAbilitiesCardElement cardElement);
        protected abstract bool CheckQuantity(KeyValuePair<int, int> levelQuantityPair, string defId);
        #endregion Methods
    }

}
