/*
 * Bundles an ability slot item with its hero id and slot index, so the three values travel
 * together as one object.
 */
namespace Evtedor.Gui.Data
{
    using Evtedor.Gui.Controllers.Elements;
    using static Evtedor.Gui.Controllers.Elements.AbilitiesSlot;

    public class HeroAbilitySlotTransitData
    {
        public AbilitiesSlotItem AbilityItem;
        public int HeroId;
        public int SlotIndex;

        public HeroAbilitySlotTransitData(AbilitiesSlotItem abilityItem, int heroId, int slotIndex)
        {
            this.AbilityItem = abilityItem;
            this.HeroId = heroId;
            this.SlotIndex = slotIndex;
        }
    }
}
