/*
 * Holds global expertise settings parsed from one object: a coefficient, a slot cap, the
 * skillLevelPoints int array and a string-keyed map of integer costs. Every field is read without
 * a presence check and set once in the constructor.
 */
using System;

namespace lanvetor.evtedor.defData {
	public class ExpertiseSettings {
		protected double _freePointsCoef;
		protected int _maxAbilitySlots;
		protected int[] _skillLevelPoints;
		protected System.Collections.Generic.Dictionary<string, int> _slotRerandomCost;

		public ExpertiseSettings (object value) {
			_freePointsCoef = haxe.lang.Runtime.getField_f(value, "freePointsCoef", 268561820, true);
			// The cast truncates: a stored 3.0 gives 3, and a stored 3.7 also gives 3.
			_maxAbilitySlots = ((int)(haxe.lang.Runtime.getField_f(value, "maxAbilitySlots", 146858863, true)));
			haxe.root.Array items = ((haxe.root.Array)(haxe.lang.Runtime.getField(value, "skillLevelPoints", 1698943158, true)));
			int count = items.length;
			int[] points = new int[count];
			// Filling from the end keeps the source order; an empty source gives a zero-length
			// array, not null.
			while ((count-- > 0)) {
				points[count] = haxe.lang.Runtime.toInt(items.__get(count));
			}
			_skillLevelPoints = points;
			object source = haxe.lang.Runtime.getField(value, "slotRerandomCost", 1909791361, true);
			System.Collections.Generic.Dictionary<string, int> result = new System.Collections.Generic.Dictionary<string, int>();
			int index = 0;
			haxe.root.Array keys = haxe.root.Reflect.fields(source);
			while ((index < keys.length)) {
				string key = haxe.lang.Runtime.toString(keys.__get(index));
				index = (index + 1);
				// Keys are kept as the source's field names, and values are converted with toInt.
				result.Add(key, haxe.lang.Runtime.toInt(haxe.root.Reflect.field(source, key)));
			}
			_slotRerandomCost = result;
		}

		protected double _get_freePointsCoef () {
			return this._freePointsCoef;
		}

		protected int _get_maxAbilitySlots () {
			return this._maxAbilitySlots;
		}

		protected int[] _get_skillLevelPoints () {
			return this._skillLevelPoints;
		}

		protected System.Collections.Generic.Dictionary<string, int> _get_slotRerandomCost () {
			return this._slotRerandomCost;
		}

		/// <summary>
		/// Returns the same dictionary instance on every read, so a caller's changes are seen by
		/// all later readers.
		/// </summary>
		public System.Collections.Generic.Dictionary<string, int> slotRerandomCost {
			get {
				return _get_slotRerandomCost();
			}
		}

		public int[] skillLevelPoints {
			get {
				return _get_skillLevelPoints();
			}
		}

		public int maxAbilitySlots {
			get {
				return _get_maxAbilitySlots();
			}
		}

		public double freePointsCoef {
			get {
				return _get_freePointsCoef();
			}
		}
	}
}
