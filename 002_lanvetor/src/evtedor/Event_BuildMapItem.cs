/*
 * An Event value tagged BuildMapItem that passes index 9 to the base and carries one readonly
 * defId. getParams, toString and GetHashCode all derive from the one-element list of defId, and
 * Equals compares defId with Type.enumEq.
 */
using System;

namespace evtedor
{
    #pragma warning disable 109, 114, 219, 429, 162
    public sealed class Event_BuildMapItem : global::evtedor.Event
    {
        public Event_BuildMapItem(string defId) : base(9)
        {
            this.defId = defId;
        }

        public override global::haxe.root.Array getParams()
        {
            // Each call allocates a new Array holding defId.
            return new global::haxe.root.Array(new object[]{this.defId});
        }

        public override string getTag()
        {
            return "BuildMapItem";
        }

        public readonly string defId;

        public override string toString()
        {
            return global::haxe.lang.Enum.paramsToString("BuildMapItem", new object[]{this.defId});
        }

        public override int GetHashCode()
        {
            // The 9 repeats the base constructor argument; change both together.
            return global::haxe.lang.Enum.paramsGetHashCode(9, new object[]{this.defId});
        }

        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }
            
            // The class is sealed, so only another Event_BuildMapItem gets past this point.
            global::evtedor.Event_BuildMapItem o = other as global::evtedor.Event_BuildMapItem;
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
