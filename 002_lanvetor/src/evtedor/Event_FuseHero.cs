/*
 * An Event value tagged FuseHero that passes index 26 to the base and carries one readonly defId
 * string. getParams, toString and GetHashCode all use the list containing only defId, and Equals
 * compares defId with Type.enumEq.
 */
using System;

namespace evtedor
{
    #pragma warning disable 109, 114, 219, 429, 162
    public sealed class Event_FuseHero : global::evtedor.Event
    {
        public Event_FuseHero(string defId) : base(26)
        {
            this.defId = defId;
        }

        public override global::haxe.root.Array getParams()
        {
            // A new one-element Array is created on every call.
            return new global::haxe.root.Array(new object[]{this.defId});
        }

        public override string getTag()
        {
            return "FuseHero";
        }

        public readonly string defId;

        public override string toString()
        {
            return global::haxe.lang.Enum.paramsToString("FuseHero", new object[]{this.defId});
        }

        public override int GetHashCode()
        {
            // Index 26 matches the base constructor argument.
            return global::haxe.lang.Enum.paramsGetHashCode(26, new object[]{this.defId});
        }

        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }
            
            // Sealed class, so any other event type or null gives false here.
            global::evtedor.Event_FuseHero o = other as global::evtedor.Event_FuseHero;
            if (o == null)
            {
                return false;
            }
            
            if (!global::haxe.root.Type.enumEq(this.defId, o.defId))
            {
                return false;
            }
            
            return true;
        }

    }
}
