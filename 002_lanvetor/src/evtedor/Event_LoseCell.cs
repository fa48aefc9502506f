/*
 * An Event value tagged LoseCell that passes index 7 to the base and carries one readonly cellId
 * string. getParams, toString and GetHashCode all use the one-element list of cellId, and Equals
 * compares cellId with Type.enumEq.
 */
using System;

namespace evtedor
{
    #pragma warning disable 109, 114, 219, 429, 162
    public sealed class Event_LoseCell : global::evtedor.Event
    {
        public Event_LoseCell(string cellId) : base(7)
        {
            this.cellId = cellId;
        }

        public override global::haxe.root.Array getParams()
        {
            // Each call allocates a new Array holding cellId.
            return new global::haxe.root.Array(new object[]{this.cellId});
        }

        public override string getTag()
        {
            return "LoseCell";
        }

        public readonly string cellId;

        public override string toString()
        {
            return global::haxe.lang.Enum.paramsToString("LoseCell", new object[]{this.cellId});
        }

        public override int GetHashCode()
        {
            // The 7 repeats the base constructor argument; change both together.
            return global::haxe.lang.Enum.paramsGetHashCode(7, new object[]{this.cellId});
        }

        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }
            
            // The class is sealed, so only another Event_LoseCell passes this cast.
            global::evtedor.Event_LoseCell o = other as global::evtedor.Event_LoseCell;
            if (o == null)
            {
                return false;
            }
            
            if (!global::haxe.root.Type.enumEq(this.cellId, o.cellId))
            {
                return false;
            }
            
            return true;
        }

    }
}
