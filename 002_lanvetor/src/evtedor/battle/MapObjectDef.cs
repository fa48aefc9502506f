/*
 * Describes a placeable battle object's tuning values and turns the description into a live
 * entity. A static map links each battle type name to one shared factory function. init runs once
 * after the fields are filled in: it scales and squares raw values, initializes any per-level
 * entries, and looks up the factory for battleType, throwing if there is none. createInstance then
 * calls that factory with this definition, a state and an id. Serialization adds every tuning
 * field after the base strings, and the __hx_ accessors expose the same fields to Haxe's dynamic
 * access.
 */
using System;
using haxe.lang;
using global::haxe.ds;
using global::haxe.root;
using g = global::haxe.lang.Runtime;

namespace evtedor.battle {
	public class MapObjectDef : global::evtedor.battle.EntityDef {
		/// <summary>
		/// Runs once before the class is first used. For each type name it reuses the factory
		/// class's __hx_current instance if one is set, and otherwise creates one and stores it
		/// there. Every lookup of the same name therefore returns the same function object.
		/// </summary>
		static MapObjectDef() {
			unchecked {
				global::haxe.ds.StringMap map = new global::haxe.ds.StringMap();
				global::evtedor.battle.MapObjectDef_Anon_188__Fun buildingCtor;
				if ((global::evtedor.battle.MapObjectDef_Anon_188__Fun.__hx_current != null)) {
					buildingCtor = global::evtedor.battle.MapObjectDef_Anon_188__Fun.__hx_current;
				}
				else {
					buildingCtor = new global::evtedor.battle.MapObjectDef_Anon_188__Fun();
					global::evtedor.battle.MapObjectDef_Anon_188__Fun.__hx_current = buildingCtor;
				}
				
				// Keys are compared with battleType in init exactly as written, so data must use
				// this exact spelling and casing.
				map.set("Building", ((object) (buildingCtor) ));
				global::evtedor.battle.MapObjectDef_Anon_189__Fun hqCtor;
				if ((global::evtedor.battle.MapObjectDef_Anon_189__Fun.__hx_current != null)) {
					hqCtor = global::evtedor.battle.MapObjectDef_Anon_189__Fun.__hx_current;
				}
				else {
					hqCtor = new global::evtedor.battle.MapObjectDef_Anon_189__Fun();
					global::evtedor.battle.MapObjectDef_Anon_189__Fun.__hx_current = hqCtor;
				}
				
				map.set("HQ", ((object) (hqCtor) ));
				global::evtedor.battle.MapObjectDef_Anon_190__Fun outpostCtor;
				if ((global::evtedor.battle.MapObjectDef_Anon_190__Fun.__hx_current != null)) {
					outpostCtor = global::evtedor.battle.MapObjectDef_Anon_190__Fun.__hx_current;
				}
				else {
					outpostCtor = new global::evtedor.battle.MapObjectDef_Anon_190__Fun();
					global::evtedor.battle.MapObjectDef_Anon_190__Fun.__hx_current = outpostCtor;
				}
				
				map.set("Outpost", ((object) (outpostCtor) ));
				global::evtedor.battle.MapObjectDef_Anon_191__Fun turretCtor;
				if ((global::evtedor.battle.MapObjectDef_Anon_191__Fun.__hx_current != null)) {
					turretCtor = global::evtedor.battle.MapObjectDef_Anon_191__Fun.__hx_current;
				}
				else {
					turretCtor = new global::evtedor.battle.MapObjectDef_Anon_191__Fun();
					global::evtedor.battle.MapObjectDef_Anon_191__Fun.__hx_current = turretCtor;
				}
				
				map.set("Turret", ((object) (turretCtor) ));
				global::evtedor.battle.MapObjectDef_Anon_192__Fun machineGunCtor;
				if ((global::evtedor.battle.MapObjectDef_Anon_192__Fun.__hx_current != null)) {
					machineGunCtor = global::evtedor.battle.MapObjectDef_Anon_192__Fun.__hx_current;
				}
				else {
					machineGunCtor = new global::evtedor.battle.MapObjectDef_Anon_192__Fun();
					global::evtedor.battle.MapObjectDef_Anon_192__Fun.__hx_current = machineGunCtor;
				}
				
				map.set("MachineGun", ((object) (machineGunCtor) ));
				global::evtedor.battle.MapObjectDef_Anon_193__Fun mortarCtor;
				if ((global::evtedor.battle.MapObjectDef_Anon_193__Fun.__hx_current != null)) {
					mortarCtor = global::evtedor.battle.MapObjectDef_Anon_193__Fun.__hx_current;
				}
				else {
					mortarCtor = new global::evtedor.battle.MapObjectDef_Anon_193__Fun();
					global::evtedor.battle.MapObjectDef_Anon_193__Fun.__hx_current = mortarCtor;
				}
				
				map.set("Mortar", ((object) (mortarCtor) ));
				global::evtedor.battle.MapObjectDef_Anon_194__Fun rocketLauncherCtor;
				if ((global::evtedor.battle.MapObjectDef_Anon_194__Fun.__hx_current != null)) {
					rocketLauncherCtor = global::evtedor.battle.MapObjectDef_Anon_194__Fun.__hx_current;
				}
				else {
					rocketLauncherCtor = new global::evtedor.battle.MapObjectDef_Anon_194__Fun();
					global::evtedor.battle.MapObjectDef_Anon_194__Fun.__hx_current = rocketLauncherCtor;
				}
				
				map.set("RocketLauncher", ((object) (rocketLauncherCtor) ));
				global::evtedor.battle.MapObjectDef_Anon_195__Fun teslaGunCtor;
				if ((global::evtedor.battle.MapObjectDef_Anon_195__Fun.__hx_current != null)) {
					teslaGunCtor = global::evtedor.battle.MapObjectDef_Anon_195__Fun.__hx_current;
				}
				else {
					teslaGunCtor = new global::evtedor.battle.MapObjectDef_Anon_195__Fun();
					global::evtedor.battle.MapObjectDef_Anon_195__Fun.__hx_current = teslaGunCtor;
				}
				
				map.set("TeslaGun", ((object) (teslaGunCtor) ));
				global::evtedor.battle.MapObjectDef_Anon_196__Fun obstacleCtor;
				if ((global::evtedor.battle.MapObjectDef_Anon_196__Fun.__hx_current != null)) {
					obstacleCtor = global::evtedor.battle.MapObjectDef_Anon_196__Fun.__hx_current;
				}
				else {
					obstacleCtor = new global::evtedor.battle.MapObjectDef_Anon_196__Fun();
					global::evtedor.battle.MapObjectDef_Anon_196__Fun.__hx_current = obstacleCtor;
				}
				
				map.set("Obstacle", ((object) (obstacleCtor) ));
				global::evtedor.battle.MapObjectDef_Anon_197__Fun mineCtor;
				if ((global::evtedor.battle.MapObjectDef_Anon_197__Fun.__hx_current != null)) {
					mineCtor = global::evtedor.battle.MapObjectDef_Anon_197__Fun.__hx_current;
				}
				else {
					mineCtor = new global::evtedor.battle.MapObjectDef_Anon_197__Fun();
					global::evtedor.battle.MapObjectDef_Anon_197__Fun.__hx_current = mineCtor;
				}
				
				map.set("Mine", ((object) (mineCtor) ));
				global::evtedor.battle.MapObjectDef_Anon_198__Fun laserGunCtor;
				if ((global::evtedor.battle.MapObjectDef_Anon_198__Fun.__hx_current != null)) {
					laserGunCtor = global::evtedor.battle.MapObjectDef_Anon_198__Fun.__hx_current;
				}
				else {
					laserGunCtor = new global::evtedor.battle.MapObjectDef_Anon_198__Fun();
					global::evtedor.battle.MapObjectDef_Anon_198__Fun.__hx_current = laserGunCtor;
				}
				
				map.set("LaserGun", ((object) (laserGunCtor) ));
				global::evtedor.battle.MapObjectDef_Anon_199__Fun lockedAreaCtor;
				if ((global::evtedor.battle.MapObjectDef_Anon_199__Fun.__hx_current != null)) {
					lockedAreaCtor = global::evtedor.battle.MapObjectDef_Anon_199__Fun.__hx_current;
				}
				else {
					lockedAreaCtor = new global::evtedor.battle.MapObjectDef_Anon_199__Fun();
					global::evtedor.battle.MapObjectDef_Anon_199__Fun.__hx_current = lockedAreaCtor;
				}
				
				map.set("LockedArea", ((object) (lockedAreaCtor) ));
				global::evtedor.battle.MapObjectDef_Anon_200__Fun flameGunCtor;
				if ((global::evtedor.battle.MapObjectDef_Anon_200__Fun.__hx_current != null)) {
					flameGunCtor = global::evtedor.battle.MapObjectDef_Anon_200__Fun.__hx_current;
				}
				else {
					flameGunCtor = new global::evtedor.battle.MapObjectDef_Anon_200__Fun();
					global::evtedor.battle.MapObjectDef_Anon_200__Fun.__hx_current = flameGunCtor;
				}
				
				map.set("FlameGun", ((object) (flameGunCtor) ));
				global::evtedor.battle.MapObjectDef_Anon_201__Fun neuroMachinegunCtor;
				if ((global::evtedor.battle.MapObjectDef_Anon_201__Fun.__hx_current != null)) {
					neuroMachinegunCtor = global::evtedor.battle.MapObjectDef_Anon_201__Fun.__hx_current;
				}
				else {
					neuroMachinegunCtor = new global::evtedor.battle.MapObjectDef_Anon_201__Fun();
					global::evtedor.battle.MapObjectDef_Anon_201__Fun.__hx_current = neuroMachinegunCtor;
				}
				
				map.set("NeuroMachinegun", ((object) (neuroMachinegunCtor) ));
				global::evtedor.battle.MapObjectDef_Anon_202__Fun hiddenFlamethrowerCtor;
				if ((global::evtedor.battle.MapObjectDef_Anon_202__Fun.__hx_current != null)) {
					hiddenFlamethrowerCtor = global::evtedor.battle.MapObjectDef_Anon_202__Fun.__hx_current;
				}
				else {
					hiddenFlamethrowerCtor = new global::evtedor.battle.MapObjectDef_Anon_202__Fun();
					global::evtedor.battle.MapObjectDef_Anon_202__Fun.__hx_current = hiddenFlamethrowerCtor;
				}
				
				map.set("HiddenFlamethrower", ((object) (hiddenFlamethrowerCtor) ));
				// The map is published only after every entry has been added.
				global::evtedor.battle.MapObjectDef.ctorMap = map;
			}
		}
		
		
		/// <summary>
		/// Skips the defaults below, and the base is also built with EMPTY, so on this path every
		/// field keeps its language default, such as 0, false or null.
		/// </summary>
		public MapObjectDef(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		/// <summary>
		/// Normal construction applies the defaults and then the EntityDef setup, in that order.
		/// </summary>
		public MapObjectDef() : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.battle.MapObjectDef.__hx_ctor_evtedor_battle_MapObjectDef(this);
		}
		
		
		/// <summary>
		/// Every int tuning value starts at 0 except targetSearchPeriod, which starts at 500; the
		/// damage multiplier starts at 1.0 and isExpiring at false. destroyedPrefab, levels and
		/// ctor stay null. The EntityDef routine runs last.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_MapObjectDef(global::evtedor.battle.MapObjectDef __hx_this) {
			unchecked {
				__hx_this.isExpiring = false;
				__hx_this.hiddenTakenDamageMultiplier = 1.0;
				__hx_this.attackWaitTime = 0;
				__hx_this.dotPercent = 0;
				__hx_this.damageAngle = 0;
				__hx_this.damageDist = 0;
				__hx_this.damageRangeSq = 0;
				__hx_this.damageRange = 0;
				__hx_this.projectileSpeed = 0;
				__hx_this.spread = 0;
				__hx_this.burstReload = 0;
				__hx_this.targetThreshold = 0;
				__hx_this.targetUpdatePeriod = 0;
				__hx_this.targetSearchPeriod = 500;
				__hx_this.rangeMaxSq = 0;
				__hx_this.rangeMinSq = 0;
				__hx_this.rangeMax = 0;
				__hx_this.rangeMin = 0;
				__hx_this.period = 0;
				__hx_this.shotDelay = 0;
				__hx_this.size = 0;
				global::evtedor.battle.EntityDef.__hx_ctor_evtedor_battle_EntityDef(((global::evtedor.battle.EntityDef) (__hx_this) ));
			}
		}
		
		
		/// <summary>
		/// Filled by the static constructor; maps a battle type name to a factory that takes (def,
		/// state, id) and returns the entity.
		/// </summary>
		public static global::haxe.ds.StringMap ctorMap;
		
