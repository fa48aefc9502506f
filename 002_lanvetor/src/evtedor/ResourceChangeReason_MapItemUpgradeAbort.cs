/*
 * Implements MapItemUpgradeAbort, index 6, holding just a defId, like MapItemBuildAbort but under
 * its own index.
 */
using System;

namespace evtedor {
	public sealed class ResourceChangeReason_MapItemUpgradeAbort : ResourceChangeReason {
		
		public ResourceChangeReason_MapItemUpgradeAbort ( string defId ) : base(6) {
			this.defId = defId;
		}
		
		
		public override haxe.root.Array getParams () {
			return new haxe.root.Array(new object[]{this.defId});
		}
		
		
		public override string getTag () {
			return "MapItemUpgradeAbort";
		}
		
		
		public override int GetHashCode () {
			return haxe.lang.Enum.paramsGetHashCode(((long) (6) ), new object[]{this.defId});
		}
		
		
		/// <summary>
		/// Instances built separately from the same defId compare equal even though they are
		/// distinct objects, because the identity check is only a shortcut before the field
		/// comparison.
		/// </summary>
		public override bool Equals ( object other ) {
			if (object.ReferenceEquals(this, other)) {
				return true;
			}
			
			evtedor.ResourceChangeReason_MapItemUpgradeAbort a = other as evtedor.ResourceChangeReason_MapItemUpgradeAbort;
			if (a == null) {
				return false;
			}
			
			if (!haxe.root.Type.enumEq(this.defId, a.defId)) {
				return false;
			}
			
			return true;
		}
		
		
		public override string toString () {
			return haxe.lang.Enum.paramsToString("MapItemUpgradeAbort", new object[]{this.defId});
		}
		
		
		public readonly string defId;
		
	}

}
