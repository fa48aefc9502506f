/*
 * Implements MapItemBuildStart, index 0, the first name in __hx_constructs. It has the same defId
 * and newLvl shape as MapItemBuildSpeedup, but a different index and tag.
 */
using System;

namespace evtedor {
	public sealed class ResourceChangeReason_MapItemBuildStart : ResourceChangeReason {
		
		public ResourceChangeReason_MapItemBuildStart ( string defId, int newLvl ) : base(0) {
			this.defId = defId;
			this.newLvl = newLvl;
		}
		
		
		public override haxe.root.Array getParams () {
			return new haxe.root.Array(new object[]{this.defId, this.newLvl});
		}
		
		
		public override string getTag () {
			return "MapItemBuildStart";
		}
		
		
		/// <summary>
		/// Hashes index 0, widened to long, together with defId and newLvl, the same values that
		/// Equals compares.
		/// </summary>
		public override int GetHashCode () {
			return haxe.lang.Enum.paramsGetHashCode(((long) (0) ), new object[]{this.defId, this.newLvl});
		}
		
		
		public override bool Equals ( object other ) {
			if (object.ReferenceEquals(this, other)) {
				return true;
			}
			
			evtedor.ResourceChangeReason_MapItemBuildStart a = other as evtedor.ResourceChangeReason_MapItemBuildStart;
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
			return haxe.lang.Enum.paramsToString("MapItemBuildStart", new object[]{this.defId, this.newLvl});
		}
		
		
		public readonly string defId;
		
		public readonly int newLvl;
		
	}

}
