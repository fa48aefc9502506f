/*
 * Reads a bonusHeroes table as a jagged array of strings, together with a double percentage,
 * consumablesBonusHeroPercent.
 */
namespace lanvetor.evtedor.defData {
	public class TemporaryBuffCellSettingsDef {
		public TemporaryBuffCellSettingsDef( object value ) {
			{
				haxe.root.Array @__temp_unsafeCast7 = ((haxe.root.Array) (haxe.lang.Runtime.getField(value, "bonusHeroes", 1748377319, true)) );
				int _g = @__temp_unsafeCast7.length;
				// This is the outer array of rows. Rows may differ in length, because each one
				// gets its own array sized from its source row.
				string[][] @__temp_unsafeCast8 = ((string[][]) (new string[_g][]) );
				while (_g-- > 0) {
					// Each outer element must itself be a haxe.root.Array, or this cast throws
					// InvalidCastException.
					haxe.root.Array @__temp_row = ((haxe.root.Array) (@__temp_unsafeCast7.__get(_g)) );
					int _g1 = @__temp_row.length;
					string[] @__temp_heroes = new string[_g1];
					while (_g1-- > 0) {
						// Elements are converted with Runtime.toString, so [["a","b"],["c"]] gives
						// two rows of lengths 2 and 1, in the same order as the input.
						@__temp_heroes[_g1] = haxe.lang.Runtime.toString(@__temp_row.__get(_g1));
					}
					
					@__temp_unsafeCast8[_g] = @__temp_heroes;
				}
				
				this._bonusHeroes = @__temp_unsafeCast8;
			}
			
			// Stored as a double without truncation.
			this._consumablesBonusHeroPercent = haxe.lang.Runtime.getField_f(value, "consumablesBonusHeroPercent", 602971164, true);
		}
		
		
		public double consumablesBonusHeroPercent { get {
			return this._get_consumablesBonusHeroPercent();
		} }
		
		
		public string[][] bonusHeroes { get {
			return this._get_bonusHeroes();
		} }
		
		
		protected string[][] _get_bonusHeroes( ) {
			return this._bonusHeroes;
		}
		
		
		protected double _get_consumablesBonusHeroPercent( ) {
			return this._consumablesBonusHeroPercent;
		}
		
		
		protected string[][] _bonusHeroes;
		
		protected double _consumablesBonusHeroPercent;
		
	}
}
