/*
 * Implements MapItemUpgradeStart, index 4, holding defId and newLvl in the same two-value layout
 * as the upgrade speedup case.
 */
using System;

namespace evtedor {
	public sealed class ResourceChangeReason_MapItemUpgradeStart : ResourceChangeReason {
		
		public ResourceChangeReason_MapItemUpgradeStart ( string defId, int newLvl ) : base(4) {
			this.defId = defId;
			this.newLvl = newLvl;
		}
		
		
		public override haxe.root.Array getParams () {
			return new haxe.root.Array(new object[]{this.defId, this.newLvl});
		}
		
		
		public override string getTag () {
			return "MapItemUpgradeStart";
		}
		
		
		/// <summary>
		/// The hash input is index 4 plus [defId, newLvl]. Changing the index passed to base
		/// without also changing this literal would let hashing and the case number disagree.
		/// </summary>
		public override int GetHashCode () {
			return haxe.lang.Enum.paramsGetHashCode(((long) (4) ), new object[]{this.defId, this.newLvl});
		}
		
		
		public override bool Equals ( object other ) {
			if (object.ReferenceEquals(this, other)) {
				return true;
			}
			
			evtedor.ResourceChangeReason_MapItemUpgradeStart a = other as evtedor.ResourceChangeReason_MapItemUpgradeStart;
			if (a == null) {
				return false;
			}
			
			if (!haxe.root.Type.enumEq(this.defId, a.defId)) {
				return false;
			}
			
			if (!haxe.root.Type.enumEq(this.newLvl, a.newLvl)) {
				return false;
			}
			
			return true;
		}
		
		
		public override string toString () {
			return haxe.lang.Enum.paramsToString("MapItemUpgradeStart", new object[]{this.defId, this.newLvl});
		}
		
		
		public readonly string defId;
		
		public readonly int newLvl;
		
	}

}
