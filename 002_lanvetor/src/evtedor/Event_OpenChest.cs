/*
 * An Event value tagged OpenChest that passes index 4 to the base and carries one readonly defId
 * string. getParams, toString and GetHashCode all use the one-element list of defId, and Equals
 * compares defId with Type.enumEq.
 */
using System;

namespace evtedor
{
    #pragma warning disable 109, 114, 219, 429, 162
    public sealed class Event_OpenChest : global::evtedor.Event
    {
        public Event_OpenChest(string defId) : base(4)
        {
            this.defId = defId;
        }

        public override global::haxe.root.Array getParams()
        {
            // A new one-element Array is built on every call.
            return new global::haxe.root.Array(new object[]{this.defId});
        }

        public override string getTag()
        {
            return "OpenChest";
        }

        public readonly string defId;

        public override string toString()
        {
            return global::haxe.lang.Enum.paramsToString("OpenChest", new object[]{this.defId});
        }

        public override int GetHashCode()
        {
            // The 4 here matches the base constructor argument.
            return global::haxe.lang.Enum.paramsGetHashCode(4, new object[]{this.defId});
        }

        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }
            
            // Because the class is sealed, only another Event_OpenChest passes; other types return
            // false.
            global::evtedor.Event_OpenChest o = other as global::evtedor.Event_OpenChest;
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
