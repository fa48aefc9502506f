/*
 * Ability-card entry that adds a level and resolves its id in the ability card table instead of
 * the boost consumable table.
 */
namespace Evtedor.Gui.Data.Heroes
{
    using lanvetor.evtedor.defData;

    public class HeroAbilityCardData : HeroBoostConsumableData
    {
        public HeroAbilityCardData(string defId, int level, int count) : base(defId, count)
        {
            Level = level;
        }

        public int Level { get; private set; }

        public override HeroBoostConsumableDef GetConsumableDef(DefData defs)
        {
            return defs.heroAbilityCards[DefId];
        }
    }
}
