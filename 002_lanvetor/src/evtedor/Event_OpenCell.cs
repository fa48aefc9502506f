/*
 * An Event value tagged OpenCell that passes index 5 to the base and carries one readonly cellId
 * string. getParams, toString and GetHashCode all derive from the one-element list of cellId, and
 * Equals compares cellId with Type.enumEq.
 */
using System;

namespace evtedor
{
    #pragma warning disable 109, 114, 219, 429, 162
    public sealed class Event_OpenCell : global::evtedor.Event
    {
        public Event_OpenCell(string cellId) : base(5)
        {
            this.cellId = cellId;
        }

        public override global::haxe.root.Array getParams()
        {
            // Returns a fresh Array each time, separate from the event's own field.
            return new global::haxe.root.Array(new object[]{this.cellId});
        }

        public override string getTag()
        {
            return "OpenCell";
        }

        public readonly string cellId;

        public override string toString()
        {
            return global::haxe.lang.Enum.paramsToString("OpenCell", new object[]{this.cellId});
        }

        public override int GetHashCode()
        {
            // Index 5 must stay equal to the base constructor argument.
            return global::haxe.lang.Enum.paramsGetHashCode(5, new object[]{this.cellId});
        }

        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }
            
            // Sealed type, so the cast rejects every other event kind and null.
            global::evtedor.Event_OpenCell o = other as global::evtedor.Event_OpenCell;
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
