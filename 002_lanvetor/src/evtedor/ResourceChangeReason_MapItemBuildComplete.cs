/*
 * Implements the MapItemBuildComplete case, index 3, with a single defId. Unlike the build start
 * and speedup cases, it records no new level.
 */
using System;

namespace evtedor {
	public sealed class ResourceChangeReason_MapItemBuildComplete : ResourceChangeReason {
		
		public ResourceChangeReason_MapItemBuildComplete ( string defId ) : base(3) {
			this.defId = defId;
		}
		
		
		public override haxe.root.Array getParams () {
			return new haxe.root.Array(new object[]{this.defId});
		}
		
		
		public override string getTag () {
			return "MapItemBuildComplete";
		}
		
		
		public override int GetHashCode () {
			return haxe.lang.Enum.paramsGetHashCode(((long) (3) ), new object[]{this.defId});
		}
		
		
		/// <summary>
		/// Equality needs the same subclass and an enumEq match on defId. A MapItemBuildAbort with
		/// the same defId is not equal, because the as cast fails.
		/// </summary>
		public override bool Equals ( object other ) {
			if (object.ReferenceEquals(this, other)) {
				return true;
			}
			
			evtedor.ResourceChangeReason_MapItemBuildComplete a = other as evtedor.ResourceChangeReason_MapItemBuildComplete;
			if (a == null) {
				return false;
			}
			
			if (!haxe.root.Type.enumEq(this.defId, a.defId)) {
				return false;
			}
			
			return true;
		}
		
		
		public override string toString () {
			return haxe.lang.Enum.paramsToString("MapItemBuildComplete", new object[]{this.defId});
		}
		
		
		public readonly string defId;
		
	}

}
