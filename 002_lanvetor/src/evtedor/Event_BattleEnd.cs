/*
 * An Event value tagged BattleEnd, built with index 11, holding a ProcessResult from
 * evtedor.battle, a bool player and an int level. The three fields are always listed in the order
 * result, player, level: in getParams, in toString, in the hash input and in the sequence of
 * Equals checks. Equals uses Type.enumEq on each field and stops at the first difference.
 */
using System;

namespace evtedor
{
    #pragma warning disable 109, 114, 219, 429, 162
    public sealed class Event_BattleEnd : global::evtedor.Event
    {
        public Event_BattleEnd(global::evtedor.battle.ProcessResult result, bool player, int level) : base(11)
        {
            this.result = result;
            this.player = player;
            this.level = level;
        }

        public override global::haxe.root.Array getParams()
        {
            // player and level are boxed into the array, and result is placed in it by reference.
            return new global::haxe.root.Array(new object[]{this.result, this.player, this.level});
        }

        public override string getTag()
        {
            return "BattleEnd";
        }

        public readonly global::evtedor.battle.ProcessResult result;

        public readonly bool player;

        public readonly int level;

        public override string toString()
        {
            return global::haxe.lang.Enum.paramsToString("BattleEnd", new object[]{this.result, this.player, this.level});
        }

        public override int GetHashCode()
        {
            // Index 11 matches the base constructor argument; the hash covers all three fields.
            return global::haxe.lang.Enum.paramsGetHashCode(11, new object[]{this.result, this.player, this.level});
        }

        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }
            
            // Sealed type: a different event kind with similar fields still yields false here.
            global::evtedor.Event_BattleEnd o = other as global::evtedor.Event_BattleEnd;
            if (o == null)
            {
                return false;
            }
            
            // result is compared first, so two events with different results fail here before
            // player and level are looked at.
            if (!global::haxe.root.Type.enumEq(this.result, o.result))
            {
                return false;
            }
            
            if (!global::haxe.root.Type.enumEq(this.player, o.player))
            {
                return false;
            }
            
            if (!global::haxe.root.Type.enumEq(this.level, o.level))
            {
                return false;
            }
            
            return true;
        }

    }
}
