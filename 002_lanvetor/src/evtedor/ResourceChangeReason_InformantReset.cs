/*
 * Resource change reason with index 94 that carries a string id. Its params, hash, equality and
 * text form are all built from that id.
 */
using haxe.lang;

namespace evtedor {
	public sealed class ResourceChangeReason_InformantReset : ResourceChangeReason {
		
		public readonly string id;
		
		public ResourceChangeReason_InformantReset(string id) : base(94){
			this.id = id;
		}

		public override global::haxe.root.Array getParams() {
			return ((global::haxe.root.Array) (new global::haxe.root.Array(new object[]{this.id})) );
		}
		
		public override string getTag() {
			return "InformantReset";
		}

		/// <summary>
		/// The hash mixes the same index 94 that goes to the base constructor with the id string,
		/// so equal ids hash alike.
		/// </summary>
		public override int GetHashCode() {
			return global::haxe.lang.Enum.paramsGetHashCode(94, new object[]{this.id});
		}
		

		/// <summary>
		/// Returns true for the same object or for another InformantReset whose id matches through
		/// Type.enumEq; any other type, or null, gives false.
		/// </summary>
		public override bool Equals(object other) {
			if (object.ReferenceEquals(this, other)) {
				return true;
			}

			ResourceChangeReason_InformantReset a = other as ResourceChangeReason_InformantReset;
			if (a == null) {
				return false;
			}
			
			if (!global::haxe.root.Type.enumEq(this.id, a.id)) {
				return false;
			}

			return true;
		}

		public override string toString() {
			return global::haxe.lang.Enum.paramsToString("InformantReset", new object[]{this.id});
		}
		
	}
}
