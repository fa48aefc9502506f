/*
 * An Event value tagged CompleteMission that passes index 16 to the base and holds one readonly
 * string queueDefId. getParams, toString and GetHashCode all derive from the one-element list of
 * queueDefId, and Equals compares it with Type.enumEq.
 */
using System;

namespace evtedor
{
    #pragma warning disable 109, 114, 219, 429, 162
    public sealed class Event_CompleteMission : global::evtedor.Event
    {
        public Event_CompleteMission(string queueDefId) : base(16)
        {
            this.queueDefId = queueDefId;
        }

        public override global::haxe.root.Array getParams()
        {
            // Returns a newly allocated Array, so callers can change it without touching the
            // event.
            return new global::haxe.root.Array(new object[]{this.queueDefId});
        }

        public override string getTag()
        {
            return "CompleteMission";
        }

        public readonly string queueDefId;

        public override string toString()
        {
            return global::haxe.lang.Enum.paramsToString("CompleteMission", new object[]{this.queueDefId});
        }

        public override int GetHashCode()
        {
            // The 16 here must match the base constructor argument.
            return global::haxe.lang.Enum.paramsGetHashCode(16, new object[]{this.queueDefId});
        }

        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }
            
            // Sealed type, so only another Event_CompleteMission passes; null returns false.
            global::evtedor.Event_CompleteMission o = other as global::evtedor.Event_CompleteMission;
            if (o == null)
            {
                return false;
            }
            
            if (!global::haxe.root.Type.enumEq(this.queueDefId, o.queueDefId))
            {
                return false;
            }
            
            return true;
        }

    }
}
