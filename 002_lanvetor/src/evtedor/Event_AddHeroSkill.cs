/*
 * An Event value tagged AddHeroSkill, created with index 28, holding an int heroId and a string
 * skill. Unlike the defId-first events, the int comes first here, and getParams, toString,
 * GetHashCode and Equals all use the order heroId, skill. Equals returns false at the first field
 * that Type.enumEq finds different.
 */
using System;

namespace evtedor
{
    #pragma warning disable 109, 114, 219, 429, 162
    public sealed class Event_AddHeroSkill : global::evtedor.Event
    {
        public Event_AddHeroSkill(int heroId, string skill) : base(28)
        {
            this.heroId = heroId;
            this.skill = skill;
        }

        public override global::haxe.root.Array getParams()
        {
            // heroId is boxed; each call returns a new two-element Array.
            return new global::haxe.root.Array(new object[]{this.heroId, this.skill});
        }

        public override string getTag()
        {
            return "AddHeroSkill";
        }

        public readonly int heroId;

        public readonly string skill;

        public override string toString()
        {
            return global::haxe.lang.Enum.paramsToString("AddHeroSkill", new object[]{this.heroId, this.skill});
        }

        public override int GetHashCode()
        {
            // Same index 28 as passed to base, followed by both fields in declaration order.
            return global::haxe.lang.Enum.paramsGetHashCode(28, new object[]{this.heroId, this.skill});
        }

        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }
            
            // Sealed type, so the cast rejects every other Event subclass as well as null.
            global::evtedor.Event_AddHeroSkill o = other as global::evtedor.Event_AddHeroSkill;
            if (o == null)
            {
                return false;
            }
            
            if (!global::haxe.root.Type.enumEq(this.heroId, o.heroId))
            {
                return false;
            }
            
            // Only reached when heroId matched; (5, "x") against (5, "y") returns false here.
            if (!global::haxe.root.Type.enumEq(this.skill, o.skill))
            {
                return false;
            }
            
            return true;
        }

    }
}
