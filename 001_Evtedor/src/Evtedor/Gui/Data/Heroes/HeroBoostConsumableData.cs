/*
 * Selection-screen entry for a boost consumable with a def id and count fixed at construction;
 * GetConsumableDef resolves the id, and subclasses may use another table.
 */
namespace Evtedor.Gui.Data.Heroes
{
    using lanvetor.evtedor.defData;

    public class HeroBoostConsumableData : ScreenHeroSelectData
    {
        public HeroBoostConsumableData(string defId, int count)
        {
            DefId = defId;
            Count = count;
        }

        public string DefId { get; private set; }
        public int Count { get; private set; }

        public virtual HeroBoostConsumableDef GetConsumableDef(DefData defs)
        {
            return defs.heroBoostConsumables[DefId];
        }
    }
}