		/// <summary>
		/// Holds the raw value until init multiplies it by 8; getRealSize divides it back.
		/// </summary>
		public int size;
		
		public int shotDelay;
		
		public int period;
		
		public int rangeMin;
		
		public int rangeMax;
		
		/// <summary>
		/// Set by init to rangeMin times rangeMin, using the unscaled rangeMin: 3 gives 9.
		/// </summary>
		public int rangeMinSq;
		
		public int rangeMaxSq;
		
		/// <summary>
		/// Its default of 500 is the only non-zero int default.
		/// </summary>
		public int targetSearchPeriod;
		
		public int targetUpdatePeriod;
		
		public int targetThreshold;
		
		/// <summary>
		/// init replaces 0 or less with period.
		/// </summary>
		public int burstReload;
		
		/// <summary>
		/// init scales this by 8/100 with integer division.
		/// </summary>
		public int spread;
		
		public int projectileSpeed;
		
		/// <summary>
		/// Not scaled in init; damageRangeSq is its square.
		/// </summary>
		public int damageRange;
		
		public int damageRangeSq;
		
		public int damageDist;
		
		public int damageAngle;
		
		public int dotPercent;
		
		public string destroyedPrefab;
		
		public int attackWaitTime;
		
		/// <summary>
		/// Defaults to 1.0 and is the only floating-point tuning value, so it alone keeps fractions
		/// through __hx_setField_f.
		/// </summary>
		public double hiddenTakenDamageMultiplier;
		
