/*
 * Extends UpgradeSaleCategoryDef with a list of blueprint names read from the same dynamic object.
 */
using System;
using lanvetor.evtedor.defData;
namespace lanvetor.evtedor.defData {
	public class CraftUpgradeSaleCategoryDef : UpgradeSaleCategoryDef {
		protected string[] _blueprints;
		
		protected string[] _get_blueprints() {
			return this._blueprints;
		}
		
		public string[] blueprints {
			get { return _get_blueprints(); }
		}
		
		/// <summary>
		/// The base constructor runs first with the same source object. After that, blueprints is
		/// read and converted element by element into a string array of the same length and order
		/// as the source array.
		/// </summary>
		public CraftUpgradeSaleCategoryDef(object value) : base(value) {
			{
				var value1 = (global::haxe.root.Array)global::haxe.lang.Runtime.getField(value, "blueprints", 1472332224, true);
				var result = new string[value1.length];
				for (var i = 0; i < value1.length; ++i) {
					result[i] = global::haxe.lang.Runtime.toString(value1.__get(i));
				}
				this._blueprints = result;
			}
		}
	}
}
