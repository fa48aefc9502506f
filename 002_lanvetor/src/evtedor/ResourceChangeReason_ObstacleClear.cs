/*
 * Implements ObstacleClear, index 10, with a defId as its one parameter, exposed in the same
 * one-element order by getParams, hashing, equality and toString.
 */
using System;

namespace evtedor {
	public sealed class ResourceChangeReason_ObstacleClear : ResourceChangeReason {
		
		public ResourceChangeReason_ObstacleClear ( string defId ) : base(10) {
			this.defId = defId;
		}
		
		
		public override haxe.root.Array getParams () {
			return new haxe.root.Array(new object[]{this.defId});
		}
		
		
		public override string getTag () {
			return "ObstacleClear";
		}
		
		
		public override int GetHashCode () {
			return haxe.lang.Enum.paramsGetHashCode(((long) (10) ), new object[]{this.defId});
		}
		
		
		/// <summary>
		/// Succeeds only for another ObstacleClear whose defId passes enumEq; a Production or
		/// MapItemBuildAbort with the same defId fails the as cast.
		/// </summary>
		public override bool Equals ( object other ) {
			if (object.ReferenceEquals(this, other)) {
				return true;
			}
			
			evtedor.ResourceChangeReason_ObstacleClear a = other as evtedor.ResourceChangeReason_ObstacleClear;
			if (a == null) {
				return false;
			}
			
			if (!haxe.root.Type.enumEq(this.defId, a.defId)) {
				return false;
			}
			
			return true;
		}
		
		
		public override string toString () {
			return haxe.lang.Enum.paramsToString("ObstacleClear", new object[]{this.defId});
		}
		
		
		public readonly string defId;
		
	}

}