		public bool isExpiring;
		
		/// <summary>
		/// Keyed by int; init treats each value as a MapObjectLevelDef and skips null values.
		/// </summary>
		public global::haxe.ds.IntMap levels;
		
		/// <summary>
		/// Resolved from ctorMap in init. It is not part of the serialized stream, so only init or
		/// __hx_setField sets it.
		/// </summary>
		public global::haxe.lang.Function ctor;
		
		/// <summary>
		/// Calls the factory through its three-argument entry point, passing each argument as a
		/// double and object pair. def and state go in the object halves with a default double. id
		/// goes in the double half with Runtime.undefined as the object, so the factory reads the
		/// id from the number. init must already have set ctor, and the result is cast to
		/// MapObject.
		/// </summary>
		public global::evtedor.battle.entities.MapObject createInstance(int id, global::evtedor.battle.ObjectState state) {
			return ((global::evtedor.battle.entities.MapObject) (this.ctor.__hx_invoke3_o(((double) (default(double)) ), this, ((double) (default(double)) ), state, ((double) (((int) (id) )) ), ((object) (global::haxe.lang.Runtime.undefined) ))) );
		}
		
		
		/// <summary>
		/// Converts raw values in place, so it must run exactly once per definition. A second call
		/// would scale size, spread, projectileSpeed and targetThreshold again: size 2 becomes 16
		/// and then 128.
		/// </summary>
		public override void init(string name, global::evtedor.battle.Defs defs) {
			unchecked {
				base.init(name, defs);
				{
					// Only size is multiplied by 8; rangeMin, rangeMax and damageRange stay as
					// given, so their squares are squares of the raw values.
					this.size = this.size * 8;
				}
				
				// rangeMin 3 and rangeMax 10 give 9 and 100. The block is unchecked, so a value
				// above 46340 wraps when squared instead of throwing.
				int size = this.rangeMin;
				{
					this.rangeMinSq = size * size;
				}
				
				int size1 = this.rangeMax;
				{
					this.rangeMaxSq = size1 * size1;
				}
				
				// Multiplies first and then integer-divides: spread 50 gives 400/100 = 4, but
				// spread 12 gives 96/100 = 0, so any value from 1 to 12 ends at zero.
				this.spread = this.spread * 8 / 100;
				int size2 = this.damageRange;
				{
					this.damageRangeSq = size2 * size2;
				}
				
				// Uses the same scaling: projectileSpeed 250 becomes 20, and targetThreshold 30
				// becomes 240/100 = 2.
				this.projectileSpeed = this.projectileSpeed * 8 / 100;
				this.targetThreshold = this.targetThreshold * 8 / 100;
				// A burst reload of 0 or less means reuse the firing period: period 1000 with
				// burstReload 0 gives 1000.
				if ((this.burstReload <= 0)) {
					this.burstReload = this.period;
				}
				
				// The iterator is driven through dynamic hasNext and next calls. Null level
				// entries are skipped, and every other value is initialized once here.
				if ((this.levels != null)) {
					object levelIterator = new global::haxe.ds._IntMap.IntMapValueIterator(((global::haxe.ds.IntMap) (this.levels) ));
					while (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.callField(levelIterator, "hasNext", 407283053, null))) {
						global::evtedor.battle.MapObjectLevelDef level = ((global::evtedor.battle.MapObjectLevelDef) (global::haxe.lang.Runtime.callField(levelIterator, "next", 1224901875, null)) );
						if ((level != null)) {
							level.init();
						}
						
					}
					
				}
				
				// This lookup comes after all the scaling, so when it throws, the fields above are
				// already converted. A battleType with no entry leaves ctor null and ends init
				// with a HaxeException, for example "invalid battle type 'Tank'".
				this.ctor = ((global::haxe.lang.Function) (((global::haxe.ds.StringMap) (global::evtedor.battle.MapObjectDef.ctorMap) ).get(this.battleType)) );
				if ((this.ctor == null)) {
					throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("invalid battle type \'", this.battleType), "\'"));
				}
				
			}
		}
		
		
		/// <summary>
		/// Reverses the scaling done in init with integer division: size 16 gives 2. Called before
		/// init, it divides the raw value, so 2 gives 0.
		/// </summary>
		public virtual int getRealSize() {
			unchecked {
				return this.size / 8;
			}
		}
		
		
		/// <summary>
		/// Writes the base strings first, then every tuning field in a fixed order that
		/// hxUnserialize follows. Squared and scaled values are written as they stand, and ctor is
		/// not written.
		/// </summary>
		public override void hxSerialize(global::haxe.Serializer s) {
			unchecked {
				base.hxSerialize(s);
				s.serialize(((object) (this.size) ));
				s.serialize(((object) (this.shotDelay) ));
				s.serialize(((object) (this.period) ));
				s.serialize(((object) (this.rangeMin) ));
				s.serialize(((object) (this.rangeMax) ));
				s.serialize(((object) (this.rangeMinSq) ));
				s.serialize(((object) (this.rangeMaxSq) ));
				s.serialize(((object) (this.targetSearchPeriod) ));
				s.serialize(((object) (this.targetUpdatePeriod) ));
				s.serialize(((object) (this.targetThreshold) ));
				s.serialize(((object) (this.burstReload) ));
				s.serialize(((object) (this.spread) ));
				s.serialize(((object) (this.projectileSpeed) ));
				s.serialize(((object) (this.damageRange) ));
				s.serialize(((object) (this.damageRangeSq) ));
				s.serialize(((object) (this.damageDist) ));
				s.serialize(((object) (this.damageAngle) ));
				s.serialize(((object) (this.dotPercent) ));
				s.serialize(this.destroyedPrefab);
				s.serialize(((object) (this.attackWaitTime) ));
				s.serialize(((object) (((double) (this.hiddenTakenDamageMultiplier) )) ));
				s.serialize(((object) (this.isExpiring) ));
				// The level map is written as a single value, so its entries travel in whatever
				// form the serializer gives an IntMap.
				s.serialize(this.levels);
			}
		}
		
		
		/// <summary>
		/// Reads in exactly the order written. The values come back already scaled, so running init
		/// on the result would scale them a second time. ctor is not restored and keeps whatever
		/// value it had.
		/// </summary>
		public override void hxUnserialize(global::haxe.Unserializer s) {
			unchecked {
				base.hxUnserialize(s);
				this.size = global::haxe.lang.Runtime.toInt(s.unserialize());
				this.shotDelay = global::haxe.lang.Runtime.toInt(s.unserialize());
				this.period = global::haxe.lang.Runtime.toInt(s.unserialize());
				this.rangeMin = global::haxe.lang.Runtime.toInt(s.unserialize());
				this.rangeMax = global::haxe.lang.Runtime.toInt(s.unserialize());
				this.rangeMinSq = global::haxe.lang.Runtime.toInt(s.unserialize());
				this.rangeMaxSq = global::haxe.lang.Runtime.toInt(s.unserialize());
				this.targetSearchPeriod = global::haxe.lang.Runtime.toInt(s.unserialize());
				this.targetUpdatePeriod = global::haxe.lang.Runtime.toInt(s.unserialize());
				this.targetThreshold = global::haxe.lang.Runtime.toInt(s.unserialize());
				this.burstReload = global::haxe.lang.Runtime.toInt(s.unserialize());
				this.spread = global::haxe.lang.Runtime.toInt(s.unserialize());
				this.projectileSpeed = global::haxe.lang.Runtime.toInt(s.unserialize());
				this.damageRange = global::haxe.lang.Runtime.toInt(s.unserialize());
				this.damageRangeSq = global::haxe.lang.Runtime.toInt(s.unserialize());
				this.damageDist = global::haxe.lang.Runtime.toInt(s.unserialize());
				this.damageAngle = global::haxe.lang.Runtime.toInt(s.unserialize());
				this.dotPercent = global::haxe.lang.Runtime.toInt(s.unserialize());
				this.destroyedPrefab = global::haxe.lang.Runtime.toString(s.unserialize());
				this.attackWaitTime = global::haxe.lang.Runtime.toInt(s.unserialize());
				this.hiddenTakenDamageMultiplier = global::haxe.lang.Runtime.toDouble(s.unserialize());
				this.isExpiring = global::haxe.lang.Runtime.toBool(s.unserialize());
				// The value is cast straight to IntMap, so the stream must hold a map or null at
				// this position.
				this.levels = ((global::haxe.ds.IntMap) (s.unserialize()) );
			}
		}
		
		
		/// <summary>
		/// The numeric fast path casts a double to int for the int fields, truncating toward zero:
		/// 2.9 becomes 2 and -2.9 becomes -2. It returns the value as given, not the truncated one.
		/// Strings, bools, levels and ctor are not handled here, so their hashes go to the base.
		/// </summary>
		public override double __hx_setField_f(string @field, int hash, double value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1849768301:
					{
						this.hiddenTakenDamageMultiplier = value;
						return value;
					}
					
					
					case 892203274:
					{
						this.attackWaitTime = ((int) (value) );
						return value;
					}
					
					
					case 1154147132:
					{
						this.dotPercent = ((int) (value) );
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
					
					
					case 407925982:
					{
						this.projectileSpeed = ((int) (value) );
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
					
					
					case 425934362:
					{
						this.targetThreshold = ((int) (value) );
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
					
					
					case 1280549057:
					{
						this.size = ((int) (value) );
						return value;
					}
					
					
					default:
					{
						return base.__hx_setField_f(@field, hash, value, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// The boxed path covers every field, including ctor, levels and destroyedPrefab,
		/// converting each value through Runtime. Setting ctor here skips the ctorMap lookup that
		/// init performs.
		/// </summary>
		public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1103660564:
					{
						this.ctor = ((global::haxe.lang.Function) (value) );
						return value;
					}
					
					
					case 609205871:
					{
						this.levels = ((global::haxe.ds.IntMap) (value) );
						return value;
					}
					
					
					case 307983590:
					{
						this.isExpiring = global::haxe.lang.Runtime.toBool(value);
						return value;
					}
					
					
					case 1849768301:
					{
						this.hiddenTakenDamageMultiplier = global::haxe.lang.Runtime.toDouble(value);
						return value;
					}
					
					
					case 892203274:
					{
						this.attackWaitTime = global::haxe.lang.Runtime.toInt(value);
						return value;
					}
					
					
					case 1256679229:
					{
						this.destroyedPrefab = global::haxe.lang.Runtime.toString(value);
						return value;
					}
					
					
					case 1154147132:
					{
						this.dotPercent = global::haxe.lang.Runtime.toInt(value);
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
					
					
					case 407925982:
					{
						this.projectileSpeed = global::haxe.lang.Runtime.toInt(value);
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
					
					
					case 425934362:
					{
						this.targetThreshold = global::haxe.lang.Runtime.toInt(value);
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
					
					
					case 1280549057:
					{
						this.size = global::haxe.lang.Runtime.toInt(value);
						return value;
					}
					
					
					default:
					{
						return base.__hx_setField(@field, hash, value, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// A method name yields a new Closure bound to this object on every call; a field hash
		/// returns the field's current value, boxed.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 112843575:
					{
						return new global::haxe.lang.Closure(this, "hxUnserialize", 112843575);
					}
					
					
					case 336134320:
					{
						return new global::haxe.lang.Closure(this, "hxSerialize", 336134320);
					}
					
					
					case 896786933:
					{
						return new global::haxe.lang.Closure(this, "getRealSize", 896786933);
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
					
					
					case 609205871:
					{
						return this.levels;
					}
					
					
					case 307983590:
					{
						return this.isExpiring;
					}
					
					
					case 1849768301:
					{
						return this.hiddenTakenDamageMultiplier;
					}
					
					
					case 892203274:
					{
						return this.attackWaitTime;
					}
					
					
					case 1256679229:
					{
						return this.destroyedPrefab;
					}
					
					
					case 1154147132:
					{
						return this.dotPercent;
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
					
					
					case 407925982:
					{
						return this.projectileSpeed;
					}
					
					
					case 1133691507:
					{
						return this.spread;
					}
					
					
					case 1753576729:
					{
						return this.burstReload;
					}
					
					
					case 425934362:
					{
						return this.targetThreshold;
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
					
					
					case 991650049:
					{
						return this.period;
					}
					
					
					case 1383671849:
					{
						return this.shotDelay;
					}
					
					
					case 1280549057:
					{
						return this.size;
					}
					
					
					default:
					{
						return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Returns the int fields widened to double and the multiplier as it is; unmatched hashes,
		/// including the non-numeric fields, go to the base.
		/// </summary>
		public override double __hx_getField_f(string @field, int hash, bool throwErrors, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1849768301:
					{
						return this.hiddenTakenDamageMultiplier;
					}
					
					
					case 892203274:
					{
						return ((double) (((int) (this.attackWaitTime) )) );
					}
					
					
					case 1154147132:
					{
						return ((double) (((int) (this.dotPercent) )) );
					}
					
					
					case 54407396:
					{
						return ((double) (((int) (this.damageAngle) )) );
					}
					
					
					case 707364725:
					{
						return ((double) (((int) (this.damageDist) )) );
					}
					
					
					case 144747276:
					{
						return ((double) (((int) (this.damageRangeSq) )) );
					}
					
					
					case 1148949198:
					{
						return ((double) (((int) (this.damageRange) )) );
					}
					
					
					case 407925982:
					{
						return ((double) (((int) (this.projectileSpeed) )) );
					}
					
					
					case 1133691507:
					{
						return ((double) (((int) (this.spread) )) );
					}
					
					
					case 1753576729:
					{
						return ((double) (((int) (this.burstReload) )) );
					}
					
					
					case 425934362:
					{
						return ((double) (((int) (this.targetThreshold) )) );
					}
					
					
					case 82214107:
					{
						return ((double) (((int) (this.targetUpdatePeriod) )) );
					}
					
					
					case 1768449914:
					{
						return ((double) (((int) (this.targetSearchPeriod) )) );
					}
					
					
					case 1439768933:
					{
						return ((double) (((int) (this.rangeMaxSq) )) );
					}
					
					
					case 1527988179:
					{
						return ((double) (((int) (this.rangeMinSq) )) );
					}
					
					
					case 1184731367:
					{
						return ((double) (((int) (this.rangeMax) )) );
					}
					
					
					case 1184733141:
					{
						return ((double) (((int) (this.rangeMin) )) );
					}
					
					
					case 991650049:
					{
						return ((double) (((int) (this.period) )) );
					}
					
					
					case 1383671849:
					{
						return ((double) (((int) (this.shotDelay) )) );
					}
					
					
					case 1280549057:
					{
						return ((double) (((int) (this.size) )) );
					}
					
					
					default:
					{
						return base.__hx_getField_f(@field, hash, throwErrors, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// The three methods that also exist on EntityDef are routed through Runtime.slowCallField
		/// instead of being called directly. getRealSize and createInstance are cast and called in
		/// place, with createInstance reading id from the first argument and state from the second.
		/// </summary>
		public override object __hx_invokeField(string @field, int hash, object[] dynargs) {
			unchecked {
				switch (hash) {
					case 112843575:
					case 336134320:
					case 1169898256:
					{
						return global::haxe.lang.Runtime.slowCallField(this, @field, dynargs);
					}
					
					
					case 896786933:
					{
						return this.getRealSize();
					}
					
					
					case 740007601:
					{
						return this.createInstance(global::haxe.lang.Runtime.toInt(dynargs[0]), ((global::evtedor.battle.ObjectState) (dynargs[1]) ));
					}
					
					
					default:
					{
						return base.__hx_invokeField(@field, hash, dynargs);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Lists this class's field names, and the base then appends type, battleType and defId;
		/// method names are not listed.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			unchecked {
				baseArr.push("ctor");
				baseArr.push("levels");
				baseArr.push("isExpiring");
				baseArr.push("hiddenTakenDamageMultiplier");
				baseArr.push("attackWaitTime");
				baseArr.push("destroyedPrefab");
				baseArr.push("dotPercent");
				baseArr.push("damageAngle");
				baseArr.push("damageDist");
				baseArr.push("damageRangeSq");
				baseArr.push("damageRange");
				baseArr.push("projectileSpeed");
				baseArr.push("spread");
				baseArr.push("burstReload");
				baseArr.push("targetThreshold");
				baseArr.push("targetUpdatePeriod");
				baseArr.push("targetSearchPeriod");
				baseArr.push("rangeMaxSq");
				baseArr.push("rangeMinSq");
				baseArr.push("rangeMax");
				baseArr.push("rangeMin");
				baseArr.push("period");
				baseArr.push("shotDelay");
				baseArr.push("size");
				{
					base.__hx_getFields(baseArr);
				}
				
			}
		}
		
		
	}
}
