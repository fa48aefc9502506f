/*
 * Creates the ability slot widgets for a hero, either from a Hero instance or from a hero def id
 * and expertise level. Both Init forms store their inputs and call UpdateSlots, which disposes the
 * current slots and rebuilds them into the matching position objects. The list it fills backs the
 * lookup, selection and tutorial methods. A hero with slot data shows its real slots; otherwise
 * slots come from the def's ability types, opened or blocked by expertise level.
 */
using System.Collections.Generic;
using System.Linq;
using Evtedor.Gui.Controllers.Elements;
using static Evtedor.Gui.Controllers.Elements.AbilitiesSlot;
using Evtedor.SharedLogic;
using UnityEngine;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Gui.Controllers.Heroes.Info
{
    public class HeroAbilitiesSlotsController : MonoBehaviour
    {
        [SerializeField] private GameObject[] _slotPositions;
        [SerializeField] private GameObject _slotPrefab;
    
        private ISharedLogic _logic;
        private Hero _hero;
        private string _defId;
        private int _expertiseLevel;
    
        private readonly List<AbilitiesSlot> _slots = new List<AbilitiesSlot>();

        public void Init(Hero hero, ISharedLogic logic)
        {
            _logic = logic;
            _hero = hero;
            UpdateSlots();
        }

        public void Init(string defId, int expertiseLevel, ISharedLogic logic)
        {
            _logic = logic;
            _defId = defId;
            _expertiseLevel = expertiseLevel;
            // A hero from an earlier hero-based Init is cleared, so the def id and expertise level
            // are used in UpdateSlots.
            _hero = null;
            UpdateSlots();
        }

        public void UpdateSlots()
        {
            ClearSlots();
            if (_hero != null && _hero.abilitySlots != null)
            {
                foreach (var kvp in _hero.abilitySlots)
                {
                    int idx = kvp.Key;
                    // The slot key is used as the position index, so every key must be below the
                    // length of _slotPositions.
                    AbilitiesSlot newSlot = _slotPrefab.gameObject.InstantiateInParent<AbilitiesSlot>(_slotPositions[idx]);
                    // Filled slots are built from their ability's id and level; other slots from
                    // their raw type and state strings.
                    if (ParseSlotState(kvp.Value.state) == SlotState.Filled)
                    {
                        newSlot.Init(_logic, kvp.Value.ability.id, kvp.Value.ability.level);
                    }
                    else
                    {
                        newSlot.Init(_logic, kvp.Value.type, kvp.Value.state);   
                    }
                
                    _slots.Add(newSlot);
                }
            }
            else
            {
                // Without slot data, the open count comes from the expertise level, and a hero
                // with no level passes -1. Example: with 2 open slots and 4 ability types, indices
                // 0 and 1 are Empty and 2 and 3 are Blocked.
                int openslots = _logic.Queries.GetOpenSlotsCount(_hero != null ? _hero.expertiseLevel ?? -1 : _expertiseLevel);
                HeroDef heroDef = _logic.Defs.heroes[_hero != null ? _hero.defId : _defId];
                int index = 0;
                foreach (string type in heroDef.abilityTypes)
                {
                    AbilitiesSlot newSlot = _slotPrefab.gameObject.InstantiateInParent<AbilitiesSlot>(_slotPositions[index]);
                    newSlot.Init(_logic, type, index < openslots ? SlotState.Empty.ToString() : SlotState.Blocked.ToString());
                    _slots.Add(newSlot);
                    index++;
                }
            }
        }

        /// <summary>
        /// Returns the list index of the first Empty slot whose type name matches, ignoring case,
        /// or -1 when no slot matches.
        /// </summary>
        public int GetFreeSlotIndxWithTypeForTutorial(string type)
        {
            if (_slots.Any(z => z.State == SlotState.Empty && type.Equals(z.SlotType.ToString(), System.StringComparison.InvariantCultureIgnoreCase)) == false)
            {
                return -1;
            }

            int index = _slots.FindIndex(z => z.State == SlotState.Empty && type.Equals(z.SlotType.ToString(), System.StringComparison.InvariantCultureIgnoreCase));
            return index;
        }
        
        public AbilitiesSlot GetSlot(int slotIdx)
        {
            // slotIdx indexes the list in the order UpdateSlots built it.
            return _slots[slotIdx];
        }

        public List<AbilitiesSlot> GetSlots()
        {
            // Returns the live list, which the next UpdateSlots call clears and refills.
            return _slots;
        }

        public void SetSelected(AbilitiesSlot abilitySlotItem)
        {
            foreach (AbilitiesSlot item in _slots)
            {
                // Only the passed slot ends up selected, and passing null deselects every slot.
                item.SetSelected(item == abilitySlotItem);
            }
        }

        private void ClearSlots()
        {
            foreach (AbilitiesSlot item in _slots)
            {
                item.Dispose();
            }
        
            _slots.Clear();
        }

        public void OnDestroy()
        {
            // Disposing here releases the slots when the controller is destroyed.
            ClearSlots();
        }
    }
}
