/*
 * Implements UnitRecruitStart, index 12, holding one unitId. It sits right before
 * UnitRecruitInstant (13) in __hx_constructs.
 */
using System;

namespace evtedor {
	public sealed class ResourceChangeReason_UnitRecruitStart : ResourceChangeReason {
		
		public ResourceChangeReason_UnitRecruitStart ( string unitId ) : base(12) {
			this.unitId = unitId;
		}
		
		
		public override haxe.root.Array getParams () {
			return new haxe.root.Array(new object[]{this.unitId});
		}
		
		
		public override string getTag () {
			return "UnitRecruitStart";
		}
		
		
		/// <summary>
		/// Hashes index 12 with unitId, matching the single field that Equals compares.
		/// </summary>
		public override int GetHashCode () {
			return haxe.lang.Enum.paramsGetHashCode(((long) (12) ), new object[]{this.unitId});
		}
		
		
		public override bool Equals ( object other ) {
			if (object.ReferenceEquals(this, other)) {
				return true;
			}
			
			evtedor.ResourceChangeReason_UnitRecruitStart a = other as evtedor.ResourceChangeReason_UnitRecruitStart;
			if (a == null) {
				return false;
			}
			
			if (!haxe.root.Type.enumEq(this.unitId, a.unitId)) {
				return false;
			}
			
			return true;
		}
		
		
		public override string toString () {
			return haxe.lang.Enum.paramsToString("UnitRecruitStart", new object[]{this.unitId});
		}
		
		
		public readonly string unitId;
		
	}

}
