using Elravan.Locale;
using Evtedor.SharedLogic;

namespace Evtedor.Extension
{
    /// <summary>
    /// The text of a hero skill with its power filled in: a slot skill at its level (short text),
    /// else a hero's own skill at its fusion count (full text). A skill without effects has none.
    /// </summary>
    public static class HeroSkillsExtension
    {
        /// <summary>
        /// A skill's type tells where it works: in attacks, in the defense of the base, or for the
        /// clan (on carrier maps).
        /// </summary>
        public static bool IsAttack(this lanvetor.evtedor.defData.HeroSkillDef def)
        {
            return def.type == "attack";
        }

        public static bool IsClan(this lanvetor.evtedor.defData.HeroSkillDef def)
        {
            return def.type == "clan";
        }

        public static string GetSkillDescription(this string skillId, int level, bool slotSkill = false, ISharedLogic logic = null)
        {
            var def = logic.Defs.heroSkills[skillId];
            if (def.effects.Length == 0)
                return string.Empty;
            var power = slotSkill
                ? DefTools.CalculateSlotSkillPowerForView(logic, skillId, level, 0)
                : DefTools.CalculateSkillPowerForView(logic, skillId, level, 0);
            return Locale.TryGet(slotSkill ? def.shortDesc : def.desc, power);
        }
    }
}
