/*
 * Reads a schedule record with two optional parts, regular and explicit. Each part is wrapped only
 * when the raw record carries it, and both are exposed through read-only properties.
 */
namespace lanvetor.evtedor.defData {
	/// <summary>
	/// When an npc chain event runs: regularly (regular) or once at a set time (explicit).
	/// </summary>
	public class NpcChainEntity_type {
		public NpcChainEntity_type(object value) {
			// The two checks are independent, so a record may carry both parts, one, or neither. A
			// missing part leaves its property null, so callers must test each one before use.
			if (global::haxe.root.Reflect.hasField(value, "regular")) {
				this._regular = new NpcChainEntity_type_regular(global::haxe.lang.Runtime.getField(value, "regular", 42488412, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "explicit")) {
				this._explicit = new ExplicitNpcChainEventDefParams(global::haxe.lang.Runtime.getField(value, "explicit", 1273537268, true));
			}
		}

		public NpcChainEntity_type_regular regular { get { return this._get_regular(); } }

		protected NpcChainEntity_type_regular _regular;

		protected NpcChainEntity_type_regular _get_regular() {
			return this._regular;
		}

		public ExplicitNpcChainEventDefParams @explicit { get { return this._get_explicit(); } }

		protected ExplicitNpcChainEventDefParams _explicit;

		protected ExplicitNpcChainEventDefParams _get_explicit() {
			return this._explicit;
		}
	}
}
