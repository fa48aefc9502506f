/*
 * Implements the MapItemBuildAbort case, index 1, storing only a defId. The literal 1 appears both
 * in the base call and in GetHashCode, and must stay equal to the case's position in
 * __hx_constructs.
 */
using System;

namespace evtedor {
	public sealed class ResourceChangeReason_MapItemBuildAbort : ResourceChangeReason {
		
		public ResourceChangeReason_MapItemBuildAbort ( string defId ) : base(1) {
			this.defId = defId;
		}
		
		
		public override haxe.root.Array getParams () {
			return new haxe.root.Array(new object[]{this.defId});
		}
		
		
		public override string getTag () {
			return "MapItemBuildAbort";
		}
		
		
		/// <summary>
		/// Two reasons with the same defId but different cases, such as this one and
		/// MapItemBuildComplete, hash from different indices, 1 and 3.
		/// </summary>
		public override int GetHashCode () {
			return haxe.lang.Enum.paramsGetHashCode(((long) (1) ), new object[]{this.defId});
		}
		
		
		public override bool Equals ( object other ) {
			if (object.ReferenceEquals(this, other)) {
				return true;
			}
			
			evtedor.ResourceChangeReason_MapItemBuildAbort a = other as evtedor.ResourceChangeReason_MapItemBuildAbort;
			if (a == null) {
				return false;
			}
			
			if (!haxe.root.Type.enumEq(this.defId, a.defId)) {
				return false;
			}
			
			return true;
		}
		
		
		public override string toString () {
			return haxe.lang.Enum.paramsToString("MapItemBuildAbort", new object[]{this.defId});
		}
		
		
		public readonly string defId;
		
	}

}
