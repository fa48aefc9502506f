/*
 * An Event value tagged FinishClanWar that passes index 23 to the base and holds a single readonly
 * bool victory. getParams, toString and GetHashCode all use the one-element list of victory, and
 * Equals compares victory with Type.enumEq.
 */
using System;

namespace evtedor
{
    #pragma warning disable 109, 114, 219, 429, 162
    public sealed class Event_FinishClanWar : global::evtedor.Event
    {
        public Event_FinishClanWar(bool victory) : base(23)
        {
            this.victory = victory;
        }

        public override global::haxe.root.Array getParams()
        {
            // victory is boxed into a newly built Array on each call.
            return new global::haxe.root.Array(new object[]{this.victory});
        }

        public override string getTag()
        {
            return "FinishClanWar";
        }

        public readonly bool victory;

        public override string toString()
        {
            return global::haxe.lang.Enum.paramsToString("FinishClanWar", new object[]{this.victory});
        }

        public override int GetHashCode()
        {
            // Index 23 matches the base constructor argument.
            return global::haxe.lang.Enum.paramsGetHashCode(23, new object[]{this.victory});
        }

        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }
            
            // Sealed type, so the cast admits only FinishClanWar events.
            global::evtedor.Event_FinishClanWar o = other as global::evtedor.Event_FinishClanWar;
            if (o == null)
            {
                return false;
            }
            
            // Since victory is a bool, there are only two distinct values, and a win never equals
            // a loss.
            if (!global::haxe.root.Type.enumEq(this.victory, o.victory))
            {
                return false;
            }
            
            return true;
        }

    }
}
