/*
 * An Event value tagged CaptureCell, built with index 6, holding a ProcessResult from
 * evtedor.battle, a string cellId and a bool player. All members use the field order result,
 * cellId, player. Equals checks those three fields in that order with Type.enumEq and returns
 * false at the first one that differs. The hash is taken over the index together with the same
 * three values.
 */
using System;

namespace evtedor
{
    #pragma warning disable 109, 114, 219, 429, 162
    public sealed class Event_CaptureCell : global::evtedor.Event
    {
        public Event_CaptureCell(global::evtedor.battle.ProcessResult result, string cellId, bool player) : base(6)
        {
            this.result = result;
            this.cellId = cellId;
            this.player = player;
        }

        public override global::haxe.root.Array getParams()
        {
            // The bool player is boxed, and a new Array comes back on each call.
            return new global::haxe.root.Array(new object[]{this.result, this.cellId, this.player});
        }

        public override string getTag()
        {
            return "CaptureCell";
        }

        public readonly global::evtedor.battle.ProcessResult result;

        public readonly string cellId;

        public readonly bool player;

        public override string toString()
        {
            return global::haxe.lang.Enum.paramsToString("CaptureCell", new object[]{this.result, this.cellId, this.player});
        }

        public override int GetHashCode()
        {
            // Index 6 matches the base constructor argument.
            return global::haxe.lang.Enum.paramsGetHashCode(6, new object[]{this.result, this.cellId, this.player});
        }

        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }
            
            // Sealed type, so null or any other event kind returns false.
            global::evtedor.Event_CaptureCell o = other as global::evtedor.Event_CaptureCell;
            if (o == null)
            {
                return false;
            }
            
            if (!global::haxe.root.Type.enumEq(this.result, o.result))
            {
                return false;
            }
            
            // Checked only after result matched; for example the same result with cellIds "a" and
            // "b" returns false here.
            if (!global::haxe.root.Type.enumEq(this.cellId, o.cellId))
            {
                return false;
            }
            
            // Last check; two captures of the same cell with the same result but different player
            // flags are unequal.
            if (!global::haxe.root.Type.enumEq(this.player, o.player))
            {
                return false;
            }
            
            return true;
        }

    }
}
