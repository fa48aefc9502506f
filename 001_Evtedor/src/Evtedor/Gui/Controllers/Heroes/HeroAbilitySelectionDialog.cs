/*
 * Lets the player rearrange the ability cards in one hero's slots, drawing from the cards that
 * were slotted when the dialog opened plus the cards in storage, and then save the result. Init
 * takes a snapshot of the slots, and that snapshot both defines the card pool and acts as the
 * baseline for detecting unsaved edits. Each slot change re-initializes that slot and rebuilds the
 * carousel of unslotted cards, the slot tooltip, the set-bonus panel and the buttons. Edits reach
 * game data only through SetHeroAbilitiesInSlots. Back, Close and the shop jump first go through a
 * save prompt when the slots differ from the snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;
using Elravan.Gui;
using Locale = Elravan.Locale;
using Evtedor.Gui.Carousel;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.Heroes.Info;
using Evtedor.Gui.Data;
using Evtedor.Tutorial;
using Evtedor.Utils.GuiEffect;
using Evtedor.Utils;
using Evtedor;
using Evtedor.Data;
using Evtedor.Gui.Controllers;
using Evtedor.HeroAbilities;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Heroes
{
    [Resource("Gui/Heroes/HeroAbilitySelectionDialog")]
    public class HeroAbilitySelectionDialog : GuiController, ICarouselFactory<WorkshopAbilitiesCardData>, IScrollLockable
    {
        /// <summary>
        /// Raised by GoBack right after the dialog closes, both for a plain back and after applying
        /// changes.
        /// </summary>
        public event Action OnBack;
        /// <summary>
        /// Raised by CloseAll, which runs on close and before jumping to the shop or the hero info
        /// dialog.
        /// </summary>
        public event Action OnClose;

        [SerializeField]
        private HeroAbilitiesSlotsController _slotsController;

        [SerializeField]
        private WorkshopAbilitiesCardElement _elementPrefab;

        [SerializeField]
        private RectTransform _elementsContainer;

        [SerializeField]
        private GameObject _notAvailableContainer;

        [SerializeField]
        private Text _notAvailableText;

        [SerializeField]
        private CarouselVerticalScroller _scroller;

        [SerializeField]
        private GameObject _noAbilitySetObject;

        [SerializeField]
        private AbilitySetItem _abilitySet;

        [SerializeField]
        private Text _abilitySetBraceText;

        [SerializeField]
        private Text _rerandomTypeCostValue;

        [SerializeField]
        private SpecialButton _removeAbilityButton;

        [SerializeField]
        private SpecialButton _rerandomAbilityButton;

        /// <summary>
        /// One entry per (defId, level) pair whose unslotted count is above zero; InitScrollContent
        /// rebuilds it on every slot change.
        /// </summary>
        private readonly List<WorkshopAbilitiesCardData> _carouselData = new List<WorkshopAbilitiesCardData>();
        /// <summary>
        /// Elements made by Create, kept so UpdateBonuses can switch highlights on the cards
        /// already instantiated; Clear empties the list.
        /// </summary>
        private readonly List<WorkshopAbilitiesCardElement> _carouselItems = new List<WorkshopAbilitiesCardElement>();

        /// <summary>
        /// Created on the first InitScrollContent and reused afterwards, with only its contents
        /// cleared.
        /// </summary>
        private Carousel<WorkshopAbilitiesCardData> _carousel;
        /// <summary>
        /// Data of the highlighted carousel card, kept so its Highlighted flag can be cleared when
        /// another item is clicked.
        /// </summary>
        private WorkshopAbilitiesCardData _lastClickedData;
        private int _heroId;
        /// <summary>
        /// Slot that insert, remove and rerandom act on; null until Init selects one.
        /// </summary>
        private int? _selectedSlot;
        /// <summary>
        /// Slot contents at Init, one entry per slot in slot order, with null for an empty slot;
        /// ChangeSlotType can null an entry.
        /// </summary>
        private List<Pair<string, int>> _initialSlotCards;
        /// <summary>
        /// Carousel index saved before a rebuild so the scroll can be restored; reset to null after
        /// each rebuild.
        /// </summary>
        private int? _scrollItemIndex;
        /// <summary>
        /// Slot or card element clicked last; its item decides which set bonus UpdateBonuses shows.
        /// </summary>
        private AbilitiesSlot _lastClicked;
        /// <summary>
        /// Item whose set is currently shown, so the panel keeps showing that set after an empty
        /// slot is clicked.
        /// </summary>
        private AbilitiesSlot.AbilitiesSlotItem _lastClickedSetItem;

        /// <summary>
        /// Card data that UpdateBonuses flagged Highlighted, so the next call unflags exactly
        /// those.
        /// </summary>
        private readonly List<WorkshopAbilitiesCardData> _bonusHighlightedData = new List<WorkshopAbilitiesCardData>();

        public void LockScroll(bool locked)
        {
            _scroller.enabled = !locked;
        }

        /// <summary>
        /// Must run before any other use. Tooltips are wired first, and the snapshot is taken
        /// before SelectSlot because SelectSlot rebuilds the carousel from that snapshot.
        /// </summary>
        public void Init(int heroId, int slotIdx)
        {
            _heroId = heroId;
            var hero = _logic.Data.self.heroes[_heroId];
            _slotsController.Init(hero, _logic);
            var slots = _slotsController.GetSlots();
            for (int i = 0; i < slots.Count; i++)
            {
                UpdateSlotTooltip(i, slots[i]);
            }

            _initialSlotCards = GetCurrentSlotItems();
            SelectSlot(slotIdx);
            SetLastClickedItem(_slotsController.GetSlot(slotIdx));
            UpdateBonuses();
        }

        /// <summary>
        /// Empty slots are passed as a null id with level 0, so both arrays stay index-aligned with
        /// the slots.
        /// </summary>
        private HeroAbilityBonusData[] GetCurrentBonuses()
        {
            var currentSlotItems = GetCurrentSlotItems();
            return _logic.Queries.GetAbilitySetBonuses(currentSlotItems.Select(p => p?.Key).ToArray(), currentSlotItems.Select(p => (p?.Value) ?? 0).ToArray());
        }

        /// <summary>
        /// Returns a fresh list on each call, so the snapshot taken in Init is not affected by
        /// later edits to the slots.
        /// </summary>
        private List<Pair<string, int>> GetCurrentSlotItems()
        {
            var initialSlotCards = new List<Pair<string, int>>();
            var slots = _slotsController.GetSlots();
            foreach (var slot in slots)
            {
                initialSlotCards.Add(slot.SlotItem != null ? new Pair<string, int>(slot.SlotItem.DefId, slot.SlotItem.Level) : null);
            }
            return initialSlotCards;
        }

        /// <summary>
        /// Counts defId -&gt; level -&gt; copies of every card the player could place: the cards in
        /// the Init snapshot plus the stored heroAbilityCards. For example, if level 2 of card X
        /// was slotted and storage holds 3 more, the result is X[2] = 4. A new dictionary is built
        /// on each call, so callers may decrement it freely.
        /// </summary>
        private Dictionary<string, Dictionary<int, int>> GetInitialAvailableCards()
        {
            Dictionary<string, Dictionary<int, int>> totalCards = new Dictionary<string, Dictionary<int, int>>();
            foreach (var card in _initialSlotCards)
            {
                if (card == null) continue;
                if (!totalCards.ContainsKey(card.Key))
                {
                    totalCards.Add(card.Key, new Dictionary<int, int>());
                }
                if (!totalCards[card.Key].ContainsKey(card.Value))
                {
                    totalCards[card.Key].Add(card.Value, 0);
                }
                totalCards[card.Key][card.Value]++;
            }
            // With no storage data, only the snapshot cards count.
            if (_logic.Data.self.heroAbilityCards != null)
                foreach (var key in _logic.Data.self.heroAbilityCards.Keys)
                {
                    if (!totalCards.ContainsKey(key))
                    {
                        totalCards.Add(key, new Dictionary<int, int>());
                    }
                    foreach (var kvp in _logic.Data.self.heroAbilityCards[key])
                    {
                        if (!totalCards[key].ContainsKey(kvp.Key))
                        {
                            totalCards[key][kvp.Key] = 0;
                        }
                        totalCards[key][kvp.Key] += kvp.Value;
                    }
                }
            return totalCards;
        }

        /// <summary>
        /// Fills the carousel with pool cards that are not currently in a slot. With
        /// retainScrollPosition true, the view returns to the first visible item and pixel offset
        /// it had before the rebuild.
        /// </summary>
        private void InitScrollContent(bool retainScrollPosition)
        {
            // The index has to be read before Clear empties the carousel.
            if (retainScrollPosition && _carousel != null)
            {
                _scrollItemIndex = _carousel.GetFirstIndex();
            }

            // The offset is captured before clearing and restored in onFilled only when an index
            // is being restored.
            Vector2 pos = _elementsContainer.anchoredPosition;
            Clear();
            var avail = GetInitialAvailableCards();
            List<Pair<string, int>> currentSlotItems = GetCurrentSlotItems();
            foreach (var card in currentSlotItems)
            {
                if (card == null) continue;

                // Takes every currently slotted card out of the pool. In the X example, if X level
                // 2 stays slotted, 3 copies remain to show.
                avail[card.Key][card.Value]--;
            }

            foreach (var key in avail.Keys)
            {
                var cardDef = _logic.Defs.heroAbilityCards[key];
                foreach (var kvp in avail[key])
                {
                    // Levels whose count fell to zero are not listed.
                    if (kvp.Value > 0)
                    {
                        _carouselData.Add(new WorkshopAbilitiesCardData(key, kvp.Key, kvp.Value, cardDef.abilityType, _logic));
                    }
                }
            }
            // Ordering comes from WorkshopAbilitiesCardData's own comparison.
            _carouselData.Sort();
            bool numEmpty = _carouselData.Count == 0;
            _notAvailableContainer.SetActive(numEmpty);
            if (numEmpty)
            {
                // The message differs between an empty pool and a pool whose every card is
                // slotted.
                bool none = avail.Count == 0;
                _notAvailableText.text = Locale.Locale.TryGet(none ? "hero_abilities_no_cards_at_all" : "hero_abilities_no_cards_of_type");
            }

            if (_carousel == null)
            {
                _carousel = new Carousel<WorkshopAbilitiesCardData>(_scroller, this);
            }
            else
            {
                _carousel.Clear();
            }
            // Without retention, the scroller goes back to its start.
            if (!retainScrollPosition)
            {
                _carousel.ResetScroller();
            }

            Action onFilled = null;
            if (_scrollItemIndex != null)
            {
                onFilled = () =>
                {
                    _elementsContainer.anchoredPosition = pos;
                };
            }

            _carousel.Init(_carouselData, onFilled, _scrollItemIndex);
            // Cleared so that a later rebuild without retention does not jump back to this index.
            _scrollItemIndex = null;
        }

        /// <summary>
        /// Used both at the start of each rebuild and on dispose.
        /// </summary>
        private void Clear()
        {
            _carouselItems.Clear();
            _carouselData.Clear();
            if (_carousel != null)
            {
                _carousel.Clear();
            }
        }

        protected override void OnDispose()
        {
            Clear();

            base.OnDispose();
        }

        /// <summary>
        /// Does nothing when the slot is already selected. Otherwise it marks the slot, rebuilds
        /// the carousel at the same scroll position and refreshes the buttons.
        /// </summary>
        private void SelectSlot(int slotIdx)
        {
            if (_selectedSlot == slotIdx)
            {
                return;
            }

            _selectedSlot = slotIdx;

            var slot = _selectedSlot != null ? _slotsController.GetSlot(_selectedSlot.Value) : null;
            _slotsController.SetSelected(slot);

            InitScrollContent(true);

            UpdateButtons(slot);
        }

        /// <summary>
        /// The remove button's DesaturateEnable flag follows whether the slot is empty, and the
        /// rerandom button's flag follows whether it is blocked. The cost label shows the value of
        /// the first slotRerandomCost entry.
        /// </summary>
        private void UpdateButtons(AbilitiesSlot slot)
        {
            if (slot != null)
            {
                _removeAbilityButton.gameObject.DesaturateEnable(slot.SlotItem == null, this);
            }

            if (_rerandomTypeCostValue != null)
            {
                _rerandomTypeCostValue.text = _logic.Defs.expertiseSettings.slotRerandomCost.First().Value.ToString();
            }

            _rerandomAbilityButton.gameObject.DesaturateEnable(slot.State == AbilitiesSlot.SlotState.Blocked, this);
        }

        /// <summary>
        /// Once the save prompt is answered, closes the dialog, raising OnClose, and opens the
        /// abilities chest in the market.
        /// </summary>
        public void GoToShop()
        {
            TryPromptSave(() =>
            {
                CloseAll();
                HeroAbilitiesHelper.GotoAbilitiesChestInMarket(_logic, _guiManager);
            });
        }

        public void Back()
        {
            TryPromptSave(GoBack);
        }

        /// <summary>
        /// Closes with no prompt; ApplyChanges and the save prompt use it as the follow-up step.
        /// </summary>
        public void GoBack()
        {
            base.Close();
            if (OnBack != null)
            {
                OnBack();
            }

        }

        /// <summary>
        /// A plain close also goes through the save prompt, so with unsaved edits the close waits
        /// for the answer.
        /// </summary>
        public override void Close()
        {
            TryPromptSave(CloseAll);
        }

        private void CloseAll()
        {
            base.Close();
            if (OnClose != null)
            {
                OnClose();
            }
        }

        /// <summary>
        /// With no edits, cb runs at once. Otherwise a yes/no dialog appears: yes saves and runs cb
        /// from the save completion, while no runs cb and drops the edits.
        /// </summary>
        private void TryPromptSave(Action cb)
        {
            if (!HasChanges())
            {
                if (cb != null)
                {
                    cb();
                }
                return;
            }
            var dialog = _guiManager.ShowDialog<SimpleDialog>();
            dialog.InitYesNoDialog("hero_abilities_save_changes_title", "hero_abilities_save_changes_desc", "yes_button", "no_button");
            dialog.OnYesCallback += () =>
            {
                DoApplyChanges(cb);
            };
            dialog.OnNoCallback += cb;
        }

        /// <summary>
        /// Unsubscribe runs first because this is called again after every slot change and would
        /// otherwise stack handlers. Opening the tooltip selects the slot, shows it with the
        /// bonuses of the current arrangement and, for a blocked slot, offers a jump to the hero
        /// info dialog scrolled to abilities.
        /// </summary>
        private void UpdateSlotTooltip(int slotIdx, AbilitiesSlot slot)
        {
            ButtonHelpTooltip tooltip = slot.GetComponent<ButtonHelpTooltip>();
            tooltip.Unsubscribe();
            tooltip.OnTooltipCreated += (t) =>
            {
                SelectSlot(slotIdx);
                ExpertiseSlotTooltip slotTooltip = t.GetTooltipBehaviour<ExpertiseSlotTooltip>();
                slotTooltip.Init(_logic, slotIdx, slot.State, slot.SlotType, slot.SlotItem, GetCurrentBonuses(), true, true);
                if (slot.State == AbilitiesSlot.SlotState.Blocked)
                {
                    slotTooltip.InitGreenButton(new ButtonCallbackEntry(Locale.Locale.TryGet("go_to"), () =>
                             {
                                 tooltip.Close();
                                 TryPromptSave(() =>
                                 {
                                     CloseAll();
                                     _guiManager.ShowDialog<InfoHeroDialog>().Init(_heroId, _logic.Data.self.heroes.Values, true, false, replacingHeroId: null, scrollToAbilities: true);
                                 });
                             }), enabled: true);
                }

                // Opening the tooltip makes this slot the last clicked item and refreshes the set
                // panel.
                SetLastClickedItem(slot);
                UpdateBonuses();
            };
        }

        public void RerandomClicked()
        {
            ChangeSlotType();
        }

        /// <summary>
        /// Carousel factory. Each element is registered in _carouselItems and gets a tooltip whose
        /// insert button is enabled only when the card's type matches the selected slot and that
        /// slot is not blocked.
        /// </summary>
        public ICarouselItem<WorkshopAbilitiesCardData> Create(RectTransform parent)
        {
            WorkshopAbilitiesCardElement element = _elementPrefab.gameObject.InstantiateInParent<WorkshopAbilitiesCardElement>(parent);
            _carouselItems.Add(element);

            element.SetCommonEnvironment(_logic);

            ButtonHelpTooltip tooltip = element.GetComponent<ButtonHelpTooltip>();
            tooltip.OnTooltipCreated += t =>
                                        {
                                            AbilitiesSlot.SlotState state = AbilitiesSlot.SlotState.Filled;
                                            AbilitiesSlot.SlotAbilityType slotType = AbilitiesSlot.ParseSlotAbilityType(element.Data.SlotType);
                                            AbilitiesSlot slotItem = _selectedSlot != null ? _slotsController.GetSlot(_selectedSlot.Value) : null;
                                            // Checked when the tooltip is created, not when the
                                            // button is pressed.
                                            bool validSlotType = slotType == slotItem.SlotType && slotItem.State != AbilitiesSlot.SlotState.Blocked;
                                            var item = new AbilitiesSlot.AbilitiesSlotItem(element.Data.DefId, element.Data.Level);
                                            var tooltipData = t.GetTooltipBehaviour<ExpertiseSlotTooltip>();
                                            tooltipData.Init(_logic, -1, state, slotType, item, new HeroAbilityBonusData[0], true, true);
                                            tooltipData.InitGreenButton(new ButtonCallbackEntry(Locale.Locale.TryGet("insert_ability"), () =>
                                            {
                                                if (validSlotType)
                                                {
                                                    SetAbilityCardInSelectedSlot(element);
                                                    tooltip.Close();
                                                }
                                                else
                                                {
                                                    // The alert tells a blocked slot apart from a type
                                                    // mismatch.
                                                    _guiManager.ShowAlert(Locale.Locale.TryGet(slotItem.State == AbilitiesSlot.SlotState.Blocked ? "hero_abilities_select_slot_msg" : "abilities_invalid_slot_type_warning"));
                                                }
                                            }), enabled: validSlotType);
                                            // WorkshopAbilitiesCardElement is passed as an
                                            // AbilitiesSlot, so clicking a card highlights it and
                                            // can switch the set panel to the card's set.
                                            SetLastClickedItem(element);
                                            UpdateBonuses();
                                        };

            return element;
        }

        /// <summary>
        /// Ignores null and empty items. The previous item's highlight is always removed, but only
        /// carousel cards get a new highlight and a Highlighted flag on their data; a slot is only
        /// recorded.
        /// </summary>
        private void SetLastClickedItem(AbilitiesSlot element)
        {
            if (element == null || element.SlotItem == null)
            {
                return;
            }
            if (_lastClicked != null)
            {
                if (_lastClickedData != null)
                {
                    _lastClickedData.Highlighted = false;
                }

                _lastClicked.Highlight(false);
            }

            _lastClicked = element;

            _lastClickedData = null;
            WorkshopAbilitiesCardElement el = _lastClicked as WorkshopAbilitiesCardElement;
            if (el != null)
            {
                _lastClickedData = el.Data;
                _lastClickedData.Highlighted = true;
                if (_lastClicked.SlotItem != null) _lastClicked.Highlight(true);
            }
        }

        /// <summary>
        /// With no selected slot, falls back to the first empty slot of the card's type and shows a
        /// warning when there is none.
        /// </summary>
        private void SetAbilityCardInSelectedSlot(WorkshopAbilitiesCardElement card)
        {
            if (_selectedSlot == null)
            {
                List<AbilitiesSlot> slots = _slotsController.GetSlots();
                AbilitiesSlot slot = slots.Find(s => s.State == AbilitiesSlot.SlotState.Empty && s.SlotType == card.SlotType);
                if (slot == null)
                {
                    ShowSelectSlotMessage();
                    return;
                }
                int slotIdx = slots.IndexOf(slot);
                SetAbilityCardInSlot(slotIdx, card);
                return;
            }

            SetAbilityCardInSlot(_selectedSlot.Value, card);
        }

        /// <summary>
        /// Skips blocked slots and the case where the same card at the same level is already there.
        /// Otherwise the slot gets the card and its tooltip is rewired. The carousel is rebuilt in
        /// place, which removes this card from the list and returns any replaced card to it.
        /// </summary>
        private void SetAbilityCardInSlot(int slotIdx, WorkshopAbilitiesCardElement card)
        {
            AbilitiesSlot slot = _slotsController.GetSlot(slotIdx);
            if (slot.State == AbilitiesSlot.SlotState.Blocked || (slot.SlotItem != null && slot.SlotItem.DefId == card.Data.DefId && slot.SlotItem.Level == card.Data.Level))
            {
                return;
            }
            slot.Init(_logic, card.Data.DefId, card.Data.Level);
            UpdateSlotTooltip(slotIdx, slot);
            InitScrollContent(true);
            SetLastClickedItem(slot);
            UpdateBonuses();
            UpdateButtons(slot);
        }

        /// <summary>
        /// Needs a selected slot; an empty slot only triggers an alert.
        /// </summary>
        public void RemoveAbility()
        {
            int slotIdx = _selectedSlot.Value;
            AbilitiesSlot slot = _slotsController.GetSlot(slotIdx);
            if (slot.SlotItem == null)
            {
                _guiManager.ShowAlert(Locale.Locale.TryGet("hero_abilities_select_filled_slot_msg"));
                return;
            }
            RemoveSlotItemAndReinit();
        }

        /// <summary>
        /// Throws when no slot is selected and only alerts for a blocked one. The helper's dialog
        /// performs the type change and runs the callback when it is done.
        /// </summary>
        public void ChangeSlotType()
        {
            if (_selectedSlot == null)
            {
                throw new Exception("Slot must be selected");
            }
            AbilitiesSlot slot = _slotsController.GetSlot(_selectedSlot.Value);
            if (slot.State == AbilitiesSlot.SlotState.Blocked)
            {
                _guiManager.ShowAlert(Locale.Locale.TryGet("hero_abilities_select_slot_msg"));
                return;
            }
            // The index is captured now, so the callback clears this slot even if the selection
            // changes while the dialog is open.
            int slotIdx = _selectedSlot.Value;
            HeroAbilitiesHelper.ShowChangeSlotTypeDialog(_logic, _guiManager, _heroId, _selectedSlot.Value, () =>
            {
                // Nulling this snapshot entry removes the card slotted here at Init from the pool
                // and makes an empty slot the baseline for HasChanges.
                _initialSlotCards[slotIdx] = null;
                RemoveSlotItemAndReinit();
            });
        }

        /// <summary>
        /// Throws without a selection. The slot's type is read from the hero data; if the slot held
        /// an item, an alert says it moved to storage. The slot is then re-initialized as an empty
        /// slot of that type, and the carousel is rebuilt from the top.
        /// </summary>
        private void RemoveSlotItemAndReinit()
        {
            if (_selectedSlot == null)
            {
                throw new Exception("Slot must be selected");
            }
            int slotIdx = _selectedSlot.Value;

            SlotAbilityItem type = _logic.Data.self.heroes[_heroId].abilitySlots[slotIdx];
            AbilitiesSlot slot = _slotsController.GetSlot(slotIdx);
            if (slot.SlotItem != null)
            {
                _guiManager.ShowAlert(Locale.Locale.TryGet("abilities_transfered_into_storage"));
            }
            slot.RemoveItem(false);
            slot.Init(_logic, type.type, AbilitiesSlot.SlotState.Empty.ToString());

            UpdateSlotTooltip(slotIdx, slot);
            InitScrollContent(false);
            UpdateBonuses();
            UpdateButtons(slot);
        }

        /// <summary>
        /// Saves only when something changed, and leaves through GoBack either way.
        /// </summary>
        public void ApplyChanges()
        {
            if (HasChanges())
            {
                DoApplyChanges(GoBack);
            }
            else
            {
                GoBack();
            }
        }

        /// <summary>
        /// Sends one id and one level per slot, with null and 0 for an empty slot. cb runs only
        /// inside the command's completion, after the saved warning.
        /// </summary>
        private void DoApplyChanges(Action cb)
        {
            List<AbilitiesSlot> slots = _slotsController.GetSlots();
            List<string> defIds = new List<string>();
            List<int> levels = new List<int>();

            foreach (var slot in slots)
            {
                if (slot.SlotItem == null)
                {
                    defIds.Add(null);
                    levels.Add(0);
                    continue;
                }
                defIds.Add(slot.SlotItem.DefId);
                levels.Add(slot.SlotItem.Level);
            }

            _logic.Commands.SetHeroAbilitiesInSlots(_heroId, defIds.ToArray(), levels.ToArray(), () =>
            {
                _guiManager.ShowWarning(Locale.Locale.TryGet("hero_abilities_changes_saved"));
                cb();
            });
        }

        /// <summary>
        /// Assigns each ability of the given set rank to the first unused, non-blocked slot of its
        /// type. The result has fewer indexes than abilities when the set does not fit; for
        /// example, two type-A abilities with a single A slot yield one index.
        /// </summary>
        private HashSet<int> GetValidIndxsForBonus(string defId, int rank)
        {
            HashSet<int> usedIndxs = new HashSet<int>();
            List<AbilitiesSlot> slots = _slotsController.GetSlots();
            var def = _logic.Queries.GetAbilitiesForBonus(defId, rank);
            foreach (var kvp in def)
            {
                HeroAbilityCardDef card = _logic.Defs.heroAbilityCards[kvp.id];
                for (int i = 0; i < slots.Count; i++)
                {
                    if (usedIndxs.Contains(i)) continue;

                    if (card.abilityType == slots[i].SlotType.ToString() &&
                        slots[i].State != AbilitiesSlot.SlotState.Blocked)
                    {
                        usedIndxs.Add(i);
                        break;
                    }
                }
            }

            return usedIndxs;
        }

        /// <summary>
        /// For each ability of the rank, reserves the first pool level from rank upward that has a
        /// copy left, bounded by the levels count of the first card definition. Abilities with no
        /// copy are skipped.
        /// </summary>
        private void InsertBonus(string bonusId, int rank)
        {
            var cards = _logic.Queries.GetAbilitiesForBonus(bonusId, rank);
            Dictionary<string, Dictionary<int, int>> initialAvailableCards = GetInitialAvailableCards();
            List<string> descIds = new List<string>();
            List<int> descLvl = new List<int>();
            int lastRank = _logic.Defs.heroAbilityCards.Values.First().levels.Length;
            foreach (var kv in cards)
            {
                for (int i = rank; i < lastRank; i++)
                {
                    if (initialAvailableCards[kv.id].ContainsKey(i) && initialAvailableCards[kv.id][i] > 0)
                    {
                        descIds.Add(kv.id);
                        descLvl.Add(i);
                        initialAvailableCards[kv.id][i]--;
                        break;
                    }
                }
            }
            // Each slot takes at most one pending card. A card already in that slot at that level
            // is only crossed off, and otherwise the first pending card of the slot's type fills
            // it unless the slot is blocked.
            foreach (AbilitiesSlot slot in _slotsController.GetSlots())
            {
                for (int i = 0; i < descIds.Count; i++)
                {
                    var slotType = _logic.Defs.heroAbilityCards[descIds[i]].abilityType;
                    if (slot.SlotItem !=null && slot.SlotItem.DefId == descIds[i] && slot.SlotItem.Level == descLvl[i])
                    {
                        descIds.RemoveAt(i);
                        descLvl.RemoveAt(i);
                        break;
                    }
                    else if (slotType == slot.SlotType.ToString() && slot.State != AbilitiesSlot.SlotState.Blocked)
                    {
                        slot.Init(_logic, descIds[i], descLvl[i]);
                        descIds.RemoveAt(i);
                        descLvl.RemoveAt(i);
                        break;
                    }
                }
            }
            _guiManager.ShowAlert(Locale.Locale.TryGet("abilities_insert_set_done"));
            // The rebuild starts the carousel from the top.
            InitScrollContent(false);
        }

        /// <summary>
        /// First undoes the previous pass: Highlighted flags on data, highlights on instantiated
        /// cards, and highlights on every slot. Then it picks a set, chooses a rank, highlights
        /// that rank's cards and fills the set panel.
        /// </summary>
        private void UpdateBonuses()
        {
            foreach (WorkshopAbilitiesCardData data in _bonusHighlightedData)
            {
                data.Highlighted = false;
            }
            List<AbilitiesSlot> slots = _slotsController.GetSlots();
            foreach (WorkshopAbilitiesCardElement item in _carouselItems)
            {
                if (_bonusHighlightedData.Contains(item.Data))
                {
                    item.Highlight(false);
                }
            }

            foreach (AbilitiesSlot slot in slots)
            {
                slot.Highlight(false);
            }

            _bonusHighlightedData.Clear();

            string bonusDef;
            if (_lastClicked == null || _lastClicked.SlotItem == null ||
                (bonusDef = _logic.Queries.GetBonusForAbility(_lastClicked.SlotItem.DefId)) == null)
            {
                // If the clicked item has no set, or no set was shown before, the panel switches
                // to "no set". If an empty slot or nothing was clicked, the remembered set stays
                // on show.
                if ((_lastClicked != null && _lastClicked.SlotItem != null) || _lastClickedSetItem == null)
                {
                    _lastClickedSetItem = null;
                    _noAbilitySetObject.gameObject.SetActive(true);
                    _abilitySet.gameObject.SetActive(false);
                    return;
                }
                bonusDef = _logic.Queries.GetBonusForAbility(_lastClickedSetItem.DefId);
            }
            else
            {
                _lastClickedSetItem = _lastClicked.SlotItem;
            }

            HashSet<int> validSlotsIndxs = null;

            // Starting at rank 0, each rank is checked against a fresh pool. Every ability needs a
            // copy at its level or higher, and each match uses up one copy, so repeated abilities
            // need several copies. The search stops at the first rank that fails.
            var bonus = _logic.Defs.heroAbilitySetBonuses[bonusDef].ranks;
            int lastValid = -1;
            for (var i = 0; i < bonus.Length; i++)
            {
                var arr = _logic.Queries.GetAbilitiesForBonus(bonusDef, i);

                bool valid = true;
                Dictionary<string, Dictionary<int, int>> totalCards = GetInitialAvailableCards();
                foreach (HeroAbilityData card in arr)
                {
                    if (!totalCards.ContainsKey(card.id) ||
                        !totalCards[card.id].Keys.ToList().Any(lvl => lvl >= card.level && totalCards[card.id][lvl] > 0))
                    {
                        valid = false;
                        break;
                    }
                    // Takes the first level in the dictionary's key order that qualifies.
                    int level = totalCards[card.id].Keys.ToList().First(lvl => lvl >= card.level && totalCards[card.id][lvl] > 0);
                    totalCards[card.id][level]--;
                }
                if (!valid)
                {
                    break;
                }
                lastValid = i;
            }
            // When even rank 0 cannot be built, falls back to the highest rank, counting from rank
            // 1 upward, whose abilitiesLevel does not exceed the remembered item's level. For
            // example, with levels [0,1,2] and item level 1, the rank is 1.
            if (lastValid == -1)
            {
                lastValid = 0;
                for (int i = 1; i < bonus.Length; i++)
                {
                    if (bonus[i].abilitiesLevel > _lastClickedSetItem.Level)
                    {
                        break;
                    }
                    lastValid = i;
                }
            }

            validSlotsIndxs = GetValidIndxsForBonus(bonusDef, lastValid);
            List<string> ids = _logic.Queries.GetAbilitiesForBonus(bonusDef, lastValid).Select(kvp => kvp.id).Distinct().ToList();

            // Highlights instantiated cards of the chosen rank's abilities; their data is flagged
            // below so the highlight can be matched and undone later.
            foreach (WorkshopAbilitiesCardElement item in _carouselItems)
            {
                if (item.Data == null || !ids.Contains(item.Data.DefId))
                {
                    continue;
                }
                item.Highlight(true);
            }
            foreach (WorkshopAbilitiesCardData data in _carouselData)
            {
                if (!ids.Contains(data.DefId))
                {
                    continue;
                }
                data.Highlighted = true;
                _bonusHighlightedData.Add(data);
            }

            HeroAbilityData[] abilities = _logic.Queries.GetAbilitiesForBonus(bonusDef, lastValid);
            _noAbilitySetObject.gameObject.SetActive(false);
            _abilitySet.gameObject.SetActive(true);

            // Null when the slots can take the whole rank. Otherwise the callback given to the
            // panel highlights the slots that cannot take the set and shows a warning.
            Action onSetInsert = validSlotsIndxs.Count >= abilities.Length ? null : () =>
            {
                for (var i = 0; i < slots.Count; ++i)
                {
                    slots[i].Highlight(!validSlotsIndxs.Contains(i));
                }
                _guiManager.ShowAlert(Locale.Locale.TryGet("abilities_insert_all_set_invalid_slot_type_warning"));
            };
            // Reads _selectedSlot.Value, so a slot must be selected.
            AbilitiesSlot highlightSlot = _slotsController.GetSlot(_selectedSlot.Value);
            _abilitySet.Init(_logic, _guiManager, bonusDef, lastValid, GetInitialAvailableCards(), InsertBonus, InsertAbility, onSetInsert, highlightSlot);

            // Shows the range from the chosen rank's level to the last rank's level, 1-based and
            // in Roman numerals. Levels 1 and 3 give "II-IV"; equal levels give a single numeral.
            var firstRank = bonus[bonus.Length - 1].abilitiesLevel;
            var lastRank = bonus[lastValid].abilitiesLevel;
            _abilitySetBraceText.text = firstRank != lastRank ? string.Format("{0}-{1}", (lastRank + 1).ToRoman(),
                (firstRank + 1).ToRoman()) : string.Format("{0}", (lastRank + 1).ToRoman());
        }

        /// <summary>
        /// Handler for the set panel. Throws without a selection, and alerts instead of inserting
        /// when the slot is blocked or of another type. On success the slot gets the card and the
        /// carousel is rebuilt from the top.
        /// </summary>
        private void InsertAbility(string defId, int rank)
        {
            if (_selectedSlot == null)
            {
                throw new Exception("Slot must be selected");
            }

            string desiredType = _logic.Defs.heroAbilityCards[defId].abilityType;

            int slotIdx = _selectedSlot.Value;

            AbilitiesSlot slot = _slotsController.GetSlot(slotIdx);
            if ((slot.SlotType.ToString() != desiredType) || (slot.State == AbilitiesSlot.SlotState.Blocked))
            {
                _guiManager.ShowAlert(Locale.Locale.TryGet(slot.State == AbilitiesSlot.SlotState.Blocked ? "hero_abilities_select_slot_msg" : "abilities_insert_set_invalid_slot_type_warning"));
                return;
            }
            _guiManager.ShowAlert(Locale.Locale.TryGet("abilities_insert_set_done"));
            slot.Init(_logic, defId, rank);
            InitScrollContent(false);
            UpdateButtons(slot);
        }

        /// <summary>
        /// Shown when a card has no empty slot of its type.
        /// </summary>
        private void ShowSelectSlotMessage()
        {
            _guiManager.ShowWarning(Locale.Locale.TryGet("hero_abilities_select_slot_msg"));
        }

        /// <summary>
        /// Compares the slots element by element with the Init snapshot, using Pair's default
        /// equality; null matches null.
        /// </summary>
        private bool HasChanges()
        {
            return !GetCurrentSlotItems().SequenceEqual(_initialSlotCards);
        }
    }
}
