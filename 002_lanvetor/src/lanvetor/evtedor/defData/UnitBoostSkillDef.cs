/*
 * Extends MultiplierSkillDef with four more values read from the same dynamic object. The base
 * constructor runs first on that object. Then global and hero are read as optional flags, stat as
 * a required string and unitId as an optional string.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.defData {
	public class UnitBoostSkillDef : MultiplierSkillDef {
		/// <summary>
		/// Nullable flags separate a missing key, which gives null, from an explicit false.
		/// </summary>
		protected global::System.Nullable<bool> _global;
		protected global::System.Nullable<bool> _hero;
		protected string _stat;
		protected string _unitId;
		public UnitBoostSkillDef(object value) : base(value) {
			if (haxe.root.Reflect.hasField(value, "global")) {
				this._global = ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "global", 665989475, true))) );
			}
			
			if (haxe.root.Reflect.hasField(value, "hero")) {
				this._hero = ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "hero", 1158363130, true))) );
			}
			
			// stat is read without a hasField check, unlike the other three fields.
			this._stat = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "stat", 1281090516, true));
			if (haxe.root.Reflect.hasField(value, "unitId")) {
				this._unitId = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "unitId", 1670689663, true));
			}
			
		}
		
		
		public string unitId {
			get {
				return this._get_unitId();
			}
		}
		
		
		public string stat {
			get {
				return this._get_stat();
			}
		}
		
		
		public global::System.Nullable<bool> hero {
			get {
				return this._get_hero();
			}
		}
		
		
		/// <summary>
		/// The @ prefix makes global usable as a plain member name here.
		/// </summary>
		public global::System.Nullable<bool> @global {
			get {
				return this._get_global();
			}
		}
		
		
		protected global::System.Nullable<bool> _get_global() {
			return this._global;
		}
		
		
		protected global::System.Nullable<bool> _get_hero() {
			return this._hero;
		}
		
		
		protected string _get_stat() {
			return this._stat;
		}
		
		
		protected string _get_unitId() {
			return this._unitId;
		}
		
		
	}
}
