/*
 * Records a hero upgrade. SetData copies a Hero into the base fields, plus a talent string and an
 * expertise level.
 */
using System.Text;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.defData;

namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.HeroUpgrade)]
    public class HeroUpgradeEvent : HeroEventBase
    {
        public string TalentId { get; set; }

        public int ExpertiseLevel { get; set; }

        public void SetData(Hero hero)
        {
            HeroId = hero.defId;
            // Level and expertise are both reported one above the stored value. A missing
            // expertise level counts as -1 and is sent as 0, while a stored 2 is sent as 3.
            HeroLevel = hero.level + 1;
            HeroRank = hero.fusionCounter;
            TalentId = GetHeroSlotSkills(hero);
            ExpertiseLevel = (hero.expertiseLevel ?? -1) + 1;
        }

        public string GetHeroSlotSkills(Hero hero)
        {
            // Builds the rare skill, then the first and second slot skills, separated by commas. A
            // rare skill "r" with slots {a,2} and {b,1} gives "r,a_2_rank,b_1_rank"; no rare skill
            // and no slots gives ",".
            var builder = new StringBuilder(hero.rareSkillId);

            if (builder.Length > 0)
            {
                builder.Append(",");
            }

            builder.Append(hero.skillSlots != null && hero.skillSlots.Length > 0 ? StringifySlotSkill(hero.skillSlots[0]) : string.Empty);
            builder.Append(",");
            builder.Append(hero.skillSlots != null && hero.skillSlots.Length > 1 ? StringifySlotSkill(hero.skillSlots[1]) : string.Empty);
            return builder.ToString();
        }

        private string StringifySlotSkill(SlotSkillItem slotSkill)
        {
            return string.Format("{0}_{1}_rank", slotSkill.skillId, slotSkill.level);
        }
    }
}
