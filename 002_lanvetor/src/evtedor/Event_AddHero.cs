/*
 * An Event value tagged AddHero that passes index 14 to the Event base and holds one readonly
 * defId string. getParams, toString and GetHashCode each build a one-element list from defId, and
 * Equals compares defId with Type.enumEq.
 */
using System;

namespace evtedor
{
    #pragma warning disable 109, 114, 219, 429, 162
    public sealed class Event_AddHero : global::evtedor.Event
    {
        public Event_AddHero(string defId) : base(14)
        {
            this.defId = defId;
        }

        public override global::haxe.root.Array getParams()
        {
            // A new Array is built on every call, so editing the result never touches defId.
            return new global::haxe.root.Array(new object[]{this.defId});
        }

        public override string getTag()
        {
            return "AddHero";
        }

        public readonly string defId;

        public override string toString()
        {
            return global::haxe.lang.Enum.paramsToString("AddHero", new object[]{this.defId});
        }

        public override int GetHashCode()
        {
            // Uses the same 14 as the base constructor call; keep the two literals in step.
            return global::haxe.lang.Enum.paramsGetHashCode(14, new object[]{this.defId});
        }

        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }
            
            // The class is sealed, so this cast only succeeds for another Event_AddHero; null or
            // any other event type gives false.
            global::evtedor.Event_AddHero o = other as global::evtedor.Event_AddHero;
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
