/*
 * An Event value tagged FinishTournament, built with index 24, holding a single readonly bool
 * winTopLeagueStraight. getParams, toString and GetHashCode all work from the one-element list of
 * that flag, and Equals compares it with Type.enumEq, so there are only two distinct values of
 * this event.
 */
using System;

namespace evtedor
{
    #pragma warning disable 109, 114, 219, 429, 162
    public sealed class Event_FinishTournament : global::evtedor.Event
    {
        public Event_FinishTournament(bool winTopLeagueStraight) : base(24)
        {
            this.winTopLeagueStraight = winTopLeagueStraight;
        }

        public override global::haxe.root.Array getParams()
        {
            // The flag is boxed into a fresh Array on every call.
            return new global::haxe.root.Array(new object[]{this.winTopLeagueStraight});
        }

        public override string getTag()
        {
            return "FinishTournament";
        }

        public readonly bool winTopLeagueStraight;

        public override string toString()
        {
            return global::haxe.lang.Enum.paramsToString("FinishTournament", new object[]{this.winTopLeagueStraight});
        }

        public override int GetHashCode()
        {
            // The 24 must match the base constructor argument.
            return global::haxe.lang.Enum.paramsGetHashCode(24, new object[]{this.winTopLeagueStraight});
        }

        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }
            
            // Because the class is sealed, this cast succeeds only for another
            // Event_FinishTournament; null returns false.
            global::evtedor.Event_FinishTournament o = other as global::evtedor.Event_FinishTournament;
            if (o == null)
            {
                return false;
            }
            
            // A true flag against a false flag returns false here.
            if (!global::haxe.root.Type.enumEq(this.winTopLeagueStraight, o.winTopLeagueStraight))
            {
                return false;
            }
            
            return true;
        }

    }
}
