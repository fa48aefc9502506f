/*
 * Holds the static definition of one unit type and turns it into live battle units. After the
 * fields are filled from data, init converts raw stats into battle units. Distances and speeds are
 * multiplied by 8/100, squared ranges are precomputed, priority is normalised, and a damage-source
 * id is drawn from Defs. init then binds ctor to the factory registered under the def's battleType
 * in the static ctorMap. createInstance calls that factory, which reads a seven-entry argument
 * array and constructs the unit, while the serialize and __hx_ overrides expose the same fields to
 * the Haxe runtime.
 */
namespace evtedor.battle {
	/// <summary>
	/// Adds unit-specific stats to EntityDef; the raw values loaded into the fields only become
	/// battle units once init has run.
	/// </summary>
	public class UnitDef : global::evtedor.battle.EntityDef {
		/// <summary>
		/// Builds an instance without running the default-setting helper, so every field keeps its
		/// CLR default (zero, false or null). This includes priority and the two target periods,
		/// which the other constructor sets to non-zero values.
		/// </summary>
		public UnitDef(haxe.lang.EmptyObject empty) : base(haxe.lang.EmptyObject.EMPTY) {
		}
		
		
		/// <summary>
		/// Passes EMPTY to the base so it does no setup of its own, then runs the helper below,
		/// which sets this class's defaults and afterwards the base's.
		/// </summary>
		public UnitDef() : base(haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.battle.UnitDef.__hx_ctor_evtedor_battle_UnitDef(this);
		}
		
		
		/// <summary>
		/// Sets each numeric and collection field before delegating to EntityDef's helper. Only
		/// priority (100), targetUpdatePeriod (2000) and targetSearchPeriod (500) start non-zero.
		/// prefab, replayIconId and ctor are not touched, so they stay null.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_UnitDef(global::evtedor.battle.UnitDef __hx_this) {
			__hx_this.damageSource = 0;
			__hx_this.priority = 100;
			__hx_this.friendlyFire = false;
			__hx_this.isHero = false;
			__hx_this.levels = default(global::haxe.ds.IntMap);
			__hx_this.abilityEffects = default(global::haxe.root.Array);
			__hx_this.healRangeSq = 0;
			__hx_this.damageAngle = 0;
			__hx_this.damageDist = 0;
			__hx_this.damageRangeSq = 0;
			__hx_this.damageRange = 0;
			__hx_this.spread = 0;
			__hx_this.burstReload = 0;
			__hx_this.burstLength = 0;
			__hx_this.projectileSpeed = 0;
			__hx_this.period = 0;
			__hx_this.shotDelay = 0;
			__hx_this.targetUpdatePeriod = 2000;
			__hx_this.targetSearchPeriod = 500;
			__hx_this.rangeMaxSq = 0;
			__hx_this.rangeMinSq = 0;
			__hx_this.rangeMax = 0;
			__hx_this.rangeMin = 0;
			__hx_this.aggroRangeSq = 0;
			__hx_this.aggroRange = 0;
			__hx_this.squadSpeed = 0;
			__hx_this.speed = 0;
			__hx_this.cellSize = 0;
			__hx_this.deployCost = 0;
			// Base initialisation runs last, after this class's own fields are in place.
			global::evtedor.battle.EntityDef.__hx_ctor_evtedor_battle_EntityDef(((global::evtedor.battle.EntityDef) (__hx_this) ));
		}
		
		
		/// <summary>
		/// Maps a battleType string to the Function that builds the matching unit. init looks up
		/// ctor here, so the key set decides which battle types can be instantiated.
		/// </summary>
		public static global::haxe.ds.StringMap ctorMap;
		
