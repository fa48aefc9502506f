/*
 * An Event value tagged CollectHeroTomb, built with index 15, holding a single readonly int fuse.
 * getParams, toString and GetHashCode all use the one-element list of fuse, and Equals compares
 * fuse with Type.enumEq.
 */
using System;

namespace evtedor
{
    #pragma warning disable 109, 114, 219, 429, 162
    public sealed class Event_CollectHeroTomb : global::evtedor.Event
    {
        public Event_CollectHeroTomb(int fuse) : base(15)
        {
            this.fuse = fuse;
        }

        public override global::haxe.root.Array getParams()
        {
            // fuse is boxed into a new Array on each call.
            return new global::haxe.root.Array(new object[]{this.fuse});
        }

        public override string getTag()
        {
            return "CollectHeroTomb";
        }

        public readonly int fuse;

        public override string toString()
        {
            return global::haxe.lang.Enum.paramsToString("CollectHeroTomb", new object[]{this.fuse});
        }

        public override int GetHashCode()
        {
            // Index 15 matches the base constructor argument.
            return global::haxe.lang.Enum.paramsGetHashCode(15, new object[]{this.fuse});
        }

        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }
            
            // The sealed class makes this cast reject every other event type and null.
            global::evtedor.Event_CollectHeroTomb o = other as global::evtedor.Event_CollectHeroTomb;
            if (o == null)
            {
                return false;
            }
            
            // For example fuse 1 against fuse 2 returns false here.
            if (!global::haxe.root.Type.enumEq(this.fuse, o.fuse))
            {
                return false;
            }
            
            return true;
        }

    }
}
