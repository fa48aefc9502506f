/*
 * Fires an explosive shot. shoot scatters the hit point around the target with the same two-draw
 * spread as the machine gunner, reports the shot and schedules the landing, with damage fixed at
 * fire time. On landing, the scheduled callback gathers live, active units within damageRangeSq of
 * the hit point from the opposing collection. For squad units it also gathers buildings whose
 * extended bounds come within range, plus attackers when friendlyFire is set. It damages all of
 * them through damageMultipleTargets and reports once via shotDone.
 */
using System;
using haxe.lang;
namespace evtedor.battle.entities.units{
	public class Tank : global::evtedor.battle.entities.Unit {
		public Tank(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		public Tank(global::evtedor.battle.UnitDef def, int posX, int posY, global::evtedor.battle.Squad squad, int id, global::evtedor.battle.UnitStats stats, int savedHealth): base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.battle.entities.units.Tank.__hx_ctor_evtedor_battle_entities_units_Tank(this, def, posX, posY, squad, id, stats, savedHealth);
		}
		
		protected static void __hx_ctor_evtedor_battle_entities_units_Tank(global::evtedor.battle.entities.units.Tank __hx_this, global::evtedor.battle.UnitDef def, int posX, int posY, global::evtedor.battle.Squad squad, int id, global::evtedor.battle.UnitStats stats, int savedHealth) {
			global::evtedor.battle.entities.Unit.__hx_ctor_evtedor_battle_entities_Unit(__hx_this, def, posX, posY, squad, id, stats, savedHealth);
		}
		
		
		/// <summary>
		/// Passes no node test, only the per-unit callback, which does the exact distance check.
		/// </summary>
		public virtual   void damageUnits(global::evtedor.battle.UnitCollection units, global::evtedor.battle.Vec2 hitPos, int damageRangeSq, global::haxe.root.Array targets) {
			units.query(hitPos.x, hitPos.y, damageRangeSq, new global::evtedor.battle.entities.units.Tank_damageUnits_8__Fun(targets, hitPos, damageRangeSq), default(global::haxe.lang.Function));
		}
		
		
		public override   void shoot() {
			global::evtedor.battle.entities.units.Tank _gthis = this;
			int spread = this.def.spread;
			global::evtedor.battle.State.instance.random = ( ( ( ( global::evtedor.battle.State.instance.random * 9301 ) + 49297 ) & 134217727 ) % 233280 );
			// Gives a distance from 0 up to spread. Example: random 116640 gives 2048 under the
			// root, about 45.25, and with spread 64 the distance truncates to 45.
			int spreadDistance = ((int) (( ( global::System.Math.Sqrt(((double) (( ( global::evtedor.battle.State.instance.random * 4096 ) / 233280 )) )) * spread ) / 64.0 )) );
			global::evtedor.battle.State.instance.random = ( ( ( ( global::evtedor.battle.State.instance.random * 9301 ) + 49297 ) & 134217727 ) % 233280 );
			// Whole degrees 0..359. Every shot uses two draws of the shared sequence, so the draw
			// order matters for all later randomness.
			int rotationAngle = ( ( global::evtedor.battle.State.instance.random * 360 ) / 233280 );
			int rotationAngle1 = rotationAngle;
			rotationAngle1 = ( ( (( ( rotationAngle1 % 360 ) + 360 )) ) % 360 );
			int sin = 0;
			// Angles over 180 read the table at 360 - a and negate the result, and the cosine is
			// the sine of angle + 90, wrapped the same way. Example: angle 200 gives sin =
			// -sinTable[160], and the cosine comes from 290, giving -sinTable[70].
			if (( rotationAngle1 > 180 )) {
				rotationAngle1 = ( 360 - rotationAngle1 );
				sin = ( -( global::evtedor.battle.MathUtils.sinTable[rotationAngle1] ) );
			}
			else {
				sin = global::evtedor.battle.MathUtils.sinTable[rotationAngle1];
			}
			
			int __temp_angle614602098 = ((int) (( rotationAngle + 90 )) );
			int rotation90Angle = ( ( (( ( __temp_angle614602098 % 360 ) + 360 )) ) % 360 );
			int cos = 0;
			if (( rotation90Angle > 180 )) {
				rotation90Angle = ( 360 - rotation90Angle );
				cos = ( -( global::evtedor.battle.MathUtils.sinTable[rotation90Angle] ) );
			}
			else {
				cos = global::evtedor.battle.MathUtils.sinTable[rotation90Angle];
			}
			
			// The offsets are divided by 1048576, with truncation toward zero.
			global::evtedor.battle.Vec2 hitPos = new global::evtedor.battle.Vec2(( this.target.posX + ( ( spreadDistance * sin ) / 1048576 ) ), ( this.target.posY + ( ( spreadDistance * cos ) / 1048576 ) ));
			int speed = this.def.projectileSpeed;
			int dX = ( this.posX - hitPos.x );
			int dY = ( this.posY - hitPos.y );
			double dist = global::System.Math.Sqrt(((double) (( ( (( dX * dX )) + (( dY * dY )) ) )) ));
			// Truncated distance times 1000, divided by projectileSpeed.
			int flightTime = ((int) (( ( ((int) (dist) ) * 1000 ) / speed )) );
			if (( ((( global::evtedor.battle.State.instance.eventHandler != default(object) ))) )) {
				global::evtedor.battle.State.instance.eventHandler.UnitShotAt(this.id, new global::evtedor.battle.Vec2f((hitPos.x / 8.0), (hitPos.y / 8.0)), flightTime);
			}
			
			// Damage is fixed now, but targets are chosen only on landing, so units that move in
			// or out of range meanwhile change who is hit.
			int damage = this.getDamageInstance();
			global::evtedor.battle.State.instance.scheduler.addTimeout(( ((int) (( global::evtedor.battle.State.instance.time + flightTime )) ) ), new global::evtedor.battle.entities.units.Tank_shoot_27__Fun(hitPos, damage, _gthis));
		}
		
		
		/// <summary>
		/// Dynamic lookup returns closures for damageUnits and shoot, and other hashes go to Unit.
		/// </summary>
		public override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 121853568:
				{
					return new global::haxe.lang.Closure(this, "damageUnits", 121853568);
				}
				
				
				case 2082963935:
				{
					return new global::haxe.lang.Closure(this, "shoot", 2082963935);
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// damageUnits is called with unboxed arguments, breaks out of the switch and returns null.
		/// shoot goes through slowCallField.
		/// </summary>
		public override   object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 121853568:
				{
					this.damageUnits(((global::evtedor.battle.UnitCollection) (dynargs[0]) ), ((global::evtedor.battle.Vec2) (dynargs[1]) ), global::haxe.lang.Runtime.toInt(dynargs[2]), ((global::haxe.root.Array) (dynargs[3]) ));
					break;
				}
				
				
				case 2082963935:
				{
					return global::haxe.lang.Runtime.slowCallField(this, field, dynargs);
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return default(object);
		}
		
		
	}
	public class Tank_damageUnits_8__Fun : global::haxe.lang.Function {
		public    global::haxe.root.Array targets;
		public    global::evtedor.battle.Vec2 hitPos;
		public    int damageRangeSq;
		public   Tank_damageUnits_8__Fun(global::haxe.root.Array targets, global::evtedor.battle.Vec2 hitPos, int damageRangeSq) : base(1, 1) {
			this.targets = targets;
			this.hitPos = hitPos;
			this.damageRangeSq = damageRangeSq;
		}
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			global::evtedor.battle.entities.Unit unit = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((global::evtedor.battle.entities.Unit) (((object) (__fn_float1) )) )) : (((global::evtedor.battle.entities.Unit) (__fn_dyn1) )) );
			// Dead units and INACTIVE units are left out, unlike in the shotgunner's cone test.
			if (((( unit.health > 0 ) && ( (object) (unit.state) != (object) global::evtedor.battle.UnitState.INACTIVE )))) {
				int dX = ( unit.posX - this.hitPos.x );
				int dY = ( unit.posY - this.hitPos.y );
				// The test is inclusive, so a unit exactly at range is hit. Example: an offset of
				// (6, 8) is 100 squared, and it is hit when damageRangeSq is 100.
				if (( ( ( (( dX * dX )) + (( dY * dY )) ) ) <= this.damageRangeSq )) {
					this.targets.push(unit);
				}
				
			}
			
