using lanvetor.evtedor.defData;

namespace Evtedor.Extension
{
    /// <summary>
    /// What kind of hero boost consumable a def is, by its type: a medal (hero experience), or a
    /// special material won in clan wars or clan headhunting.
    /// </summary>
    public static class HeroBoostConsumableDefExtension
    {
        public enum SpecialMatirials
        {
            None,
            ClanWarMaterial,
            ClanHhMaterial
        }

        public static bool IsMedal(this HeroBoostConsumableDef def)
        {
            return def.type == "medal";
        }

        public static SpecialMatirials IsSpecialMatirial(this HeroBoostConsumableDef def)
        {
            switch (def.type)
            {
                case "clanWarMaterial":
                    return SpecialMatirials.ClanWarMaterial;
                case "clanHhMaterial":
                    return SpecialMatirials.ClanHhMaterial;
                default:
                    return SpecialMatirials.None;
            }
        }
    }
}
