/*
 * Carries only an optional integer range; when the source has no "range" field the property
 * returns null, so callers need a null check.
 */
using System;

namespace lanvetor.evtedor.defData {
	public class ExplodeOnDeathSkillDef {
		protected Nullable<int> _range;

		public ExplodeOnDeathSkillDef (object value) {
			if (haxe.root.Reflect.hasField(value, "range")) {
				_range = ((Nullable<int>)(haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "range", 1679795645, true))));
			}
		}

		protected Nullable<int> _get_range () {
			return _range;
		}

		public Nullable<int> range {
			get {
				return _get_range();
			}
		}
	}
}
