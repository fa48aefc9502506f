/*
 * Maps a skill type string to a small subclass that supplies the text color for that type. Create
 * accepts only "attack", "defense", "clan" and "trainer", and throws for any other id, so a new
 * type needs both a case and a subclass here. Each subclass returns a fixed RGB color with full
 * alpha.
 */
using System;
using UnityEngine;

namespace Evtedor.Models
{
    public abstract class HeroSkillType
    {
        public static HeroSkillType Create(string skillId)
        {
            // The match is exact and case-sensitive, so "Attack" falls to the default case and
            // throws.
            switch (skillId)
            {
                case "attack":
                    return new AttackHeroSkillType();
                case "defense":
                    return new DefenseHeroSkillType();
                case "clan":
                    return new ClanHeroSkillType();
                case "trainer":
                    return new TrainerHeroSkillType();
                default:
                    throw new Exception("Unknown type of skill: " + skillId);
            }
        }

        /// <summary>
        /// Each read builds a new Color value.
        /// </summary>
        public abstract Color TextColor { get; }

        private class AttackHeroSkillType : HeroSkillType
        {
            public override Color TextColor
            {
                get
                {
                    return new Color(0.6f, 0.3f, 0.3f);
                }
            }
        }

        private class DefenseHeroSkillType : HeroSkillType
        {
            public override Color TextColor
            {
                get
                {
                    return new Color(0.4f, 0.55f, 0.6f);
                }
            }
        }

        private class ClanHeroSkillType : HeroSkillType
        {
            public override Color TextColor
            {
                get
                {
                    return new Color(0.2f, 0.5f, 0.0f);
                }
            }
        }

        private class TrainerHeroSkillType : HeroSkillType
        {
            public override Color TextColor
            {
                get
                {
                    return new Color(0.3f, 0.6f, 0.3f);
                }
            }
        }
    }
}
