/*
 * Turns a loosely typed level record into a read-only object with five optional values: four whole
 * numbers and a nested explode-on-death definition. Each value is copied only when the record has
 * a field of that name. A missing field therefore leaves the property null rather than zero, and
 * callers must tell absence apart from a stated value.
 */
namespace lanvetor.evtedor.defData {
	public class UnitMutatorLevelDef {
		/// <summary>
		/// Every field is optional here, so an empty record yields an object whose five properties
		/// are all null.
		/// </summary>
		public UnitMutatorLevelDef(object value) {
			if (global::haxe.root.Reflect.hasField(value, "damage")) {
				this._damage = ((int)(global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "damage", 501518447, true))));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "explodeOnDeath")) {
				// The nested raw value is passed unchanged to the ExplodeOnDeathDef constructor.
				this._explodeOnDeath = new global::lanvetor.evtedor.defData.ExplodeOnDeathDef(global::haxe.lang.Runtime.getField(value, "explodeOnDeath", 878528436, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "heal")) {
				this._heal = ((int)(global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "heal", 1158359336, true))));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "health")) {
				this._health = ((int)(global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "health", 2097555612, true))));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "hitHeal")) {
				this._hitHeal = ((int)(global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "hitHeal", 1519436059, true))));
			}
			
		}
		
		
		/// <summary>
		/// Null means the record had no damage field; the same holds for the other nullable fields
		/// below.
		/// </summary>
		protected int? _damage;
		
		public int? damage {
			get {
				return this._get_damage();
			}
		}
		
		
		protected int? _get_damage() {
			return this._damage;
		}
		
		
		protected global::lanvetor.evtedor.defData.ExplodeOnDeathDef _explodeOnDeath;
		
		public global::lanvetor.evtedor.defData.ExplodeOnDeathDef explodeOnDeath {
			get {
				return this._get_explodeOnDeath();
			}
		}
		
		
		protected global::lanvetor.evtedor.defData.ExplodeOnDeathDef _get_explodeOnDeath() {
			return this._explodeOnDeath;
		}
		
		
		protected int? _heal;
		
		public int? heal {
			get {
				return this._get_heal();
			}
		}
		
		
		protected int? _get_heal() {
			return this._heal;
		}
		
		
		protected int? _health;
		
		public int? health {
			get {
				return this._get_health();
			}
		}
		
		
		protected int? _get_health() {
			return this._health;
		}
		
		
		protected int? _hitHeal;
		
		public int? hitHeal {
			get {
				return this._get_hitHeal();
			}
		}
		
		
		protected int? _get_hitHeal() {
			return this._hitHeal;
		}
		
	}
	
}
