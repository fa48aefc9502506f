/*
 * Describes one level of a unit from a dynamic object. buyCost becomes a string-to-int dictionary,
 * and damage, health and trainDuration are required numbers. heal and hitHeal are optional
 * integers, and explodeOnDeath and upgrade are optional nested definitions built on the spot.
 * UnitDef creates one of these for every entry of its levels array.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData {
	public class UnitLevelDef {
		protected Dictionary<string, int> _buyCost;
		protected int _damage;
		protected ExplodeOnDeathDef _explodeOnDeath;
		protected global::System.Nullable<int> _heal;
		protected int _health;
		protected global::System.Nullable<int> _hitHeal;
		protected double _trainDuration;
		protected UpgradeDef _upgrade;
		public UnitLevelDef(object value) {
			object costObject = haxe.lang.Runtime.getField(value, "buyCost", 185780403, true);
			// Keys are the field names of the buyCost object and values go through toInt. A cost
			// object with two entries gives a two-entry dictionary, and an empty object gives an
			// empty dictionary, not null.
			Dictionary<string, int> costMap = new Dictionary<string, int>();
			int index = 0;
			global::haxe.root.Array keys = haxe.root.Reflect.fields(costObject);
			while (index < keys.length) {
				string key = global::haxe.lang.Runtime.toString(keys.__get(index));
				++index;
				// The key is used as-is with no parsing, unlike the integer keys in TutorAction.
				costMap.Add(((string)(key)), global::haxe.lang.Runtime.toInt(haxe.root.Reflect.field(costObject, key)));
			}
			this._buyCost = costMap;
			// damage and health are cast from doubles and truncated, while trainDuration below
			// keeps its fraction, so 12.5 stays 12.5.
			this._damage = ((int)(haxe.lang.Runtime.getField_f(value, "damage", 501518447, true)) );
			// explodeOnDeath and upgrade stay null when absent; present values are wrapped in
			// their definition types here.
			if (haxe.root.Reflect.hasField(value, "explodeOnDeath")) {
				this._explodeOnDeath = new global::lanvetor.evtedor.defData.ExplodeOnDeathDef(haxe.lang.Runtime.getField(value, "explodeOnDeath", 878528436, true));
			}
			
			if (haxe.root.Reflect.hasField(value, "heal")) {
				this._heal = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "heal", 1158359336, true))) );
			}
			
			this._health = ((int)(haxe.lang.Runtime.getField_f(value, "health", 2097555612, true)) );
			if (haxe.root.Reflect.hasField(value, "hitHeal")) {
				this._hitHeal = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "hitHeal", 1519436059, true))) );
			}
			
			this._trainDuration = haxe.lang.Runtime.getField_f(value, "trainDuration", 658794300, true);
			if (haxe.root.Reflect.hasField(value, "upgrade")) {
				this._upgrade = new global::lanvetor.evtedor.defData.UpgradeDef(haxe.lang.Runtime.getField(value, "upgrade", 1664201884, true));
			}
			
		}
		
		
		public UpgradeDef upgrade {
			get {
				return this._get_upgrade();
			}
		}
		
		
		public double trainDuration {
			get {
				return this._get_trainDuration();
			}
		}
		
		
		public global::System.Nullable<int> hitHeal {
			get {
				return this._get_hitHeal();
			}
		}
		
		
		public int health {
			get {
				return this._get_health();
			}
		}
		
		
		public global::System.Nullable<int> heal {
			get {
				return this._get_heal();
			}
		}
		
		
		public ExplodeOnDeathDef explodeOnDeath {
			get {
				return this._get_explodeOnDeath();
			}
		}
		
		
		public int damage {
			get {
				return this._get_damage();
			}
		}
		
		
		/// <summary>
		/// Returns the dictionary itself, so a caller that adds or removes a cost changes this
		/// level for every reader.
		/// </summary>
		public Dictionary<string, int> buyCost {
			get {
				return this._get_buyCost();
			}
		}
		
		
		protected Dictionary<string, int> _get_buyCost() {
			return this._buyCost;
		}
		
		
		protected int _get_damage() {
			return this._damage;
		}
		
		
		protected ExplodeOnDeathDef _get_explodeOnDeath() {
			return this._explodeOnDeath;
		}
		
		
		protected global::System.Nullable<int> _get_heal() {
			return this._heal;
		}
		
		
		protected int _get_health() {
			return this._health;
		}
		
		
		protected global::System.Nullable<int> _get_hitHeal() {
			return this._hitHeal;
		}
		
		
		protected double _get_trainDuration() {
			return this._trainDuration;
		}
		
		
		protected UpgradeDef _get_upgrade() {
			return this._upgrade;
		}
		
		
	}
}