			return ((double) (this.damageRangeSq) );
		}
		
		
	}
	/// <summary>
	/// Building callback for the landing: adds each live building whose extended rectangle lies
	/// strictly within range of the hit point.
	/// </summary>
	public class Tank_shoot_32__Fun : global::haxe.lang.Function {
		public    global::evtedor.battle.Vec2 hitPos;
		public    int damageRangeSq;
		public    global::haxe.root.Array affectedtargets;
		public   Tank_shoot_32__Fun(global::evtedor.battle.Vec2 hitPos, int damageRangeSq, global::haxe.root.Array affectedtargets) : base(1, 1) {
			this.hitPos = hitPos;
			this.damageRangeSq = damageRangeSq;
			this.affectedtargets = affectedtargets;
		}
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			global::evtedor.battle.entities.MapObject otherObject = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((global::evtedor.battle.entities.MapObject) (((object) (__fn_float1) )) )) : (((global::evtedor.battle.entities.MapObject) (__fn_dyn1) )) );
			global::evtedor.battle.entities.Building building = ( ((object) (otherObject) ) as global::evtedor.battle.entities.Building );
			if (((( building == default(object) ) || ( building.health <= 0 )))) {
				return ((double) (this.damageRangeSq) );
			}
			
			int x = this.hitPos.x;
			int y = this.hitPos.y;
			int minX = building.extMinX;
			int minY = building.extMinY;
			int maxX = building.extMaxX;
			int maxY = building.extMaxY;
			// Squared distance from the hit point to the rectangle, 0 inside it. Example: bounds
			// 0..10 by 0..10 and hit point (13, 14) give 9 + 16 = 25, which counts only if the
			// range is over 25.
			int dist = 0;
			if ((x < minX)) {
				int dx = ( minX - x );
				dist += ( dx * dx );
			}
			else if ((x > maxX)) {
				int dx1 = ( x - maxX );
				dist += ( dx1 * dx1 );
			}
			
			if ((y < minY)) {
				int dy = ( minY - y );
				dist += ( dy * dy );
			}
			else if ((y > maxY)) {
				int dy1 = ( y - maxY );
				dist += ( dy1 * dy1 );
			}
			
			// This test is strict, while the unit test is inclusive. Unlike the machine gunner,
			// every building in range is added and the range is always returned.
			if ((dist < this.damageRangeSq)) {
				this.affectedtargets.push(building);
			}
			
			return ((double) (this.damageRangeSq) );
		}
		
		
	}
	public class Tank_shoot_27__Fun : global::haxe.lang.Function {
		public    global::evtedor.battle.Vec2 hitPos;
		public    int damage;
		public    global::evtedor.battle.entities.units.Tank _gthis;
		public   Tank_shoot_27__Fun(global::evtedor.battle.Vec2 hitPos, int damage, global::evtedor.battle.entities.units.Tank _gthis) : base(0, 0) {
			this.hitPos = hitPos;
			this.damage = damage;
			this._gthis = _gthis;
		}
		
		public override   object __hx_invoke0_o() {
			// A unit without a squad hits attackers. A squad unit hits buildings first, then
			// defenders.
			global::evtedor.battle.UnitCollection targets = global::evtedor.battle.State.instance.attackers;
			global::haxe.root.Array affectedtargets = new global::haxe.root.Array();
			if (( this._gthis.squad != default(object) )) {
				// The range is read from the def at landing time.
				int range = this._gthis.def.damageRangeSq;
				global::evtedor.battle.State.instance.objects.query(this.hitPos.x, this.hitPos.y, range, new global::evtedor.battle.entities.units.Tank_shoot_32__Fun(this.hitPos, range, affectedtargets), default(global::haxe.lang.Function));
				targets = global::evtedor.battle.State.instance.defenders;
			}
			
			this._gthis.damageUnits(targets, this.hitPos, this._gthis.def.damageRangeSq, affectedtargets);
			// With friendlyFire, a squad unit's hits on attackers go into the same list.
			if (( ( this._gthis.squad != default(object) ) && this._gthis.def.friendlyFire )) {
				this._gthis.damageUnits(global::evtedor.battle.State.instance.attackers, this.hitPos, this._gthis.def.damageRangeSq, affectedtargets);
			}
			
			// One damage pass runs over all collected targets, and shotDone gets the hit point and
			// def.damageRangeSq.
			int realDamage = this._gthis.damageMultipleTargets(affectedtargets, this.damage);
			this._gthis.shotDone(this.damage, realDamage, this.hitPos.x, this.hitPos.y, this._gthis.def.damageRangeSq);
			return null;
		}
		
		
	}
}
