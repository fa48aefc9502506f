/*
 * A TowerDef that adds two integer settings, dotPercent and spread, read after the base
 * constructor has run. Its levels are built as TimeTowerLevelDef objects.
 */
using System;

namespace lanvetor.evtedor.defData {
	public class FlameGunDef : TowerDef {
		protected int _dotPercent;
		protected int _spread;

		public FlameGunDef (object value)
			: base(value) {
			_dotPercent = ((int)(haxe.lang.Runtime.getField_f(value, "dotPercent", 1154147132, true)));
			// Both values are truncated from doubles; for example, 12.8 becomes 12.
			_spread = ((int)(haxe.lang.Runtime.getField_f(value, "spread", 1133691507, true)));
		}

		protected int _get_dotPercent () {
			return this._dotPercent;
		}

		/// <summary>
		/// Reads only its argument, not this class's fields, so the result does not depend on
		/// whether the constructor has finished.
		/// </summary>
		protected override MapItemLevelDef[] _init_levels (object value) {
			haxe.root.Array items = ((haxe.root.Array)(value));
			int count = items.length;
			TimeTowerLevelDef[] result = new TimeTowerLevelDef[count];
			while ((count-- > 0)) {
				result[count] = new TimeTowerLevelDef(items.__get(count));
			}
			return result;
		}

		protected int _get_spread () {
			return this._spread;
		}

		public int spread {
			get {
				return _get_spread();
			}
		}

		public int dotPercent {
			get {
				return _get_dotPercent();
			}
		}
	}
}
