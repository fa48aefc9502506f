/*
 * An Event value tagged AddHeroParts, built with index 25, holding a readonly defId string and an
 * int amount. Every member lists the pair in the order defId, amount. Equals checks the fields one
 * by one in that order and returns false at the first mismatch.
 */
using System;

namespace evtedor
{
    #pragma warning disable 109, 114, 219, 429, 162
    public sealed class Event_AddHeroParts : global::evtedor.Event
    {
        public Event_AddHeroParts(string defId, int amount) : base(25)
        {
            this.defId = defId;
            this.amount = amount;
        }

        public override global::haxe.root.Array getParams()
        {
            // amount is boxed into the object array, and a fresh Array is returned on each call.
            return new global::haxe.root.Array(new object[]{this.defId, this.amount});
        }

        public override string getTag()
        {
            return "AddHeroParts";
        }

        public readonly string defId;

        public readonly int amount;

        public override string toString()
        {
            return global::haxe.lang.Enum.paramsToString("AddHeroParts", new object[]{this.defId, this.amount});
        }

        public override int GetHashCode()
        {
            // The 25 here matches the base constructor argument, so the hash input pairs the index
            // with both fields.
            return global::haxe.lang.Enum.paramsGetHashCode(25, new object[]{this.defId, this.amount});
        }

        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }
            
            // Because the class is sealed, only another Event_AddHeroParts passes; anything else,
            // null included, returns false.
            global::evtedor.Event_AddHeroParts o = other as global::evtedor.Event_AddHeroParts;
            if (o == null)
            {
                return false;
            }
            
            if (!global::haxe.root.Type.enumEq(this.defId, o.defId))
            {
                return false;
            }
            
            // Reached only when defId matched; for example ("a", 3) against ("a", 4) fails here
            // and returns false.
            if (!global::haxe.root.Type.enumEq(this.amount, o.amount))
            {
                return false;
            }
            
            return true;
        }

    }
}
