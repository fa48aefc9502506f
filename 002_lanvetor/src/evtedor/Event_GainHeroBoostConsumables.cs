/*
 * An Event value tagged GainHeroBoostConsumables, built with index 21, holding a readonly string
 * type and an int count. getParams, toString and GetHashCode all list the two fields in the order
 * type, count. Equals checks them in the same order with Type.enumEq and returns false at the
 * first field that differs.
 */
using System;

namespace evtedor
{
    #pragma warning disable 109, 114, 219, 429, 162
    public sealed class Event_GainHeroBoostConsumables : global::evtedor.Event
    {
        public Event_GainHeroBoostConsumables(string type, int count) : base(21)
        {
            this.type = type;
            this.count = count;
        }

        public override global::haxe.root.Array getParams()
        {
            // count is boxed; each call returns a fresh two-element Array.
            return new global::haxe.root.Array(new object[]{this.type, this.count});
        }

        public override string getTag()
        {
            return "GainHeroBoostConsumables";
        }

        public readonly string type;

        public readonly int count;

        public override string toString()
        {
            return global::haxe.lang.Enum.paramsToString("GainHeroBoostConsumables", new object[]{this.type, this.count});
        }

        public override int GetHashCode()
        {
            // The 21 must match the base constructor argument; both fields feed the hash.
            return global::haxe.lang.Enum.paramsGetHashCode(21, new object[]{this.type, this.count});
        }

        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }
            
            // The class is sealed, so other event kinds are rejected here.
            global::evtedor.Event_GainHeroBoostConsumables o = other as global::evtedor.Event_GainHeroBoostConsumables;
            if (o == null)
            {
                return false;
            }
            
            if (!global::haxe.root.Type.enumEq(this.type, o.type))
            {
                return false;
            }
            
            // Only reached when type matched; ("a", 1) against ("a", 3) returns false.
            if (!global::haxe.root.Type.enumEq(this.count, o.count))
            {
                return false;
            }
            
            return true;
        }

    }
}
