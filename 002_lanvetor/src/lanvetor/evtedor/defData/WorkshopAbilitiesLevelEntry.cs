/*
 * Describes one level step of the workshop abilities upgrade: two required cost tables, one for
 * transforming and one for upgrading, and an optional restriction on the upgrade. Each cost table
 * maps a name to a whole number and is built by reading every field of its raw object in turn.
 */
using System;

namespace lanvetor.evtedor.defData {
	public class WorkshopAbilitiesLevelEntry {
		public WorkshopAbilitiesLevelEntry(object value) {
			{
				// Read without an existence check, unlike upgradeRestriction below.
				object o = global::haxe.lang.Runtime.getField(value, "transformCost", 1863466457, true);
				global::System.Collections.Generic.Dictionary<string, int> map = new global::System.Collections.Generic.Dictionary<string, int>();
				int _g = 0;
				global::haxe.root.Array fields = global::haxe.root.Reflect.fields(o);
				while ((_g < fields.length)) {
					string field = global::haxe.lang.Runtime.toString(fields.__get(_g));
					_g = (_g + 1);
					// Values go through Runtime.toInt; a name repeated in the field list would
					// make Add throw.
					map.Add(field, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(o, field)));
				}
				
				this._transformCost = map;
			}
			
			{
				// Same conversion as the transform table, with separate locals so the two blocks
				// share no state.
				object o1 = global::haxe.lang.Runtime.getField(value, "upgradeCost", 1866210569, true);
				global::System.Collections.Generic.Dictionary<string, int> map1 = new global::System.Collections.Generic.Dictionary<string, int>();
				int _g1 = 0;
				global::haxe.root.Array fields1 = global::haxe.root.Reflect.fields(o1);
				while ((_g1 < fields1.length)) {
					string field1 = global::haxe.lang.Runtime.toString(fields1.__get(_g1));
					_g1 = (_g1 + 1);
					map1.Add(field1, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(o1, field1)));
				}
				
				this._upgradeCost = map1;
			}
			
			// When absent, upgradeRestriction stays null.
			if (global::haxe.root.Reflect.hasField(value, "upgradeRestriction")) {
				this._upgradeRestriction = new global::lanvetor.evtedor.defData.RestrictionsDef(global::haxe.lang.Runtime.getField(value, "upgradeRestriction", 1103569104, true));
			}
			
		}
		
		
		/// <summary>
		/// Both dictionaries are handed out directly by their properties, so a caller that changes
		/// one changes this entry.
		/// </summary>
		protected global::System.Collections.Generic.Dictionary<string, int> _transformCost;
		
		public global::System.Collections.Generic.Dictionary<string, int> transformCost {
			get {
				return this._get_transformCost();
			}
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, int> _get_transformCost() {
			return this._transformCost;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, int> _upgradeCost;
		
		public global::System.Collections.Generic.Dictionary<string, int> upgradeCost {
			get {
				return this._get_upgradeCost();
			}
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, int> _get_upgradeCost() {
			return this._upgradeCost;
		}
		
		
		protected global::lanvetor.evtedor.defData.RestrictionsDef _upgradeRestriction;
		
		public global::lanvetor.evtedor.defData.RestrictionsDef upgradeRestriction {
			get {
				return this._get_upgradeRestriction();
			}
		}
		
		
		protected global::lanvetor.evtedor.defData.RestrictionsDef _get_upgradeRestriction() {
			return this._upgradeRestriction;
		}
		
	}
	
}
