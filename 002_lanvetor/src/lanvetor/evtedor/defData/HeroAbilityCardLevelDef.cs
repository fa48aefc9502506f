/*
 * Holds one card level's effect strings, copied from the effects array into a string array in
 * source order.
 */
using System;

namespace lanvetor.evtedor.defData {
	public class HeroAbilityCardLevelDef {
		protected string[] _effects;
				
		public HeroAbilityCardLevelDef(object value) {
			haxe.root.Array effects = (haxe.root.Array)haxe.lang.Runtime.getField(value, "effects", 776725698, true);
			int effects_ec = effects.length;
			var effects_el = new string[effects_ec];
			while (effects_ec-- > 0) effects_el[effects_ec] = haxe.lang.Runtime.toString(effects.__get(effects_ec));
			_effects = effects_el;
		}
		
		/// <summary>
		/// Returns the stored array itself, so a caller's edits are shared with every other reader.
		/// </summary>
		public string[] effects {
			get {
				return _get_effects();
			}
		}
		
		
		protected string[] _get_effects() {
			return _effects;
		}
	}
}
