/*
 * An Event value tagged UpgradeMapItem, built with index 8, holding a readonly defId string and an
 * int level. getParams, toString and GetHashCode all use the order defId, level. Equals checks
 * defId first and level second with Type.enumEq, and returns false at the first difference.
 */
using System;

namespace evtedor
{
    #pragma warning disable 109, 114, 219, 429, 162
    public sealed class Event_UpgradeMapItem : global::evtedor.Event
    {
        public Event_UpgradeMapItem(string defId, int level) : base(8)
        {
            this.defId = defId;
            this.level = level;
        }

        public override global::haxe.root.Array getParams()
        {
            // level is boxed; each call returns a new two-element Array.
            return new global::haxe.root.Array(new object[]{this.defId, this.level});
        }

        public override string getTag()
        {
            return "UpgradeMapItem";
        }

        public readonly string defId;

        public readonly int level;

        public override string toString()
        {
            return global::haxe.lang.Enum.paramsToString("UpgradeMapItem", new object[]{this.defId, this.level});
        }

        public override int GetHashCode()
        {
            // Index 8 matches the base constructor argument, and both fields feed the hash.
            return global::haxe.lang.Enum.paramsGetHashCode(8, new object[]{this.defId, this.level});
        }

        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }
            
            // Sealed class, so null or any other event type gives false.
            global::evtedor.Event_UpgradeMapItem o = other as global::evtedor.Event_UpgradeMapItem;
            if (o == null)
            {
                return false;
            }
            
            if (!global::haxe.root.Type.enumEq(this.defId, o.defId))
            {
                return false;
            }
            
            // Reached only when defId matched; upgrades of the same item to levels 2 and 3 are
            // unequal here.
            if (!global::haxe.root.Type.enumEq(this.level, o.level))
            {
                return false;
            }
            
            return true;
        }

    }
}