		/// <summary>
		/// Runs once, before the type is first used, and registers seven keys. Each entry reuses
		/// the factory cached in that factory class's static __hx_current, creating it on first
		/// use, so every def with the same battleType shares one Function instance.
		/// </summary>
		static UnitDef() {
			global::evtedor.battle.UnitDef.ctorMap = new global::haxe.ds.StringMap();
			// The Unit key builds the plain Unit type; the later keys build the specialised unit
			// classes.
			global::evtedor.battle.UnitDef.ctorMap.@set("Unit", global::evtedor.battle.UnitDef_Anon_308__Fun.__hx_current = ( (global::evtedor.battle.UnitDef_Anon_308__Fun.__hx_current != null)?global::evtedor.battle.UnitDef_Anon_308__Fun.__hx_current:( global::evtedor.battle.UnitDef_Anon_308__Fun.__hx_current = ((global::evtedor.battle.UnitDef_Anon_308__Fun) (new global::evtedor.battle.UnitDef_Anon_308__Fun())) )) );
			global::evtedor.battle.UnitDef.ctorMap.@set("Tank", global::evtedor.battle.UnitDef_Anon_309__Fun.__hx_current = ( (global::evtedor.battle.UnitDef_Anon_309__Fun.__hx_current != null)?global::evtedor.battle.UnitDef_Anon_309__Fun.__hx_current:( global::evtedor.battle.UnitDef_Anon_309__Fun.__hx_current = ((global::evtedor.battle.UnitDef_Anon_309__Fun) (new global::evtedor.battle.UnitDef_Anon_309__Fun())) )) );
			global::evtedor.battle.UnitDef.ctorMap.@set("FlameThrower", global::evtedor.battle.UnitDef_Anon_310__Fun.__hx_current = ( (global::evtedor.battle.UnitDef_Anon_310__Fun.__hx_current != null)?global::evtedor.battle.UnitDef_Anon_310__Fun.__hx_current:( global::evtedor.battle.UnitDef_Anon_310__Fun.__hx_current = ((global::evtedor.battle.UnitDef_Anon_310__Fun) (new global::evtedor.battle.UnitDef_Anon_310__Fun())) )) );
			global::evtedor.battle.UnitDef.ctorMap.@set("FireBuggy", global::evtedor.battle.UnitDef_Anon_311__Fun.__hx_current = ( (global::evtedor.battle.UnitDef_Anon_311__Fun.__hx_current != null)?global::evtedor.battle.UnitDef_Anon_311__Fun.__hx_current:( global::evtedor.battle.UnitDef_Anon_311__Fun.__hx_current = ((global::evtedor.battle.UnitDef_Anon_311__Fun) (new global::evtedor.battle.UnitDef_Anon_311__Fun())) )) );
			global::evtedor.battle.UnitDef.ctorMap.@set("MachineGunner", global::evtedor.battle.UnitDef_Anon_312__Fun.__hx_current = ( (global::evtedor.battle.UnitDef_Anon_312__Fun.__hx_current != null)?global::evtedor.battle.UnitDef_Anon_312__Fun.__hx_current:( global::evtedor.battle.UnitDef_Anon_312__Fun.__hx_current = ((global::evtedor.battle.UnitDef_Anon_312__Fun) (new global::evtedor.battle.UnitDef_Anon_312__Fun())) )) );
			global::evtedor.battle.UnitDef.ctorMap.@set("Medic", global::evtedor.battle.UnitDef_Anon_313__Fun.__hx_current = ( (global::evtedor.battle.UnitDef_Anon_313__Fun.__hx_current != null)?global::evtedor.battle.UnitDef_Anon_313__Fun.__hx_current:( global::evtedor.battle.UnitDef_Anon_313__Fun.__hx_current = ((global::evtedor.battle.UnitDef_Anon_313__Fun) (new global::evtedor.battle.UnitDef_Anon_313__Fun())) )) );
			global::evtedor.battle.UnitDef.ctorMap.@set("Shotgunner", global::evtedor.battle.UnitDef_Anon_314__Fun.__hx_current = ( (global::evtedor.battle.UnitDef_Anon_314__Fun.__hx_current != null)?global::evtedor.battle.UnitDef_Anon_314__Fun.__hx_current:( global::evtedor.battle.UnitDef_Anon_314__Fun.__hx_current = ((global::evtedor.battle.UnitDef_Anon_314__Fun) (new global::evtedor.battle.UnitDef_Anon_314__Fun())) )) );
		}
		
		
		public string prefab;
		
		public string replayIconId;
		
		/// <summary>
		/// Not scaled by init; it is kept as loaded.
		/// </summary>
		public int deployCost;
		
		public int cellSize;
		
		/// <summary>
		/// Raw value until init replaces it with speed*8/100, truncated; for example, 150 becomes
		/// 12.
		/// </summary>
		public int speed;
		
		/// <summary>
		/// Unlike speed, init leaves this value unscaled.
		/// </summary>
		public int squadSpeed;
		
		/// <summary>
		/// A value of 0 is treated by init as unset and replaced by twice the raw rangeMin before
		/// scaling.
		/// </summary>
		public int aggroRange;
		
		/// <summary>
		/// Square of the scaled aggroRange, set only in init, so changing aggroRange later leaves
		/// it stale.
		/// </summary>
		public int aggroRangeSq;
		
		/// <summary>
		/// Scaled by init only after aggroRange and rangeMax have used its raw value.
		/// </summary>
		public int rangeMin;
		
		/// <summary>
		/// If it is not greater than rangeMin, init replaces it with rangeMin + 200 before scaling.
		/// </summary>
		public int rangeMax;
		
		/// <summary>
		/// Square of the scaled rangeMin, written only by init.
		/// </summary>
		public int rangeMinSq;
		
		/// <summary>
		/// Square of the scaled rangeMax, written only by init.
		/// </summary>
		public int rangeMaxSq;
		
		/// <summary>
		/// This and targetUpdatePeriod default to 500 and 2000, and init does not scale either of
		/// them.
		/// </summary>
		public int targetSearchPeriod;
		
		public int targetUpdatePeriod;
		
		public int shotDelay;
		
		/// <summary>
		/// Not scaled; init copies it into burstReload when burstReload is zero or negative.
		/// </summary>
		public int period;
		
		/// <summary>
		/// Scaled by 8/100 in init, like the distances.
		/// </summary>
		public int projectileSpeed;
		
		/// <summary>
		/// init raises any value of zero or less to 1.
		/// </summary>
		public int burstLength;
		
		public int burstReload;
		
		/// <summary>
		/// Scaled by 8/100 in init.
		/// </summary>
		public int spread;
		
		/// <summary>
		/// Scaled by 8/100 in init, and its square is stored in damageRangeSq.
		/// </summary>
		public int damageRange;
		
		/// <summary>
		/// Square of the scaled damageRange, refreshed only by init.
		/// </summary>
		public int damageRangeSq;
		
		/// <summary>
		/// Scaled by 8/100 in init.
		/// </summary>
		public int damageDist;
		
