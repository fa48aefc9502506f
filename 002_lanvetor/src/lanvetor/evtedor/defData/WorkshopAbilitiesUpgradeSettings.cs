/*
 * Gathers workshop abilities upgrade settings from one raw record. These are an optional table of
 * card substitutions from name to name, an optional tab unlock restriction, a chest id, two slot
 * counts and an ordered list of per-level entries. The level entries are built one by one as
 * WorkshopAbilitiesLevelEntry objects, so every element must carry the fields that class reads
 * unconditionally. Optional parts stay null when missing, and the rest are read directly.
 */
using System;

namespace lanvetor.evtedor.defData {
	public class WorkshopAbilitiesUpgradeSettings {
		public WorkshopAbilitiesUpgradeSettings(object value) {
			if (global::haxe.root.Reflect.hasField(value, "abilitiesCardsSubstitutions")) {
				object o = global::haxe.lang.Runtime.getField(value, "abilitiesCardsSubstitutions", 1691435227, true);
				global::System.Collections.Generic.Dictionary<string, string> map = new global::System.Collections.Generic.Dictionary<string, string>();
				int _g = 0;
				global::haxe.root.Array fields = global::haxe.root.Reflect.fields(o);
				while ((_g < fields.length)) {
					string field = global::haxe.lang.Runtime.toString(fields.__get(_g));
					_g = (_g + 1);
					// Unlike the cost tables elsewhere, values here are kept as strings through
					// Runtime.toString.
					map.Add(field, global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(o, field)));
				}
				
				this._abilitiesCardsSubstitutions = map;
			}
			// This check does not depend on the substitutions block; either part may be missing.
			if (global::haxe.root.Reflect.hasField(value, "tabUnlockRestriction")) {
				this._tabUnlockRestriction = new global::lanvetor.evtedor.defData.RestrictionsDef(global::haxe.lang.Runtime.getField(value, "tabUnlockRestriction", 1121356179, true));
			}
			
			this._transformMaterialChestId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "transformMaterialChestId", 1373334281, true));
			// Slot counts arrive as doubles and are truncated to int, so 2.5 becomes 2.
			this._transformSlotsRequired = ((int)(global::haxe.lang.Runtime.getField_f(value, "transformSlotsRequired", 1043601960, true)));
			{
				// The raw value is cast to a haxe Array, so a value of another type makes the cast
				// throw InvalidCastException.
				global::haxe.root.Array _g = ((global::haxe.root.Array)(global::haxe.lang.Runtime.getField(value, "upgradeEntries", 1855630356, true)));
				int nn = _g.length;
				global::lanvetor.evtedor.defData.WorkshopAbilitiesLevelEntry[] n = new global::lanvetor.evtedor.defData.WorkshopAbilitiesLevelEntry[nn];
				// The array is filled from the last index down to zero, so position i in the
				// result matches position i in the raw array; an empty array gives an empty
				// result.
				while ((nn-- > 0)) {
					n[nn] = ((global::lanvetor.evtedor.defData.WorkshopAbilitiesLevelEntry)(new global::lanvetor.evtedor.defData.WorkshopAbilitiesLevelEntry(_g.__get(nn))));
				}
				
				this._upgradeEntries = n;
			}
			
			this._upgradeSlotsRequired = ((int)(global::haxe.lang.Runtime.getField_f(value, "upgradeSlotsRequired", 1565316344, true)));
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, string> _abilitiesCardsSubstitutions;
		
		public global::System.Collections.Generic.Dictionary<string, string> abilitiesCardsSubstitutions {
			get {
				return this._get_abilitiesCardsSubstitutions();
			}
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, string> _get_abilitiesCardsSubstitutions() {
			return this._abilitiesCardsSubstitutions;
		}
		
		
		protected global::lanvetor.evtedor.defData.RestrictionsDef _tabUnlockRestriction;
		
		public global::lanvetor.evtedor.defData.RestrictionsDef tabUnlockRestriction {
			get {
				return this._get_tabUnlockRestriction();
			}
		}
		
		
		protected global::lanvetor.evtedor.defData.RestrictionsDef _get_tabUnlockRestriction() {
			return this._tabUnlockRestriction;
		}
		
		
		protected string _transformMaterialChestId;
		
		public string transformMaterialChestId {
			get {
				return this._get_transformMaterialChestId();
			}
		}
		
		
		protected string _get_transformMaterialChestId() {
			return this._transformMaterialChestId;
		}
		
		
		protected int _transformSlotsRequired;
		
		public int transformSlotsRequired {
			get {
				return this._get_transformSlotsRequired();
			}
		}
		
		
		protected int _get_transformSlotsRequired() {
			return this._transformSlotsRequired;
		}
		
		
		/// <summary>
		/// Element order follows the raw array, so index 0 is the first entry listed in the record.
		/// </summary>
		protected global::lanvetor.evtedor.defData.WorkshopAbilitiesLevelEntry[] _upgradeEntries;
		
		public global::lanvetor.evtedor.defData.WorkshopAbilitiesLevelEntry[] upgradeEntries {
			get {
				return this._get_upgradeEntries();
			}
		}
		
		
		protected global::lanvetor.evtedor.defData.WorkshopAbilitiesLevelEntry[] _get_upgradeEntries() {
			return this._upgradeEntries;
		}
		
		
		protected int _upgradeSlotsRequired;
		
		public int upgradeSlotsRequired {
			get {
				return this._get_upgradeSlotsRequired();
			}
		}
		
		
		protected int _get_upgradeSlotsRequired() {
			return this._upgradeSlotsRequired;
		}
		
	}
	
}
