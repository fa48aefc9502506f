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

        /// <summary>
        /// A material won in clan wars, which is crafted only while the clan is at war.
        /// </summary>
        public static bool IsClanMaterial(this HeroBoostConsumableDef def)
        {
            return def.IsSpecialMatirial() == SpecialMatirials.ClanWarMaterial;
        }

        /// <summary>
        /// A material used to fuse heroes (medals boost them).
        /// </summary>
        public static bool IsMaterial(this HeroBoostConsumableDef def)
        {
            return def.type == "material";
        }

        /// <summary>
        /// A material won in clan headhunting, which is crafted only while the headhunting is on.
        /// </summary>
        public static bool IsClanHhConsumable(this HeroBoostConsumableDef def)
        {
            return def.IsSpecialMatirial() == SpecialMatirials.ClanHhMaterial;
        }

        /// <summary>
        /// Only expertise cards carry expertise points.
        /// </summary>
        public static bool IsExpertiseCard(this HeroBoostConsumableDef def)
        {
            return def.expertisePoints != null;
        }

        /// <summary>
        /// A blueprint spent to build a transient (guerilla) map item.
        /// </summary>
        public static bool IsTransientBuildingBlueprint(this HeroBoostConsumableDef def)
        {
            return def.type == "transientBuildingBlueprint";
        }

        /// <summary>
        /// The locale key that describes the consumable among the battle end rewards.
        /// </summary>
        public static string BattleEndDescription(this HeroBoostConsumableDef def)
        {
            return def.desc;
        }

        /// <summary>
        /// A token spent on the wheel lottery.
        /// </summary>
        public static bool IsLotteryToken(this HeroBoostConsumableDef def)
        {
            return def.type == "lotteryToken";
        }

        public static bool IsHeroAbilityCard(this HeroBoostConsumableDef def)
        {
            return def.type == "heroAbilityCard";
        }

        /// <summary>
        /// A die spent in the workshop's abilities tab.
        /// </summary>
        public static bool IsAbilityDice(this HeroBoostConsumableDef def)
        {
            return def.type == "abilityDice";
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