		/// <summary>
		/// Left unscaled by init.
		/// </summary>
		public int damageAngle;
		
		/// <summary>
		/// Not derived by init; it holds whatever was loaded, set dynamically or unserialized.
		/// </summary>
		public int healRangeSq;
		
		/// <summary>
		/// Untyped Haxe Array; within this class it is only moved through serialization and
		/// reflection.
		/// </summary>
		public global::haxe.root.Array abilityEffects;
		
		/// <summary>
		/// Int-keyed map whose values init casts to UnitLevelDef and initialises. The map itself
		/// and any entry may be null.
		/// </summary>
		public global::haxe.ds.IntMap levels;
		
		public bool isHero;
		
		public bool friendlyFire;
		
		/// <summary>
		/// After init, the raw value expressed as a share of defs.maxPriority out of 100, capped at
		/// 100.
		/// </summary>
		public int priority;
		
		/// <summary>
		/// Id taken from the shared defs.nextDamageSourceId counter during init.
		/// </summary>
		public int damageSource;
		
		/// <summary>
		/// Factory bound by init from ctorMap; it is not part of the serialized data.
		/// </summary>
		public global::haxe.lang.Function ctor;
		
		/// <summary>
		/// Builds a live unit by invoking ctor. The parameters arrive as (id, stats, x, y, squad,
		/// savedHealth) but are packed as {def, x, y, squad, id, stats, savedHealth}. Every factory
		/// reads that packed order by index, so the two orders must change together. init must have
		/// bound ctor first.
		/// </summary>
		public global::evtedor.battle.entities.Unit createInstance(int id, global::evtedor.battle.UnitStats stats, int x, int y, global::evtedor.battle.Squad squad, int savedHealth) {
			return ((global::evtedor.battle.entities.Unit) (this.ctor.__hx_invokeDynamic(new object[]{this, x, y, squad, id, stats, savedHealth})) );
		}
		
		
		/// <summary>
		/// Converts raw data values into battle units and must run once per def. A second call
		/// would scale the distances and speeds again, rescale priority and draw another
		/// damageSource id.
		/// </summary>
		public override void init(string name, global::evtedor.battle.Defs defs) {
			// The base runs first; battleType, used for the ctor lookup at the end, is an
			// inherited member.
			base.init(name, defs);
			this.speed = ( ( this.speed * 8 ) / 100 );
			// The default aggro range uses the raw rangeMin, so it must come before rangeMin is
			// scaled. For example, rangeMin 300 gives aggroRange 600, then 600*8/100 = 48 and
			// aggroRangeSq = 2304.
			if (( this.aggroRange == 0 )) {
				this.aggroRange = ( this.rangeMin * 2 );
			}
			
			// Multiplying before dividing keeps precision, since integer 8/100 alone would be 0.
			// Values above int.MaxValue/8 overflow in the multiplication.
			this.aggroRange = ( ( this.aggroRange * 8 ) / 100 );
			int aggroRange = this.aggroRange;
			this.aggroRangeSq = ( aggroRange * aggroRange );
			// Also uses the raw rangeMin. rangeMin 300 with rangeMax 0 gives 500, which scales to
			// 40 (square 1600), while rangeMin itself later becomes 24 (square 576).
			if (( this.rangeMax <= this.rangeMin )) {
				this.rangeMax = ( this.rangeMin + 200 );
			}
			
			this.rangeMax = ( ( this.rangeMax * 8 ) / 100 );
			int rangeMax = this.rangeMax;
			this.rangeMaxSq = ( rangeMax * rangeMax );
			// Scaled last among the ranges because both defaults above need its unscaled value.
			this.rangeMin = ( ( this.rangeMin * 8 ) / 100 );
			int rangeMin = this.rangeMin;
			this.rangeMinSq = ( rangeMin * rangeMin );
			// Integer division truncates, so raw values below 13 scale to 0 and negative values
			// round toward zero.
			this.spread = ( ( this.spread * 8 ) / 100 );
			this.damageRange = ( ( this.damageRange * 8 ) / 100 );
			int damageRange = this.damageRange;
			this.damageRangeSq = ( damageRange * damageRange );
			this.damageDist = ( ( this.damageDist * 8 ) / 100 );
			this.projectileSpeed = ( ( this.projectileSpeed * 8 ) / 100 );
			// A reload of zero or less falls back to period, unscaled.
			if (( this.burstReload <= 0 )) {
				this.burstReload = this.period;
			}
			
			// After this, a burst always counts at least one shot.
			if (( this.burstLength <= 0 )) {
				this.burstLength = 1;
			}
			
			// The is-object test is a null check, so a def with no levels map skips this block.
			if (( this.levels is object )) {
				// The iterator is held as object, so hasNext and next are called through the
				// runtime by name rather than directly.
				object levelIterator = new global::haxe.ds._IntMap.IntMapValueIterator(((global::haxe.ds.IntMap) (this.levels) ));
				while (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.callField(levelIterator, "hasNext", 407283053, null))) {
					global::evtedor.battle.UnitLevelDef lvl = ((global::evtedor.battle.UnitLevelDef) (global::haxe.lang.Runtime.callField(levelIterator, "next", 1224901875, null)) );
					// Null entries in the map are skipped rather than initialised.
					if (( lvl is object )) {
						lvl.init();
					}
					
				}
				
			}
			
