/*
 * Resource change reason with index 96 that carries one integer place. Its params, hash, equality
 * and text form are all built from that place.
 */
using haxe.lang;

namespace evtedor {
	public sealed class ResourceChangeReason_HeadHunterEvent : ResourceChangeReason {
		
		public readonly int place;
		
		public ResourceChangeReason_HeadHunterEvent(int place) 
			: base(96) {
			this.place = place;
		}

		public override global::haxe.root.Array getParams() {
			return ((global::haxe.root.Array) (new global::haxe.root.Array(new object[]{((int) (this.place) )})) );
		}
		
		public override string getTag() {
			return "HeadHunterEvent";
		}

		/// <summary>
		/// The hash mixes the same index 96 that goes to the base constructor with place, so two
		/// reasons with equal places hash alike.
		/// </summary>
		public override int GetHashCode() {
			return global::haxe.lang.Enum.paramsGetHashCode(96, new object[]{((int) (this.place) )});
		}
		
		/// <summary>
		/// Returns true for the same object or for another HeadHunterEvent with an equal place; any
		/// other type, or null, gives false.
		/// </summary>
		public override bool Equals(object other) {
			if (object.ReferenceEquals(this, other)) {
				return true;
			}

			ResourceChangeReason_HeadHunterEvent a = other as ResourceChangeReason_HeadHunterEvent;
			if (a == null) {
				return false;
			}
			
			if (!global::haxe.root.Type.enumEq((object) this.place, (object) a.place)) {
				return false;
			}

			return true;
		}

		public override string toString() {
			return global::haxe.lang.Enum.paramsToString("HeadHunterEvent", new object[]{this.place});
		}
		
	}
}
