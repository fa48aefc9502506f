/*
 * Implements MapItemUpgradeSpeedup, index 7, carrying defId and newLvl. toString renders the tag
 * with both values through haxe.lang.Enum.paramsToString.
 */
using System;

namespace evtedor {
	public sealed class ResourceChangeReason_MapItemUpgradeSpeedup : ResourceChangeReason {
		
		public ResourceChangeReason_MapItemUpgradeSpeedup ( string defId, int newLvl ) : base(7) {
			this.defId = defId;
			this.newLvl = newLvl;
		}
		
		
		public override haxe.root.Array getParams () {
			return new haxe.root.Array(new object[]{this.defId, this.newLvl});
		}
		
		
		public override string getTag () {
			return "MapItemUpgradeSpeedup";
		}
		
		
		public override int GetHashCode () {
			return haxe.lang.Enum.paramsGetHashCode(((long) (7) ), new object[]{this.defId, this.newLvl});
		}
		
		
		/// <summary>
		/// Equal only to another MapItemUpgradeSpeedup whose defId and newLvl both pass
		/// haxe.root.Type.enumEq. A MapItemUpgradeStart with identical fields is still unequal,
		/// because the type check fails first.
		/// </summary>
		public override bool Equals ( object other ) {
			if (object.ReferenceEquals(this, other)) {
				return true;
			}
			
			evtedor.ResourceChangeReason_MapItemUpgradeSpeedup a = other as evtedor.ResourceChangeReason_MapItemUpgradeSpeedup;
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
			return haxe.lang.Enum.paramsToString("MapItemUpgradeSpeedup", new object[]{this.defId, this.newLvl});
		}
		
		
		public readonly string defId;
		
		public readonly int newLvl;
		
	}

}
