/*
 * Implements UnitRecruitInstant, index 13, holding a unitId rather than the defId used by the map
 * item cases before it.
 */
using System;

namespace evtedor {
	public sealed class ResourceChangeReason_UnitRecruitInstant : ResourceChangeReason {
		
		public ResourceChangeReason_UnitRecruitInstant ( string unitId ) : base(13) {
			this.unitId = unitId;
		}
		
		
		public override haxe.root.Array getParams () {
			return new haxe.root.Array(new object[]{this.unitId});
		}
		
		
		public override string getTag () {
			return "UnitRecruitInstant";
		}
		
		
		public override int GetHashCode () {
			return haxe.lang.Enum.paramsGetHashCode(((long) (13) ), new object[]{this.unitId});
		}
		
		
		/// <summary>
		/// Returns false as soon as the other object is not a UnitRecruitInstant, so a
		/// UnitRecruitStart with the same unitId never counts as equal.
		/// </summary>
		public override bool Equals ( object other ) {
			if (object.ReferenceEquals(this, other)) {
				return true;
			}
			
			evtedor.ResourceChangeReason_UnitRecruitInstant a = other as evtedor.ResourceChangeReason_UnitRecruitInstant;
			if (a == null) {
				return false;
			}
			
			if (!haxe.root.Type.enumEq(this.unitId, a.unitId)) {
				return false;
			}
			
			return true;
		}
		
		
		public override string toString () {
			return haxe.lang.Enum.paramsToString("UnitRecruitInstant", new object[]{this.unitId});
		}
		
		
		public readonly string unitId;
		
	}

}
