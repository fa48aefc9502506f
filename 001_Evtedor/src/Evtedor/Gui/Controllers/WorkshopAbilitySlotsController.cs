/*
 * Manages a row of ability-card slots for the workshop: it builds the slots from a prefab, fills
 * or empties them, and tracks which empty slot is selected. It re-raises the slots' own clicks,
 * tooltip creation and item changes as its own events. Init must supply the shared logic before
 * CreateSlots or TryToFillSlotsWithSelectedAbilityCard run, because both read it. After every
 * insert or removal, the filter values (def id, type and level of the first filled slot), the
 * all-filled flag and the selection are recomputed in that order. Dispose destroys the slots and
 * drops every subscriber.
 */
namespace Evtedor.Gui.Controllers
{
    using System;
    using System.Collections.Generic;
    using Evtedor.SharedLogic;
    using UnityEngine;
    using Elements;

    public class WorkshopAbilitySlotsController : MonoBehaviour
    {
        [SerializeField]
        private RectTransform _slotsContainer;

        [SerializeField]
        private AbilitiesSlot _slotPrefab;

        /// <summary>
        /// Null until the first CreateSlots call, so RemoveAllItemsFromSlots and
        /// TryToFillSlotsWithSelectedAbilityCard need CreateSlots to have run first.
        /// </summary>
        private List<AbilitiesSlot> _slots;
        private ISharedLogic _logic;

        public event Action<AbilitiesSlot> SlotActionClicked;
        public event Action<AbilitiesSlot> SlotDirectClicked;
        public event Action<AbilitiesSlot, HelpTooltip> TooltipCreated;
        public event Action<AbilitiesSlot.AbilitiesSlotItem> SlotItemChanged;

        /// <summary>
        /// Set by SelectFreeSlot to the first empty slot, or by OnSlotActionClicked to whichever
        /// slot was clicked, filled or not.
        /// </summary>
        private AbilitiesSlot SelectedSlot { get; set; }
        public int FilterLevel { get; private set; }
        public AbilitiesSlot.SlotAbilityType FilterType { get; private set; }
        public string FirstDefId { get; private set; }
        public int SlotsCount { get { return _slots != null ? _slots.Count : 0; } }
        /// <summary>
        /// While true, OnItemRemoved ignores removals, so a bulk clear can recompute state once at
        /// the end.
        /// </summary>
        public bool RemoveEventsSuppressed { get; private set; }
        public bool ShowSlotSelection { get; set; }
        public bool AllSlotsFilled { get; private set; }
        public bool FreeSlotSelected { get { return SelectedSlot != null; } }

        /// <summary>
        /// Passing true for unsubscribeTooltip drops outside TooltipCreated and SlotDirectClicked
        /// listeners before the new slots are built. Slots from an earlier call are disposed and
        /// the same list is reused.
        /// </summary>
        public void CreateSlots(int count, bool unsubscribeTooltip)
        {
            if (unsubscribeTooltip)
            {
                TooltipCreated = null;
                SlotDirectClicked = null;
            }
            AllSlotsFilled = false;

            if (_slots != null)
                DisposeSlots();
            else
                _slots = new List<AbilitiesSlot>();

            for (var i = 0; i < count; i++)
            {
                var slot = _slotPrefab.gameObject.InstantiateInParent<AbilitiesSlot>(_slotsContainer, false);
                // Each new slot starts empty and accepts any ability type.
                slot.Init(_logic, AbilitiesSlot.SlotAbilityType.all.ToString(), AbilitiesSlot.SlotState.Empty.ToString());
                slot.ActionClicked += OnSlotActionClicked;
                slot.DirectClick += OnSlotDirectClicked;

                var tooltip = slot.GetComponent<ButtonHelpTooltip>();
                if (tooltip != null)
                {
                    // Clears earlier handlers on the tooltip, then forwards its creation together
                    // with the owning slot. The tooltip stays disabled until InitSlot puts a card
                    // in the slot.
                    tooltip.Unsubscribe();
                    tooltip.OnTooltipCreated += helpTooltip =>
                        {
                            if (TooltipCreated != null)
                                TooltipCreated(slot, helpTooltip);
                        };
                    tooltip.enabled = false;
                }

                slot.Inserted += OnItemInserted;
                slot.Removed += OnItemRemoved;

                _slots.Add(slot);
            }

            // Reports "all" and level -1 again, because every slot is empty at this point.
            UpdateFiltersValues();
            SelectFreeSlot();
        }

