/*
 * Resource change reason with index 95 that carries one integer id. Its params, hash, equality and
 * text form are all built from that id.
 */
using haxe.lang;

namespace evtedor {
	public sealed class ResourceChangeReason_HeadHunterMilestone : ResourceChangeReason {
		
		public readonly int id;
		

		public ResourceChangeReason_HeadHunterMilestone(int id) 
			: base(95) {
			this.id = id;
		}

		public override global::haxe.root.Array getParams() {
			return ((global::haxe.root.Array) (new global::haxe.root.Array(new object[]{((int) (this.id) )})) );
		}
		
		public override string getTag() {
			return "HeadHunterMilestone";
		}

		/// <summary>
		/// The hash mixes the same index 95 that goes to the base constructor with id, so two
		/// reasons with equal ids hash alike.
		/// </summary>
		public override int GetHashCode() {
			return global::haxe.lang.Enum.paramsGetHashCode(95, new object[]{((int) (this.id) )});
		}
		

		/// <summary>
		/// Returns true for the same object or for another HeadHunterMilestone with an equal id;
		/// any other type, or null, gives false.
		/// </summary>
		public override bool Equals(object other) {
			if (object.ReferenceEquals(this, other)) {
				return true;
			}

			ResourceChangeReason_HeadHunterMilestone a = other as ResourceChangeReason_HeadHunterMilestone;
			if (a == null) {
				return false;
			}
			
			if (!global::haxe.root.Type.enumEq((object) this.id, (object) a.id)) {
				return false;
			}

			return true;
		}

		public override string toString() {
			return global::haxe.lang.Enum.paramsToString("HeadHunterMilestone", new object[]{this.id});
		}
	}
}
