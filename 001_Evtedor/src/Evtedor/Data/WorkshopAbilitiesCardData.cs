using System;
using Elravan.Common;
using Elravan.Log;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.SharedLogic;
using Test.StateTools;
using lanvetor;
using evtedor;

namespace Evtedor.Data
{
	public class WorkshopAbilitiesCardData : IComparable<WorkshopAbilitiesCardData>
	{
        private readonly ISharedLogic _logic;
        private readonly AbilitiesSlot.SlotAbilityType _slotType;

        public WorkshopAbilitiesCardData(string defId, int level, int quanity, string slotType, ISharedLogic logic, bool maxLevelReached=false, bool markAsNotEnough=false, bool actionDisabled=false, string lockedByFilterReasonKey=null)
        {
            DefId = defId;
            Level = level;
            Quantity = quanity;
            SlotType = slotType;
            // The slot type is parsed once here, so comparisons do not parse it again.
            _slotType = AbilitiesSlot.ParseSlotAbilityType(SlotType);
            MaxLevelReached = maxLevelReached;
            MarkedAsNotEnough = markAsNotEnough;
            _logic = logic;
            ActionDisabled = actionDisabled;
            LockedByFilterReasonKey = lockedByFilterReasonKey;
        }

        public string DefId { get; private set; }
        public int Level { get; private set; }
        public string SlotType { get; private set; }
        public bool MaxLevelReached { get; private set; }
        public bool MarkedAsNotEnough { get; private set; }
        public int Quantity { get; private set; }
        public bool ActionDisabled { get; set; }
        public bool Highlighted { get; set; }

        public string LockedByFilterReasonKey { get; private set; }

        /// <summary>
        /// Sort order: tutorial cards come first, but only during the HeroAbilities0 stage. After
        /// that, higher level first, then slot type, then DefId compared ordinally. A null card
        /// sorts after every card.
        /// </summary>
        public int CompareTo(WorkshopAbilitiesCardData other)
        {
            if (other == null)
                return -1;

            // The tutorial result is always computed, but it only decides the order in that
            // tutorial stage.
            int isTutorialItemResult = TutorialComparer(other);
            if (_logic.Data.self.tutorialStage == ReservedTutorId.HeroAbilities0 
                && isTutorialItemResult != 0)
            {
                return isTutorialItemResult;
            }

            int levelResult = LevelComparer(other);
            if (levelResult != 0)
                return levelResult;
            
            int slotResult = SlotComparer(other);
            if (slotResult != 0)
                return slotResult;
				
            return String.Compare(DefId, other.DefId, StringComparison.Ordinal);
        }

        private int LevelComparer(WorkshopAbilitiesCardData other)
        {
            // Negated so that higher levels come first, for example level 3 before level 1.
            return -(Level.CompareTo(other.Level));
        }

        private int SlotComparer(WorkshopAbilitiesCardData other)
        {
            // Slot order follows the underlying values of the enum.
            return (_slotType.CompareTo(other._slotType));
        }

        /// <summary>
        /// A tutorial card goes before a non-tutorial card. Two cards of the same kind tie.
        /// </summary>
        private int TutorialComparer(WorkshopAbilitiesCardData other)
        {
            if (!this.IsTutorialItem() && !other.IsTutorialItem())
                return 0;

            if (this.IsTutorialItem() && other.IsTutorialItem())
                return 0;

            if (this.IsTutorialItem())
                return -1;

            return 1;
        }

        private bool IsTutorialItem()
        {
            // A card counts only if it is in AbilitiesTutorialCards and is at level 0. The list is
            // converted again on every call.
            return HaxeHelper.ToList(ReservedDefId.AbilitiesTutorialCards).IndexOf(this.DefId) > -1
                && this.Level == 0;
        }
	}
}
