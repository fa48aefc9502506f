/*
 * Implements MapItemBuildSpeedup, index 2, holding defId and newLvl. Every member lists them in
 * that order, so getParams yields [defId, newLvl].
 */
using System;

namespace evtedor {
	public sealed class ResourceChangeReason_MapItemBuildSpeedup : ResourceChangeReason {
		
		public ResourceChangeReason_MapItemBuildSpeedup ( string defId, int newLvl ) : base(2) {
			this.defId = defId;
			this.newLvl = newLvl;
		}
		
		
		public override haxe.root.Array getParams () {
			return new haxe.root.Array(new object[]{this.defId, this.newLvl});
		}
		
		
		public override string getTag () {
			return "MapItemBuildSpeedup";
		}
		
		
		public override int GetHashCode () {
			return haxe.lang.Enum.paramsGetHashCode(((long) (2) ), new object[]{this.defId, this.newLvl});
		}
		
		
		public override bool Equals ( object other ) {
			if (object.ReferenceEquals(this, other)) {
				return true;
			}
			
			evtedor.ResourceChangeReason_MapItemBuildSpeedup a = other as evtedor.ResourceChangeReason_MapItemBuildSpeedup;
			if (a == null) {
				return false;
			}
			
			// Both parameters must match. defId is checked first and a mismatch returns at once,
			// then newLvl is checked, so ("x", 2) and ("x", 3) are unequal.
			if (!haxe.root.Type.enumEq(this.defId, a.defId)) {
				return false;
			}
			
			if (!haxe.root.Type.enumEq(this.newLvl, a.newLvl)) {
				return false;
			}
			
			return true;
		}
		
		
		public override string toString () {
			return haxe.lang.Enum.paramsToString("MapItemBuildSpeedup", new object[]{this.defId, this.newLvl});
		}
		
		
		public readonly string defId;
		
		public readonly int newLvl;
		
	}

}
