/*
 * Parses one expertise level. The requiredPoints field is always read, while
 * additionalAbilitySlots, damageBonus and healthBonus are read only when present and remain null
 * otherwise. This lets callers tell "not set" apart from zero. The values do not change after
 * construction.
 */
using System;

namespace lanvetor.evtedor.defData {
	public class ExpertiseLevelDef {
		protected Nullable<int> _additionalAbilitySlots;
		protected Nullable<double> _damageBonus;
		protected Nullable<double> _healthBonus;
		/// <summary>
		/// A plain int, read without a presence check, unlike the three optional bonuses.
		/// </summary>
		protected int _requiredPoints;

		public ExpertiseLevelDef (object value) {
			if (haxe.root.Reflect.hasField(value, "additionalAbilitySlots")) {
				// The value is converted with the runtime's toInt and wrapped, so a present field
				// gives a non-null value.
				_additionalAbilitySlots = ((Nullable<int>)(haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "additionalAbilitySlots", 472754738, true))));
			}
			if (haxe.root.Reflect.hasField(value, "damageBonus")) {
				_damageBonus = ((Nullable<double>)(haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "damageBonus", 391336880, true))));
			}
			if (haxe.root.Reflect.hasField(value, "healthBonus")) {
				_healthBonus = ((Nullable<double>)(haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "healthBonus", 2105145443, true))));
			}
			// The double from getField_f is cast to int, which drops any fraction: 10.5 becomes
			// 10.
			_requiredPoints = ((int)(haxe.lang.Runtime.getField_f(value, "requiredPoints", 1784604898, true)));
		}

		protected Nullable<int> _get_additionalAbilitySlots () {
			return _additionalAbilitySlots;
		}

		protected Nullable<double> _get_damageBonus () {
			return _damageBonus;
		}

		protected Nullable<double> _get_healthBonus () {
			return _healthBonus;
		}

		protected int _get_requiredPoints () {
			return _requiredPoints;
		}

		public int requiredPoints {
			get {
				return _get_requiredPoints();
			}
		}

		public Nullable<double> healthBonus {
			get {
				return _get_healthBonus();
			}
		}

		public Nullable<double> damageBonus {
			get {
				return _get_damageBonus();
			}
		}

		public Nullable<int> additionalAbilitySlots {
			get {
				return _get_additionalAbilitySlots();
			}
		}
	}
}
