/*
 * An Event value tagged CraftEquipment, built with index 27, holding a readonly string
 * consumableId and an int amount. Every member lists them in the order consumableId, amount.
 * Equals compares the fields one by one in that order with Type.enumEq and stops at the first
 * mismatch.
 */
using System;

namespace evtedor
{
    #pragma warning disable 109, 114, 219, 429, 162
    public sealed class Event_CraftEquipment : global::evtedor.Event
    {
        public Event_CraftEquipment(string consumableId, int amount) : base(27)
        {
            this.consumableId = consumableId;
            this.amount = amount;
        }

        public override global::haxe.root.Array getParams()
        {
            // amount is boxed, and a fresh two-element Array is returned on each call.
            return new global::haxe.root.Array(new object[]{this.consumableId, this.amount});
        }

        public override string getTag()
        {
            return "CraftEquipment";
        }

        public readonly string consumableId;

        public readonly int amount;

        public override string toString()
        {
            return global::haxe.lang.Enum.paramsToString("CraftEquipment", new object[]{this.consumableId, this.amount});
        }

        public override int GetHashCode()
        {
            // Index 27 matches the base constructor argument, and both fields feed the hash.
            return global::haxe.lang.Enum.paramsGetHashCode(27, new object[]{this.consumableId, this.amount});
        }

        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }
            
            // Sealed class, so other event kinds and null give false.
            global::evtedor.Event_CraftEquipment o = other as global::evtedor.Event_CraftEquipment;
            if (o == null)
            {
                return false;
            }
            
            if (!global::haxe.root.Type.enumEq(this.consumableId, o.consumableId))
            {
                return false;
            }
            
            // Reached only when consumableId matched; ("x", 2) against ("x", 5) returns false
            // here.
            if (!global::haxe.root.Type.enumEq(this.amount, o.amount))
            {
                return false;
            }
            
            return true;
        }

    }
}