			// Normalises against defs.maxPriority, which must be non-zero because integer division
			// by zero throws. For example, priority 30 with maxPriority 60 gives 30*100/60 = 50;
			// multiplying first avoids 30/60 truncating to 0.
			int scaledPriority = ( ( this.priority * 100 ) / defs.maxPriority );
			// Caps the result at 100, so a priority above maxPriority, such as 90 of 60 (150), is
			// stored as 100.
			this.priority = ( ( scaledPriority < 100 ) ? scaledPriority : 100 );
			// Post-increment: with the counter at 5, this def takes 5 and leaves 6, so ids follow
			// the order in which defs are initialised.
			this.damageSource = defs.nextDamageSourceId++;
			// A battleType that matches none of the seven registered keys leaves ctor without a
			// factory, and createInstance then has nothing to call.
			this.ctor = ((global::haxe.lang.Function) (((global::haxe.ds.StringMap) (global::evtedor.battle.UnitDef.ctorMap) ).@get(this.battleType)) );
		}
		
		
		/// <summary>
		/// Writes the base fields, then this class's fields in a fixed order that hxUnserialize
		/// must read back identically. Values are written as they stand, so a def serialized after
		/// init stores scaled values and squares; ctor is not written.
		/// </summary>
		public override void hxSerialize(global::haxe.Serializer s) {
			base.hxSerialize(s);
			s.serialize(this.prefab);
			s.serialize(this.replayIconId);
			s.serialize(this.deployCost);
			s.serialize(this.cellSize);
			s.serialize(this.speed);
			s.serialize(this.squadSpeed);
			s.serialize(this.aggroRange);
			s.serialize(this.aggroRangeSq);
			s.serialize(this.rangeMin);
			s.serialize(this.rangeMax);
			s.serialize(this.rangeMinSq);
			s.serialize(this.rangeMaxSq);
			s.serialize(this.targetSearchPeriod);
			s.serialize(this.targetUpdatePeriod);
			s.serialize(this.shotDelay);
			s.serialize(this.period);
			s.serialize(this.projectileSpeed);
			s.serialize(this.burstLength);
			s.serialize(this.burstReload);
			s.serialize(this.spread);
			s.serialize(this.damageRange);
			s.serialize(this.damageRangeSq);
			s.serialize(this.damageDist);
			s.serialize(this.damageAngle);
			s.serialize(this.healRangeSq);
			// Collections are handed to the serializer whole, including their nested level
			// entries.
			s.serialize(this.abilityEffects);
			s.serialize(this.levels);
			s.serialize(this.isHero);
			s.serialize(this.friendlyFire);
			s.serialize(this.priority);
			s.serialize(this.damageSource);
		}
		
		
		/// <summary>
		/// Reads the fields back in exactly the order hxSerialize wrote them, converting each one
		/// through the runtime. It does not call init, so restored values keep their stored scaling
		/// and ctor is left unchanged.
		/// </summary>
		public override void hxUnserialize(global::haxe.Unserializer s) {
			base.hxUnserialize(s);
			this.prefab = global::haxe.lang.Runtime.toString(s.unserialize());
			this.replayIconId = global::haxe.lang.Runtime.toString(s.unserialize());
			this.deployCost = global::haxe.lang.Runtime.toInt(s.unserialize());
			this.cellSize = global::haxe.lang.Runtime.toInt(s.unserialize());
			this.speed = global::haxe.lang.Runtime.toInt(s.unserialize());
			this.squadSpeed = global::haxe.lang.Runtime.toInt(s.unserialize());
			this.aggroRange = global::haxe.lang.Runtime.toInt(s.unserialize());
			this.aggroRangeSq = global::haxe.lang.Runtime.toInt(s.unserialize());
			this.rangeMin = global::haxe.lang.Runtime.toInt(s.unserialize());
			this.rangeMax = global::haxe.lang.Runtime.toInt(s.unserialize());
			this.rangeMinSq = global::haxe.lang.Runtime.toInt(s.unserialize());
			this.rangeMaxSq = global::haxe.lang.Runtime.toInt(s.unserialize());
			this.targetSearchPeriod = global::haxe.lang.Runtime.toInt(s.unserialize());
			this.targetUpdatePeriod = global::haxe.lang.Runtime.toInt(s.unserialize());
			this.shotDelay = global::haxe.lang.Runtime.toInt(s.unserialize());
			this.period = global::haxe.lang.Runtime.toInt(s.unserialize());
			this.projectileSpeed = global::haxe.lang.Runtime.toInt(s.unserialize());
			this.burstLength = global::haxe.lang.Runtime.toInt(s.unserialize());
			this.burstReload = global::haxe.lang.Runtime.toInt(s.unserialize());
			this.spread = global::haxe.lang.Runtime.toInt(s.unserialize());
			this.damageRange = global::haxe.lang.Runtime.toInt(s.unserialize());
			this.damageRangeSq = global::haxe.lang.Runtime.toInt(s.unserialize());
			this.damageDist = global::haxe.lang.Runtime.toInt(s.unserialize());
			this.damageAngle = global::haxe.lang.Runtime.toInt(s.unserialize());
			this.healRangeSq = global::haxe.lang.Runtime.toInt(s.unserialize());
			// Direct casts: a stored value of another type here throws instead of converting.
			this.abilityEffects = ((global::haxe.root.Array) (s.unserialize()) );
			this.levels = ((global::haxe.ds.IntMap) (s.unserialize()) );
			this.isHero = global::haxe.lang.Runtime.toBool(s.unserialize());
			this.friendlyFire = global::haxe.lang.Runtime.toBool(s.unserialize());
			this.priority = global::haxe.lang.Runtime.toInt(s.unserialize());
			this.damageSource = global::haxe.lang.Runtime.toInt(s.unserialize());
		}
		
		
		/// <summary>
		/// Numeric fast path for dynamic writes. The hash selects an int field, the double is cast
		/// to int (truncating toward zero, so 2.9 stores 2), and the original double is returned.
		/// These writes bypass init's scaling and do not refresh the derived squares.
		/// </summary>
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			switch (hash) {
				case 574960298:
				{
					this.damageSource = ((int) (value) );
					return value;
				}
				
				
				case 993950564:
				{
					this.priority = ((int) (value) );
					return value;
				}
				
				
				case 2071038835:
				{
					this.healRangeSq = ((int) (value) );
					return value;
				}
				
				
				case 54407396:
				{
					this.damageAngle = ((int) (value) );
					return value;
				}
				
				
				case 707364725:
				{
					this.damageDist = ((int) (value) );
					return value;
				}
				
				
				case 144747276:
				{
					this.damageRangeSq = ((int) (value) );
					return value;
				}
				
				
				case 1148949198:
				{
					this.damageRange = ((int) (value) );
					return value;
				}
				
				
				case 1133691507:
				{
					this.spread = ((int) (value) );
					return value;
				}
				
				
				case 1753576729:
				{
					this.burstReload = ((int) (value) );
					return value;
				}
				
				
				case 61716134:
				{
					this.burstLength = ((int) (value) );
					return value;
				}
				
				
				case 407925982:
				{
					this.projectileSpeed = ((int) (value) );
					return value;
				}
				
				
				case 991650049:
				{
					this.period = ((int) (value) );
					return value;
				}
				
				
				case 1383671849:
				{
					this.shotDelay = ((int) (value) );
					return value;
				}
				
				
				case 82214107:
				{
					this.targetUpdatePeriod = ((int) (value) );
					return value;
				}
				
				
				case 1768449914:
				{
					this.targetSearchPeriod = ((int) (value) );
					return value;
				}
				
				
				case 1439768933:
				{
					this.rangeMaxSq = ((int) (value) );
					return value;
				}
				
				
				case 1527988179:
				{
					this.rangeMinSq = ((int) (value) );
					return value;
				}
				
				
				case 1184731367:
				{
					this.rangeMax = ((int) (value) );
					return value;
				}
				
				
				case 1184733141:
				{
					this.rangeMin = ((int) (value) );
					return value;
				}
				
				
				case 307226781:
				{
					this.aggroRangeSq = ((int) (value) );
					return value;
				}
				
				
				case 471702047:
				{
					this.aggroRange = ((int) (value) );
					return value;
				}
				
				
				case 1945794157:
				{
					this.squadSpeed = ((int) (value) );
					return value;
				}
				
				
				case 23697287:
				{
					this.speed = ((int) (value) );
					return value;
				}
				
				
				case 460875651:
				{
					this.cellSize = ((int) (value) );
					return value;
				}
				
				
				case 556560404:
				{
					this.deployCost = ((int) (value) );
					return value;
				}
				
				
				// Hashes that are not int fields of this class, including the bool, string and
				// collection fields, go to EntityDef.
				default:
				{
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Object path for dynamic writes; it covers every field of this class, including ctor, the
		/// two bools, the collections and the strings. Ints, bools and strings go through the
		/// runtime converters, while ctor, levels and abilityEffects are cast directly, so a value
		/// of the wrong type throws.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 1103660564:
				{
					this.ctor = ((global::haxe.lang.Function) (value) );
					return value;
				}
				
				
				case 574960298:
				{
					this.damageSource = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 993950564:
				{
					this.priority = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 130457025:
				{
					this.friendlyFire = global::haxe.lang.Runtime.toBool(value);
					return value;
				}
				
				
				case 1651637508:
				{
					this.isHero = global::haxe.lang.Runtime.toBool(value);
					return value;
				}
				
				
				case 609205871:
				{
					this.levels = ((global::haxe.ds.IntMap) (value) );
					return value;
				}
				
				
				case 1159304248:
				{
					this.abilityEffects = ((global::haxe.root.Array) (value) );
					return value;
				}
				
				
				case 2071038835:
				{
					this.healRangeSq = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 54407396:
				{
					this.damageAngle = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 707364725:
				{
					this.damageDist = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 144747276:
				{
					this.damageRangeSq = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 1148949198:
				{
					this.damageRange = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 1133691507:
				{
					this.spread = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 1753576729:
				{
					this.burstReload = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 61716134:
				{
					this.burstLength = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 407925982:
				{
					this.projectileSpeed = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 991650049:
				{
					this.period = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 1383671849:
				{
					this.shotDelay = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 82214107:
				{
					this.targetUpdatePeriod = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 1768449914:
				{
					this.targetSearchPeriod = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 1439768933:
				{
					this.rangeMaxSq = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 1527988179:
				{
					this.rangeMinSq = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 1184731367:
				{
					this.rangeMax = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 1184733141:
				{
					this.rangeMin = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 307226781:
				{
					this.aggroRangeSq = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 471702047:
				{
					this.aggroRange = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 1945794157:
				{
					this.squadSpeed = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 23697287:
				{
					this.speed = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 460875651:
				{
					this.cellSize = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 556560404:
				{
					this.deployCost = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 194603579:
				{
					this.replayIconId = global::haxe.lang.Runtime.toString(value);
					return value;
				}
				
				
				case 783733380:
				{
					this.prefab = global::haxe.lang.Runtime.toString(value);
					return value;
				}
				
				
				// Hashes not matched here are passed on to EntityDef unchanged.
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Dynamic read by hash. A method name returns a new Closure bound to this on every call,
		/// and a field returns its current value, boxed for ints and bools. Any other hash is
		/// resolved by the base with the caller's flags.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 112843575:
				{
					return new global::haxe.lang.Closure(this, "hxUnserialize", 112843575);
				}
				
				
				case 336134320:
				{
					return new global::haxe.lang.Closure(this, "hxSerialize", 336134320);
				}
				
				
				case 1169898256:
				{
					return new global::haxe.lang.Closure(this, "init", 1169898256);
				}
				
				
				case 740007601:
				{
					return new global::haxe.lang.Closure(this, "createInstance", 740007601);
				}
				
				
				case 1103660564:
				{
					return this.ctor;
				}
				
				
				case 574960298:
				{
					return this.damageSource;
				}
				
				
				case 993950564:
				{
					return this.priority;
				}
				
				
				case 130457025:
				{
					return this.friendlyFire;
				}
				
				
				case 1651637508:
				{
					return this.isHero;
				}
				
				
				case 609205871:
				{
					return this.levels;
				}
				
				
				case 1159304248:
				{
					return this.abilityEffects;
				}
				
				
				case 2071038835:
				{
					return this.healRangeSq;
				}
				
				
				case 54407396:
				{
					return this.damageAngle;
				}
				
				
				case 707364725:
				{
					return this.damageDist;
				}
				
				
				case 144747276:
				{
					return this.damageRangeSq;
				}
				
				
				case 1148949198:
				{
					return this.damageRange;
				}
				
				
				case 1133691507:
				{
					return this.spread;
				}
				
				
				case 1753576729:
				{
					return this.burstReload;
				}
				
				
				case 61716134:
				{
					return this.burstLength;
				}
				
				
				case 407925982:
				{
					return this.projectileSpeed;
				}
				
				
				case 991650049:
				{
					return this.period;
				}
				
				
				case 1383671849:
				{
					return this.shotDelay;
				}
				
				
				case 82214107:
				{
					return this.targetUpdatePeriod;
				}
				
				
				case 1768449914:
				{
					return this.targetSearchPeriod;
				}
				
				
				case 1439768933:
				{
					return this.rangeMaxSq;
				}
				
				
				case 1527988179:
				{
					return this.rangeMinSq;
				}
				
				
				case 1184731367:
				{
					return this.rangeMax;
				}
				
				
				case 1184733141:
				{
					return this.rangeMin;
				}
				
				
				case 307226781:
				{
					return this.aggroRangeSq;
				}
				
				
				case 471702047:
				{
					return this.aggroRange;
				}
				
				
				case 1945794157:
				{
					return this.squadSpeed;
				}
				
				
				case 23697287:
				{
					return this.speed;
				}
				
				
				case 460875651:
				{
					return this.cellSize;
				}
				
				
				case 556560404:
				{
					return this.deployCost;
				}
				
				
				case 194603579:
				{
					return this.replayIconId;
				}
				
				
				case 783733380:
				{
					return this.prefab;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Numeric read for int fields only, widened to double with no loss because every int fits
		/// exactly.
		/// </summary>
		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			switch (hash) {
				case 574960298:
				{
					return ((double) (this.damageSource) );
				}
				
				
				case 993950564:
				{
					return ((double) (this.priority) );
				}
				
				
				case 2071038835:
				{
					return ((double) (this.healRangeSq) );
				}
				
				
				case 54407396:
				{
					return ((double) (this.damageAngle) );
				}
				
				
				case 707364725:
				{
					return ((double) (this.damageDist) );
				}
				
				
				case 144747276:
				{
					return ((double) (this.damageRangeSq) );
				}
				
				
				case 1148949198:
				{
					return ((double) (this.damageRange) );
				}
				
				
				case 1133691507:
				{
					return ((double) (this.spread) );
				}
				
				
				case 1753576729:
				{
					return ((double) (this.burstReload) );
				}
				
				
				case 61716134:
				{
					return ((double) (this.burstLength) );
				}
				
				
				case 407925982:
				{
					return ((double) (this.projectileSpeed) );
				}
				
				
				case 991650049:
				{
					return ((double) (this.period) );
				}
				
				
				case 1383671849:
				{
					return ((double) (this.shotDelay) );
				}
				
				
				case 82214107:
				{
					return ((double) (this.targetUpdatePeriod) );
				}
				
				
				case 1768449914:
				{
					return ((double) (this.targetSearchPeriod) );
				}
				
				
				case 1439768933:
				{
					return ((double) (this.rangeMaxSq) );
				}
				
				
				case 1527988179:
				{
					return ((double) (this.rangeMinSq) );
				}
				
				
				case 1184731367:
				{
					return ((double) (this.rangeMax) );
				}
				
				
				case 1184733141:
				{
					return ((double) (this.rangeMin) );
				}
				
				
				case 307226781:
				{
					return ((double) (this.aggroRangeSq) );
				}
				
				
				case 471702047:
				{
					return ((double) (this.aggroRange) );
				}
				
				
				case 1945794157:
				{
					return ((double) (this.squadSpeed) );
				}
				
				
				case 23697287:
				{
					return ((double) (this.speed) );
				}
				
				
				case 460875651:
				{
					return ((double) (this.cellSize) );
				}
				
				
				case 556560404:
				{
					return ((double) (this.deployCost) );
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// hxUnserialize, hxSerialize and init go through the runtime's reflective slowCallField.
		/// createInstance is called directly after converting dynargs in its own parameter order
		/// (id, stats, x, y, squad, savedHealth), not the factory's packed order.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 112843575:
				case 336134320:
				case 1169898256:
				{
					return global::haxe.lang.Runtime.slowCallField(this, field, dynargs);
				}
				
				
				case 740007601:
				{
					return this.createInstance(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ), ((global::evtedor.battle.UnitStats) (dynargs[1]) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[2])) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[3])) ), ((global::evtedor.battle.Squad) (dynargs[4]) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[5])) ));
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Pushes this class's field names first and then lets the base append its own, so derived
		/// names lead in baseArr.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("ctor");
			baseArr.push("damageSource");
			baseArr.push("priority");
			baseArr.push("friendlyFire");
			baseArr.push("isHero");
			baseArr.push("levels");
			baseArr.push("abilityEffects");
			baseArr.push("healRangeSq");
			baseArr.push("damageAngle");
			baseArr.push("damageDist");
			baseArr.push("damageRangeSq");
			baseArr.push("damageRange");
			baseArr.push("spread");
			baseArr.push("burstReload");
			baseArr.push("burstLength");
			baseArr.push("projectileSpeed");
			baseArr.push("period");
			baseArr.push("shotDelay");
			baseArr.push("targetUpdatePeriod");
			baseArr.push("targetSearchPeriod");
			baseArr.push("rangeMaxSq");
			baseArr.push("rangeMinSq");
			baseArr.push("rangeMax");
			baseArr.push("rangeMin");
			baseArr.push("aggroRangeSq");
			baseArr.push("aggroRange");
			baseArr.push("squadSpeed");
			baseArr.push("speed");
			baseArr.push("cellSize");
			baseArr.push("deployCost");
			baseArr.push("replayIconId");
			baseArr.push("prefab");
			base.__hx_getFields(baseArr);
		}
		
	}
	
	
	/// <summary>
	/// Factory registered under the Unit key, building the plain Unit type.
	/// </summary>
	public class UnitDef_Anon_308__Fun : global::haxe.lang.Function {
		/// <summary>
		/// Shared instance, created and stored by UnitDef's static constructor the first time it is
		/// registered.
		/// </summary>
		public static global::evtedor.battle.UnitDef_Anon_308__Fun __hx_current;
		public UnitDef_Anon_308__Fun() : base(7, 0) {
		}
		
		
		/// <summary>
		/// Reads the seven entries by position (0 def, 1 x, 2 y, 3 squad, 4 id, 5 stats, 6
		/// savedHealth), matching the array built in createInstance. Ints go through Runtime.toInt
		/// and references are cast.
		/// </summary>
		public override object __hx_invokeDynamic(object[] __fn_dynargs) {
			global::evtedor.battle.UnitDef unitDef = ((global::evtedor.battle.UnitDef) (__fn_dynargs[0]) );
			int x = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs[1])) );
			int y = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs[2])) );
			global::evtedor.battle.Squad squad = ((global::evtedor.battle.Squad) (__fn_dynargs[3]) );
			int id = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs[4])) );
			global::evtedor.battle.UnitStats stats = ((global::evtedor.battle.UnitStats) (__fn_dynargs[5]) );
			int savedHealth = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs[6])) );
			return new global::evtedor.battle.entities.Unit(unitDef, x, y, squad, id, stats, savedHealth);
		}
		
		
	}
	
	
	/// <summary>
	/// Factory registered under the Tank key; it uses the same positional layout as the Unit
	/// factory.
	/// </summary>
	public class UnitDef_Anon_309__Fun : global::haxe.lang.Function {
		public static global::evtedor.battle.UnitDef_Anon_309__Fun __hx_current;
		public UnitDef_Anon_309__Fun() : base(7, 0) {
		}
		
		
		/// <summary>
		/// Reads the same seven positions as the Unit factory before constructing a Tank.
		/// </summary>
		public override object __hx_invokeDynamic(object[] __fn_dynargs) {
			global::evtedor.battle.UnitDef unitDef = ((global::evtedor.battle.UnitDef) (__fn_dynargs[0]) );
			int x = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs[1])) );
			int y = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs[2])) );
			global::evtedor.battle.Squad squad = ((global::evtedor.battle.Squad) (__fn_dynargs[3]) );
			int id = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs[4])) );
			global::evtedor.battle.UnitStats stats = ((global::evtedor.battle.UnitStats) (__fn_dynargs[5]) );
			int savedHealth = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs[6])) );
			return new global::evtedor.battle.entities.units.Tank(unitDef, x, y, squad, id, stats, savedHealth);
		}
		
		
	}
	
	
	/// <summary>
	/// Factory registered under the FlameThrower key, using the same seven-entry layout.
	/// </summary>
	public class UnitDef_Anon_310__Fun : global::haxe.lang.Function {
		public static global::evtedor.battle.UnitDef_Anon_310__Fun __hx_current;
		public UnitDef_Anon_310__Fun() : base(7, 0) {
		}
		
		
		public override object __hx_invokeDynamic(object[] __fn_dynargs) {
			global::evtedor.battle.UnitDef unitDef = ((global::evtedor.battle.UnitDef) (__fn_dynargs[0]) );
			int x = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs[1])) );
			int y = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs[2])) );
			global::evtedor.battle.Squad squad = ((global::evtedor.battle.Squad) (__fn_dynargs[3]) );
			int id = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs[4])) );
			global::evtedor.battle.UnitStats stats = ((global::evtedor.battle.UnitStats) (__fn_dynargs[5]) );
			int savedHealth = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs[6])) );
			return new global::evtedor.battle.entities.units.FlameThrower(unitDef, x, y, squad, id, stats, savedHealth);
		}
		
		
	}
	
	
	/// <summary>
	/// Factory registered under the FireBuggy key, using the same seven-entry layout.
	/// </summary>
	public class UnitDef_Anon_311__Fun : global::haxe.lang.Function {
		public static global::evtedor.battle.UnitDef_Anon_311__Fun __hx_current;
		public UnitDef_Anon_311__Fun() : base(7, 0) {
		}
		
		
		public override object __hx_invokeDynamic(object[] __fn_dynargs) {
			global::evtedor.battle.UnitDef unitDef = ((global::evtedor.battle.UnitDef) (__fn_dynargs[0]) );
			int x = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs[1])) );
			int y = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs[2])) );
			global::evtedor.battle.Squad squad = ((global::evtedor.battle.Squad) (__fn_dynargs[3]) );
			int id = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs[4])) );
			global::evtedor.battle.UnitStats stats = ((global::evtedor.battle.UnitStats) (__fn_dynargs[5]) );
			int savedHealth = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs[6])) );
			return new global::evtedor.battle.entities.units.FlameThrower(unitDef, x, y, squad, id, stats, savedHealth);
		}
		
		
	}
	
	
	/// <summary>
	/// Factory registered under the MachineGunner key, using the same seven-entry layout.
	/// </summary>
	public class UnitDef_Anon_312__Fun : global::haxe.lang.Function {
		public static global::evtedor.battle.UnitDef_Anon_312__Fun __hx_current;
		public UnitDef_Anon_312__Fun() : base(7, 0) {
		}
		
		
		public override object __hx_invokeDynamic(object[] __fn_dynargs) {
			global::evtedor.battle.UnitDef unitDef = ((global::evtedor.battle.UnitDef) (__fn_dynargs[0]) );
			int x = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs[1])) );
			int y = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs[2])) );
			global::evtedor.battle.Squad squad = ((global::evtedor.battle.Squad) (__fn_dynargs[3]) );
			int id = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs[4])) );
			global::evtedor.battle.UnitStats stats = ((global::evtedor.battle.UnitStats) (__fn_dynargs[5]) );
			int savedHealth = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs[6])) );
			return new global::evtedor.battle.entities.units.MachineGunner(unitDef, x, y, squad, id, stats, savedHealth);
		}
		
		
	}
	
	
	/// <summary>
	/// Factory registered under the Medic key, using the same seven-entry layout.
	/// </summary>
	public class UnitDef_Anon_313__Fun : global::haxe.lang.Function {
		public static global::evtedor.battle.UnitDef_Anon_313__Fun __hx_current;
		public UnitDef_Anon_313__Fun() : base(7, 0) {
		}
		
		
		public override object __hx_invokeDynamic(object[] __fn_dynargs) {
			global::evtedor.battle.UnitDef unitDef = ((global::evtedor.battle.UnitDef) (__fn_dynargs[0]) );
			int x = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs[1])) );
			int y = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs[2])) );
			global::evtedor.battle.Squad squad = ((global::evtedor.battle.Squad) (__fn_dynargs[3]) );
			int id = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs[4])) );
			global::evtedor.battle.UnitStats stats = ((global::evtedor.battle.UnitStats) (__fn_dynargs[5]) );
			int savedHealth = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs[6])) );
			return new global::evtedor.battle.entities.units.Medic(unitDef, x, y, squad, id, stats, savedHealth);
		}
		
		
	}
	
	
	/// <summary>
	/// Factory registered under the Shotgunner key, using the same seven-entry layout.
	/// </summary>
	public class UnitDef_Anon_314__Fun : global::haxe.lang.Function {
		public static global::evtedor.battle.UnitDef_Anon_314__Fun __hx_current;
		public UnitDef_Anon_314__Fun() : base(7, 0) {
		}
		
		
		public override object __hx_invokeDynamic(object[] __fn_dynargs) {
			global::evtedor.battle.UnitDef unitDef = ((global::evtedor.battle.UnitDef) (__fn_dynargs[0]) );
			int x = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs[1])) );
			int y = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs[2])) );
			global::evtedor.battle.Squad squad = ((global::evtedor.battle.Squad) (__fn_dynargs[3]) );
			int id = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs[4])) );
			global::evtedor.battle.UnitStats stats = ((global::evtedor.battle.UnitStats) (__fn_dynargs[5]) );
			int savedHealth = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs[6])) );
			return new global::evtedor.battle.entities.units.Shotgunner(unitDef, x, y, squad, id, stats, savedHealth);
		}
		
		
	}
	
}