        /// <summary>
        /// Holding the suppression flag while the slots are cleared makes OnItemRemoved skip its
        /// per-slot work. Filters and selection are then updated once, and the flag is reset
        /// afterwards.
        /// </summary>
        public void RemoveAllItemsFromSlots(bool setDefaultFrame = true, bool suppressCallbacks = false)
        {
            RemoveEventsSuppressed = suppressCallbacks;
            foreach (var slot in _slots)
            {
                slot.RemoveItem(setDefaultFrame);
                var tooltip = slot.GetComponent<ButtonHelpTooltip>();
                if (tooltip != null)
                    tooltip.enabled = false;
            }
            UpdateFiltersValues();
            SelectFreeSlot();
            RemoveEventsSuppressed = false;
            AllSlotsFilled = false;
        }

        /// <summary>
        /// Fills slots in order: first with defId cards (owned count at this level plus
        /// reservedCount), then with the substitute def from the upgrade settings, and empties the
        /// rest. Example with 4 slots, reservedCount 1, one owned card and 5 substitutes:
        /// cardsCount 2 fills slots 1 and 2, then slots 3 and 4 take substitutes.
        /// </summary>
        public void TryToFillSlotsWithSelectedAbilityCard(string defId, int level, int reservedCount = 0)
        {
            var cardsCount = reservedCount;
            var substituteCardsCount = 0;
            var subsDefId = _logic.Defs.workshopAbilitiesUpgradeSettings.abilitiesCardsSubstitutions != null &&
                        _logic.Defs.workshopAbilitiesUpgradeSettings.abilitiesCardsSubstitutions.ContainsKey(defId)
                            ? _logic.Defs.workshopAbilitiesUpgradeSettings.abilitiesCardsSubstitutions[defId]
                            : null;

            if (_logic.Data.self.heroAbilityCards != null && _logic.Data.self.heroAbilityCards.ContainsKey(defId) &&
                _logic.Data.self.heroAbilityCards[defId].ContainsKey(level))
                cardsCount += _logic.Data.self.heroAbilityCards[defId][level];

            // The substitute count is read only when the primary cards cannot fill every slot.
            if (cardsCount < _slots.Count && subsDefId != null && _logic.Data.self.heroAbilityCards != null &&
                _logic.Data.self.heroAbilityCards.ContainsKey(subsDefId) &&
                _logic.Data.self.heroAbilityCards[subsDefId].ContainsKey(level))
            {
                substituteCardsCount = _logic.Data.self.heroAbilityCards[subsDefId][level];
            }

            foreach (var slot in _slots)
            {
                if (cardsCount > 0)
                {
                    InitSlot(slot, defId, level);
                }
                else if (substituteCardsCount > 0)
                {
                    InitSlot(slot, subsDefId, level);
                    substituteCardsCount--;
                }
                else
                {
                    slot.RemoveItem(true);
                }

                // Drops below zero once primary cards run out, and from then on the substitute
                // branch is chosen.
                cardsCount--;
            }
        }

        /// <summary>
        /// Does nothing when no slot is selected.
        /// </summary>
        public void AddToSelected(string defId, int level)
        {
            if (SelectedSlot == null)
                return;

            InitSlot(SelectedSlot, defId, level);
        }

        /// <summary>
        /// Turns the slot's tooltip back on, since a slot holding a card has something to describe.
        /// </summary>
        private void InitSlot(AbilitiesSlot slot, string defId, int level)
        {
            var tooltip = slot.GetComponent<ButtonHelpTooltip>();
            if (tooltip != null)
                tooltip.enabled = true;
            slot.Init(_logic, defId, level);
        }

        /// <summary>
        /// Always clears the previous selection, then picks the first empty slot in list order, but
        /// only when ShowSlotSelection is on.
        /// </summary>
        private void SelectFreeSlot()
        {
            ClearSelection();
            if (ShowSlotSelection == false)
                return;
            foreach (var slot in _slots)
            {
                if (slot.SlotItem == null)
                {
                    SelectedSlot = slot;
                    slot.SetSelected(true);
                    break;
                }
            }
        }

