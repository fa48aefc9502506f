/*
 * Implements the Production case, index 9, wrapping one defId that every member reads as a
 * one-element list.
 */
using System;

namespace evtedor {
	public sealed class ResourceChangeReason_Production : ResourceChangeReason {
		
		public ResourceChangeReason_Production ( string defId ) : base(9) {
			this.defId = defId;
		}
		
		
		public override haxe.root.Array getParams () {
			return new haxe.root.Array(new object[]{this.defId});
		}
		
		
		public override string getTag () {
			return "Production";
		}
		
		
		/// <summary>
		/// Mixes index 9, widened to long, with defId. A Production and an ObstacleClear sharing a
		/// defId therefore start from different indices, 9 and 10.
		/// </summary>
		public override int GetHashCode () {
			return haxe.lang.Enum.paramsGetHashCode(((long) (9) ), new object[]{this.defId});
		}
		
		
		public override bool Equals ( object other ) {
			if (object.ReferenceEquals(this, other)) {
				return true;
			}
			
			evtedor.ResourceChangeReason_Production a = other as evtedor.ResourceChangeReason_Production;
			if (a == null) {
				return false;
			}
			
			if (!haxe.root.Type.enumEq(this.defId, a.defId)) {
				return false;
			}
			
			return true;
		}
		
		
		public override string toString () {
			return haxe.lang.Enum.paramsToString("Production", new object[]{this.defId});
		}
		
		
		public readonly string defId;
		
	}

}
