/*
 * Turns an optional raw array of hero restrictions into a typed array, element by element and in
 * source order.
 */
namespace lanvetor.evtedor.defData {
	/// <summary>
	/// Restrictions on the heroes that may fight in an npc chain battle.
	/// </summary>
	public class NpcChainRestrictionRecord {
		public NpcChainRestrictionRecord(object value) {
			// When the field is absent the array stays null rather than empty, so callers must
			// tell "no list" apart from an empty list.
			if (global::haxe.root.Reflect.hasField(value, "heroRestrictions")) {
				global::haxe.root.Array<object> heroRestrictionsSrc = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(value, "heroRestrictions", 750104065, true)) );
				// Sized from the source length, so an empty source gives a zero-length array.
				this._heroRestrictions = new HeroRestrictionDef[heroRestrictionsSrc.length];
				for (int i = 0; i < heroRestrictionsSrc.length; i++) this._heroRestrictions[i] = new HeroRestrictionDef(heroRestrictionsSrc[i]);
			}
		}

		public HeroRestrictionDef[] heroRestrictions { get { return this._get_heroRestrictions(); } }

		protected HeroRestrictionDef[] _heroRestrictions;

		protected HeroRestrictionDef[] _get_heroRestrictions() {
			return this._heroRestrictions;
		}
	}
}
