/*
 * Implements MapItemUpgradeComplete, index 8, with one defId. The index, the tag string and the
 * toString name are repeated literals that must be changed together.
 */
using System;

namespace evtedor {
	public sealed class ResourceChangeReason_MapItemUpgradeComplete : ResourceChangeReason {
		
		public ResourceChangeReason_MapItemUpgradeComplete ( string defId ) : base(8) {
			this.defId = defId;
		}
		
		
		public override haxe.root.Array getParams () {
			return new haxe.root.Array(new object[]{this.defId});
		}
		
		
		public override string getTag () {
			return "MapItemUpgradeComplete";
		}
		
		
		/// <summary>
		/// Hashes index 8 with defId, so for the same defId it differs from MapItemUpgradeAbort
		/// only through the index.
		/// </summary>
		public override int GetHashCode () {
			return haxe.lang.Enum.paramsGetHashCode(((long) (8) ), new object[]{this.defId});
		}
		
		
		public override bool Equals ( object other ) {
			if (object.ReferenceEquals(this, other)) {
				return true;
			}
			
			evtedor.ResourceChangeReason_MapItemUpgradeComplete a = other as evtedor.ResourceChangeReason_MapItemUpgradeComplete;
			if (a == null) {
				return false;
			}
			
			if (!haxe.root.Type.enumEq(this.defId, a.defId)) {
				return false;
			}
			
			return true;
		}
		
		
		public override string toString () {
			return haxe.lang.Enum.paramsToString("MapItemUpgradeComplete", new object[]{this.defId});
		}
		
		
		public readonly string defId;
		
	}

}
