/*
 * Holds one level's combat stats for a unit def and converts them to battle units in init.
 * UnitDef.init calls it for each non-null entry of its levels map. init multiplies health, damage,
 * heal and deathExplosionDamage by 100 and scales deathExplosionRange by 8/100. It leaves hitHeal
 * and the friendly-fire flag as loaded, and the reflection overrides let the Haxe runtime read,
 * write and invoke these members by hash.
 */
namespace evtedor.battle {
	public class UnitLevelDef : global::haxe.lang.HxObject {
		/// <summary>
		/// Skips the defaults, so health starts at 0 rather than -1.
		/// </summary>
		public UnitLevelDef(haxe.lang.EmptyObject empty) {
		}
		
		
		public UnitLevelDef() {
			global::evtedor.battle.UnitLevelDef.__hx_ctor_evtedor_battle_UnitLevelDef(this);
		}
		
		
		/// <summary>
		/// health starts at -1, while every other numeric field starts at 0.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_UnitLevelDef(global::evtedor.battle.UnitLevelDef __hx_this) {
			__hx_this.deathExplosionFriendyFire = false;
			__hx_this.deathExplosionDamage = 0;
			__hx_this.deathExplosionRange = 0;
			__hx_this.hitHeal = 0;
			__hx_this.heal = 0;
			__hx_this.damage = 0;
			__hx_this.health = -1;
		}
		
		
		public int health;
		
		public int damage;
		
		public int heal;
		
		public int hitHeal;
		
		public int deathExplosionRange;
		
		public int deathExplosionDamage;
		
		public bool deathExplosionFriendyFire;
		
		/// <summary>
		/// Not idempotent, because each call multiplies again, so it must run exactly once per
		/// level. For example, health 12, damage 3 and deathExplosionRange 250 become 1200, 300 and
		/// 20, and the default health of -1 becomes -100.
		/// </summary>
		public virtual void init() {
			// Raw values above 21474836 overflow when multiplied by 100 under C#'s default
			// unchecked arithmetic.
			this.health = ( this.health * 100 );
			this.damage = ( this.damage * 100 );
			this.heal = ( this.heal * 100 );
			// Truncating division, so ranges below 13 become 0.
			this.deathExplosionRange = ( ( this.deathExplosionRange * 8 ) / 100 );
			this.deathExplosionDamage = ( this.deathExplosionDamage * 100 );
		}
		
		
		/// <summary>
		/// Numeric write: casts the double to int, truncating, and returns the double unchanged.
		/// The bool field is reachable only through __hx_setField.
		/// </summary>
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			switch (hash) {
				case 635889936:
				{
					this.deathExplosionDamage = ((int) (value) );
					return value;
				}
				
				
				case 4783164:
				{
					this.deathExplosionRange = ((int) (value) );
					return value;
				}
				
				
				case 1519436059:
				{
					this.hitHeal = ((int) (value) );
					return value;
				}
				
				
				case 1158359336:
				{
					this.heal = ((int) (value) );
					return value;
				}
				
				
				case 501518447:
				{
					this.damage = ((int) (value) );
					return value;
				}
				
				
				case 2097555612:
				{
					this.health = ((int) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 1000423792:
				{
					this.deathExplosionFriendyFire = global::haxe.lang.Runtime.toBool(value);
					return value;
				}
				
				
				case 635889936:
				{
					this.deathExplosionDamage = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 4783164:
				{
					this.deathExplosionRange = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 1519436059:
				{
					this.hitHeal = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 1158359336:
				{
					this.heal = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 501518447:
				{
					this.damage = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 2097555612:
				{
					this.health = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// init comes back as a new bound Closure, fields come back boxed, and other hashes go to
		/// the base lookup.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 1169898256:
				{
					return new global::haxe.lang.Closure(this, "init", 1169898256);
				}
				
				
				case 1000423792:
				{
					return this.deathExplosionFriendyFire;
				}
				
				
				case 635889936:
				{
					return this.deathExplosionDamage;
				}
				
				
				case 4783164:
				{
					return this.deathExplosionRange;
				}
				
				
				case 1519436059:
				{
					return this.hitHeal;
				}
				
				
				case 1158359336:
				{
					return this.heal;
				}
				
				
				case 501518447:
				{
					return this.damage;
				}
				
				
				case 2097555612:
				{
					return this.health;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			switch (hash) {
				case 635889936:
				{
					return ((double) (this.deathExplosionDamage) );
				}
				
				
				case 4783164:
				{
					return ((double) (this.deathExplosionRange) );
				}
				
				
				case 1519436059:
				{
					return ((double) (this.hitHeal) );
				}
				
				
				case 1158359336:
				{
					return ((double) (this.heal) );
				}
				
				
				case 501518447:
				{
					return ((double) (this.damage) );
				}
				
				
				case 2097555612:
				{
					return ((double) (this.health) );
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Runs init directly and returns null, since init has no result; unknown hashes defer to
		/// the base.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 1169898256:
				{
					this.init();
					break;
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return null;
		}
		
		
		/// <summary>
		/// Own names first, then the base appends its own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("deathExplosionFriendyFire");
			baseArr.push("deathExplosionDamage");
			baseArr.push("deathExplosionRange");
			baseArr.push("hitHeal");
			baseArr.push("heal");
			baseArr.push("damage");
			baseArr.push("health");
			base.__hx_getFields(baseArr);
		}
		
	}
	
}
