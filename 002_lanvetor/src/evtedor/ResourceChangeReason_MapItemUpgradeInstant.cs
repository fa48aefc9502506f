/*
 * Implements MapItemUpgradeInstant, index 5, the only map item case here with three values. The
 * constructor, getParams, hashing and toString all keep them in the order defId, saleGroup,
 * newLvl.
 */
using System;

namespace evtedor {
	public sealed class ResourceChangeReason_MapItemUpgradeInstant : ResourceChangeReason {
		
		public ResourceChangeReason_MapItemUpgradeInstant ( string defId, string saleGroup, int newLvl ) : base(5) {
			this.defId = defId;
			this.saleGroup = saleGroup;
			this.newLvl = newLvl;
		}
		
		
		public override haxe.root.Array getParams () {
			return new haxe.root.Array(new object[]{this.defId, this.saleGroup, this.newLvl});
		}
		
		
		public override string getTag () {
			return "MapItemUpgradeInstant";
		}
		
		
		public override int GetHashCode () {
			return haxe.lang.Enum.paramsGetHashCode(((long) (5) ), new object[]{this.defId, this.saleGroup, this.newLvl});
		}
		
		
		public override bool Equals ( object other ) {
			if (object.ReferenceEquals(this, other)) {
				return true;
			}
			
			evtedor.ResourceChangeReason_MapItemUpgradeInstant a = other as evtedor.ResourceChangeReason_MapItemUpgradeInstant;
			if (a == null) {
				return false;
			}
			
			// Compares the three fields in turn and returns false at the first mismatch, so
			// saleGroup counts toward equality. Two instant upgrades with the same defId and
			// newLvl but different saleGroup values are not equal.
			if (!haxe.root.Type.enumEq(this.defId, a.defId)) {
				return false;
			}
			
			if (!haxe.root.Type.enumEq(this.saleGroup, a.saleGroup)) {
				return false;
			}
			
			if (!haxe.root.Type.enumEq(this.newLvl, a.newLvl)) {
				return false;
			}
			
			return true;
		}
		
		
		public override string toString () {
			return haxe.lang.Enum.paramsToString("MapItemUpgradeInstant", new object[]{this.defId, this.saleGroup, this.newLvl});
		}
		
		
		public readonly string defId;
		
		public readonly string saleGroup;
		
		public readonly int newLvl;
		
	}

}
