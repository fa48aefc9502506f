/*
 * An Event value tagged DonateClanResource, built with index 18, holding a readonly string type
 * and an int amount. getParams, toString and GetHashCode all use the order type, amount. Equals
 * checks type first and amount second with Type.enumEq, returning false at the first difference.
 */
using System;

namespace evtedor
{
    #pragma warning disable 109, 114, 219, 429, 162
    public sealed class Event_DonateClanResource : global::evtedor.Event
    {
        public Event_DonateClanResource(string type, int amount) : base(18)
        {
            this.type = type;
            this.amount = amount;
        }

        public override global::haxe.root.Array getParams()
        {
            // amount is boxed; each call allocates a new Array.
            return new global::haxe.root.Array(new object[]{this.type, this.amount});
        }

        public override string getTag()
        {
            return "DonateClanResource";
        }

        public readonly string type;

        public readonly int amount;

        public override string toString()
        {
            return global::haxe.lang.Enum.paramsToString("DonateClanResource", new object[]{this.type, this.amount});
        }

        public override int GetHashCode()
        {
            // The 18 repeats the base constructor argument; keep the two in step.
            return global::haxe.lang.Enum.paramsGetHashCode(18, new object[]{this.type, this.amount});
        }

        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }
            
            // The class is sealed, so only another Event_DonateClanResource can match.
            global::evtedor.Event_DonateClanResource o = other as global::evtedor.Event_DonateClanResource;
            if (o == null)
            {
                return false;
            }
            
            if (!global::haxe.root.Type.enumEq(this.type, o.type))
            {
                return false;
            }
            
            // For example the same type with amounts 10 and 20 fails here.
            if (!global::haxe.root.Type.enumEq(this.amount, o.amount))
            {
                return false;
            }
            
            return true;
        }

    }
}
