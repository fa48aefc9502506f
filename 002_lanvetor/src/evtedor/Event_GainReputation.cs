/*
 * An Event value tagged GainReputation, built with index 20, holding a readonly string type and an
 * int amount. All members use the order type, amount. Equals compares type and then amount with
 * Type.enumEq, stopping at the first mismatch.
 */
using System;

namespace evtedor
{
    #pragma warning disable 109, 114, 219, 429, 162
    public sealed class Event_GainReputation : global::evtedor.Event
    {
        public Event_GainReputation(string type, int amount) : base(20)
        {
            this.type = type;
            this.amount = amount;
        }

        public override global::haxe.root.Array getParams()
        {
            // amount is boxed, and a new Array is built each time.
            return new global::haxe.root.Array(new object[]{this.type, this.amount});
        }

        public override string getTag()
        {
            return "GainReputation";
        }

        public readonly string type;

        public readonly int amount;

        public override string toString()
        {
            return global::haxe.lang.Enum.paramsToString("GainReputation", new object[]{this.type, this.amount});
        }

        public override int GetHashCode()
        {
            // Index 20 matches the base constructor argument.
            return global::haxe.lang.Enum.paramsGetHashCode(20, new object[]{this.type, this.amount});
        }

        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }
            
            // Sealed type, so null or another event class returns false.
            global::evtedor.Event_GainReputation o = other as global::evtedor.Event_GainReputation;
            if (o == null)
            {
                return false;
            }
            
            if (!global::haxe.root.Type.enumEq(this.type, o.type))
            {
                return false;
            }
            
            // For example the same type with amounts 5 and 6 fails at this check.
            if (!global::haxe.root.Type.enumEq(this.amount, o.amount))
            {
                return false;
            }
            
            return true;
        }

    }
}
