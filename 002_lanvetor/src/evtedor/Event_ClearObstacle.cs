/*
 * An Event value tagged ClearObstacle that passes index 10 to Event and carries one readonly defId
 * string. getParams, toString and GetHashCode all use the list containing just defId, and Equals
 * compares defId with Type.enumEq.
 */
using System;

namespace evtedor
{
    #pragma warning disable 109, 114, 219, 429, 162
    public sealed class Event_ClearObstacle : global::evtedor.Event
    {
        public Event_ClearObstacle(string defId) : base(10)
        {
            this.defId = defId;
        }

        public override global::haxe.root.Array getParams()
        {
            // A fresh one-element Array is built on every call.
            return new global::haxe.root.Array(new object[]{this.defId});
        }

        public override string getTag()
        {
            return "ClearObstacle";
        }

        public readonly string defId;

        public override string toString()
        {
            return global::haxe.lang.Enum.paramsToString("ClearObstacle", new object[]{this.defId});
        }

        public override int GetHashCode()
        {
            // The 10 must stay equal to the base constructor argument.
            return global::haxe.lang.Enum.paramsGetHashCode(10, new object[]{this.defId});
        }

        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }
            
            // Because the class is sealed, only a ClearObstacle event can pass this cast.
            global::evtedor.Event_ClearObstacle o = other as global::evtedor.Event_ClearObstacle;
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