        public void Init(ISharedLogic logic)
        {
            _logic = logic;
            UpdateFiltersValues();
        }

        /// <summary>
        /// Counts inserted cards per def id and level, e.g. two slots holding def "a" at level 2
        /// give {"a": {2: 2}}. Empty slots are skipped, and a result is returned even when no slots
        /// exist.
        /// </summary>
        public Dictionary<string, Dictionary<int, int>> GetInsertedAbilitiesCards()
        {
            var result = new Dictionary<string, Dictionary<int, int>>();
            if (_slots != null)
            {
                foreach (var slot in _slots)
                {
                    if (slot.SlotItem == null)
                        continue;

                    if (result.ContainsKey(slot.SlotItem.DefId) == false || result[slot.SlotItem.DefId] == null)
                        result[slot.SlotItem.DefId] = new Dictionary<int, int>();

                    if (result[slot.SlotItem.DefId].ContainsKey(slot.SlotItem.Level) == false)
                        result[slot.SlotItem.DefId][slot.SlotItem.Level] = 1;
                    else
                        ++result[slot.SlotItem.DefId][slot.SlotItem.Level];
                }
            }
            return result;
        }

        /// <summary>
        /// Takes the def id, slot type and level from the first filled slot. When no slot is
        /// filled, the type is reset to "all" and the level to -1, while FirstDefId keeps its last
        /// value.
        /// </summary>
        private void UpdateFiltersValues()
        {
            if (_slots != null)
                foreach (var slot in _slots)
                {
                    if (slot.SlotItem != null)
                    {
                        FirstDefId = slot.SlotItem.DefId;
                        FilterType = slot.SlotType;
                        FilterLevel = slot.SlotItem.Level;
                        return;
                    }
                }

            FilterType = AbilitiesSlot.SlotAbilityType.all;
            FilterLevel = -1;
        }

        private void ClearSelection()
        {
            SelectedSlot = null;
            if (_slots == null)
                return;
            foreach (var slot in _slots)
            {
                slot.SetSelected(false);
            }
        }

        private bool CheckIfAllSlotsFilled()
        {
            foreach (var slot in _slots)
            {
                if (slot.SlotItem == null)
                    return false;
            }
            return true;
        }

        private void OnItemInserted(AbilitiesSlot.AbilitiesSlotItem item)
        {
            // Rechecks every slot, since one insert may or may not complete the set.
            AllSlotsFilled = CheckIfAllSlotsFilled();
            UpdateFiltersValues();
            if (SlotItemChanged != null)
                SlotItemChanged(item);
            SelectFreeSlot();
        }

        private void OnItemRemoved(AbilitiesSlot.AbilitiesSlotItem item)
        {
            if (RemoveEventsSuppressed)
                return;

            AllSlotsFilled = false;
            UpdateFiltersValues();
            if (SlotItemChanged != null)
                SlotItemChanged(item);
            SelectFreeSlot();
        }

        private void OnSlotDirectClicked(AbilitiesSlot slot)
        {
            if (SlotDirectClicked != null)
                SlotDirectClicked(slot);
        }

        /// <summary>
        /// Toggles the clicked slot: an unselected slot replaces the current selection, while an
        /// already selected slot keeps SelectedSlot unchanged and is only visually deselected. The
        /// highlight is drawn only when ShowSlotSelection is on.
        /// </summary>
        private void OnSlotActionClicked(AbilitiesSlot slot)
        {
            var selected = !slot.Selected;
            if (selected)
            {
                ClearSelection();
                SelectedSlot = slot;
            }

            if (ShowSlotSelection)
                slot.SetSelected(selected);
            if (SlotActionClicked != null)
                SlotActionClicked(slot);
        }

        private void DisposeSlots()
        {
            if (_slots == null)
                return;
            foreach (var slot in _slots)
            {
                slot.Dispose();
            }
            _slots.Clear();
        }

        /// <summary>
        /// Filters are reset after the slots are gone, so they fall back to "all" and -1.
        /// </summary>
        public void Dispose()
        {
            DisposeSlots();
            UpdateFiltersValues();
            ClearSelection();
            SlotItemChanged = null;
            SlotActionClicked = null;
            TooltipCreated = null;
            SlotDirectClicked = null;
        }
    }
}
