/*
 * Fires a cone-shaped blast. shoot places the hit point at damageDist along the line to the
 * target, builds a four-point cone from the shooter to that point and schedules the landing. On
 * landing, the scheduled callback collects every target the cone touches: buildings first for
 * squad units, then units of the opposing collection, and also attackers when friendlyFire is set.
 * It damages them together through damageMultipleTargets and makes one shotDone report. The
 * spatial queries pair a per-item test with a node test against the cone.
 */
using System;
using haxe.lang;
namespace evtedor.battle.entities.units{
	public class Shotgunner : global::evtedor.battle.entities.Unit {
		public Shotgunner(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		public Shotgunner(global::evtedor.battle.UnitDef def, int posX, int posY, global::evtedor.battle.Squad squad, int id, global::evtedor.battle.UnitStats stats, int savedHealth): base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.battle.entities.units.Shotgunner.__hx_ctor_evtedor_battle_entities_units_Shotgunner(this, def, posX, posY, squad, id, stats, savedHealth);
		}
		
		protected static void __hx_ctor_evtedor_battle_entities_units_Shotgunner(global::evtedor.battle.entities.units.Shotgunner __hx_this, global::evtedor.battle.UnitDef def, int posX, int posY, global::evtedor.battle.Squad squad, int id, global::evtedor.battle.UnitStats stats, int savedHealth) {
			global::evtedor.battle.entities.Unit.__hx_ctor_evtedor_battle_entities_Unit(__hx_this, def, posX, posY, squad, id, stats, savedHealth);
		}
		
		
		/// <summary>
		/// Queries within damageDistSq of the hit point. Units are added only by whether their
		/// position lies inside the cone, with no health or state check here.
		/// </summary>
		public virtual   void damageUnits(global::evtedor.battle.UnitCollection units, global::evtedor.battle.Vec2 hitPos, global::haxe.root.Array cone, int damageDistSq, global::haxe.root.Array affectedTargets) {
			units.query(hitPos.x, hitPos.y, damageDistSq, new global::evtedor.battle.entities.units.Shotgunner_damageUnits_8__Fun(damageDistSq, cone, affectedTargets), new global::evtedor.battle.entities.units.Shotgunner_damageUnits_13__Fun(cone));
		}
		
		
		/// <summary>
		/// Returns shotPos, a side point, hitPos and the other side point, where the side points
		/// are the shot vector rotated by plus and minus half of def.damageAngle and anchored at
		/// the shooter. The far edge is therefore two straight sides meeting at hitPos rather than
		/// an arc.
		/// </summary>
		public virtual   global::haxe.root.Array getCone(global::evtedor.battle.Vec2 shotPos, global::evtedor.battle.Vec2 hitPos, int damageAngle) {
			// Halves the angle by shifting, which truncates odd values: 75 gives 37. Sine and
			// cosine then use the same 0..180 table mirror as the tank.
			int __temp_damageAngle3 = ((int) (( this.def.damageAngle >> 1 )) );
			int rotationAngle = ( ( (( ( __temp_damageAngle3 % 360 ) + 360 )) ) % 360 );
			int sin = 0;
			if (( rotationAngle > 180 )) {
				rotationAngle = ( 360 - rotationAngle );
				sin = ( -( global::evtedor.battle.MathUtils.sinTable[rotationAngle] ) );
			}
			else {
				sin = global::evtedor.battle.MathUtils.sinTable[rotationAngle];
			}
			
			int __temp_damageAngle4 = ((int) (( ( ( ((int) (( this.def.damageAngle >> 1 )) ) ) + 90 ) )) );
			int rotation90Angle = ( ( (( ( __temp_damageAngle4 % 360 ) + 360 )) ) % 360 );
			int cos = 0;
			if (( rotation90Angle > 180 )) {
				rotation90Angle = ( 360 - rotation90Angle );
				cos = ( -( global::evtedor.battle.MathUtils.sinTable[rotation90Angle] ) );
			}
			else {
				cos = global::evtedor.battle.MathUtils.sinTable[rotation90Angle];
			}
			
			// Rotates (dX, dY) in the usual 2D way: for +θ, x' = dX cos - dY sin and y' = dX sin +
			// dY cos, and for -θ the sine is negated. Each product is divided by 1048576 and
			// truncated.
			int dX = ( hitPos.x - shotPos.x );
			int dY = ( hitPos.y - shotPos.y );
			int dXSin90 = ( ( dX * sin ) / 1048576 );
			int dYSin90 = ( ( dY * sin ) / 1048576 );
			int dXCos90 = ( ( dX * cos ) / 1048576 );
			int dYCos90 = ( ( dY * cos ) / 1048576 );
			// Both side points keep about the length of the shot vector, so the cone reaches
			// roughly as far as hitPos on every side.
			return new global::haxe.root.Array(new object[]{shotPos, new global::evtedor.battle.Vec2(( shotPos.x + ( dXCos90 - dYSin90 ) ), ( shotPos.y + ( dXSin90 + dYCos90 ) )), hitPos, new global::evtedor.battle.Vec2(( shotPos.x + ( dXCos90 + dYSin90 ) ), ( shotPos.y + ( -dXSin90 + dYCos90 ) ))});
		}
		
		
		public override   void shoot() {
			global::evtedor.battle.entities.units.Shotgunner _gthis = this;
			global::evtedor.battle.Vec2 shotPos = new global::evtedor.battle.Vec2(this.posX, this.posY);
			int dX = ( this.target.posX - shotPos.x );
			int dY = ( this.target.posY - shotPos.y );
			// This truncated distance is used only to normalise the direction.
			int dist = ((int) (global::System.Math.Sqrt(((double) (( ( (( dX * dX )) + (( dY * dY )) ) )) ))) );
			global::evtedor.battle.Vec2 hitPos = default(global::evtedor.battle.Vec2);
			// When the target sits on the shooter, the hit point is the shooter itself and the
			// cone collapses to a point.
			if (( dist == 0 )) {
				hitPos = shotPos;
			}
			else {
				// Multiplying before dividing keeps precision. Example: a target 30, 40 away
				// (distance 50) with damageDist 100 gives a hit point 60, 80 from the shooter,
				// beyond the target. The hit point lies about damageDist away, whatever the
				// target's distance.
				int damageDist = this.def.damageDist;
				dX *= damageDist;
				dY *= damageDist;
				dX /= dist;
				dY /= dist;
				hitPos = new global::evtedor.battle.Vec2(( dX + shotPos.x ), ( dY + shotPos.y ));
			}
			
			int speed = this.def.projectileSpeed;
			int dX1 = ( this.posX - hitPos.x );
			int dY1 = ( this.posY - hitPos.y );
			double dist1 = global::System.Math.Sqrt(((double) (( ( (( dX1 * dX1 )) + (( dY1 * dY1 )) ) )) ));
			// The flight covers about damageDist, so flight time is about damageDist * 1000 /
			// projectileSpeed, or 0 when the target sits on the shooter.
			int flightTime = ((int) (( ( ((int) (dist1) ) * 1000 ) / speed )) );
			global::haxe.root.Array cone = this.getCone(shotPos, hitPos, this.def.damageAngle);
			// Cone, query radius and damage are fixed at fire time. Who is inside the cone is
			// decided at landing, from positions at that moment.
			int damageDistSq = ( this.def.damageDist * this.def.damageDist );
			int damage = this.getDamageInstance();
			if (( ((( global::evtedor.battle.State.instance.eventHandler != default(object) ))) )) {
				global::evtedor.battle.State.instance.eventHandler.UnitShotAt(this.id, new global::evtedor.battle.Vec2f((hitPos.x / 8.0), (hitPos.y / 8.0)), flightTime);
			}
			
			global::evtedor.battle.State.instance.scheduler.addTimeout(( ((int) (( global::evtedor.battle.State.instance.time + flightTime )) ) ), new global::evtedor.battle.entities.units.Shotgunner_shoot_42__Fun(hitPos, damageDistSq, damage, cone, _gthis));
		}
		
		
		/// <summary>
		/// Dynamic lookup returns closures for damageUnits, getCone and shoot, and other hashes go
		/// to Unit.
		/// </summary>
		public override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 121853568:
				{
					return new global::haxe.lang.Closure(this, "damageUnits", 121853568);
				}
				
				
				case 340224409:
				{
					return new global::haxe.lang.Closure(this, "getCone", 340224409);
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
		/// Dynamic calls: damageUnits and getCone are called with unboxed arguments and shoot goes
		/// through slowCallField. damageUnits breaks out of the switch and returns null.
		/// </summary>
		public override   object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 121853568:
				{
					this.damageUnits(((global::evtedor.battle.UnitCollection) (dynargs[0]) ), ((global::evtedor.battle.Vec2) (dynargs[1]) ), ((global::haxe.root.Array) (dynargs[2]) ), global::haxe.lang.Runtime.toInt(dynargs[3]), ((global::haxe.root.Array) (dynargs[4]) ));
					break;
				}
				
				
				case 340224409:
				{
					return this.getCone(((global::evtedor.battle.Vec2) (dynargs[0]) ), ((global::evtedor.battle.Vec2) (dynargs[1]) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[2])) ));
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
	/// <summary>
	/// Adds each unit whose position lies inside the cone polygon, and returns the query radius
	/// unchanged.
	/// </summary>
	public class Shotgunner_damageUnits_8__Fun : global::haxe.lang.Function {
		public    int damageDistSq;
		public    global::haxe.root.Array cone;
		public    global::haxe.root.Array affectedTargets;
		public   Shotgunner_damageUnits_8__Fun(int damageDistSq, global::haxe.root.Array cone, global::haxe.root.Array affectedTargets) : base(1, 1) {
			this.damageDistSq = damageDistSq;
			this.cone = cone;
			this.affectedTargets = affectedTargets;
		}
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			global::evtedor.battle.entities.Unit unit = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((global::evtedor.battle.entities.Unit) (((object) (__fn_float1) )) )) : (((global::evtedor.battle.entities.Unit) (__fn_dyn1) )) );
			if (global::evtedor.battle.MathUtils.ptInPoly(unit.posX, unit.posY, this.cone)) {
				this.affectedTargets.push(unit);
			}
			
			return ((double) (this.damageDistSq) );
		}
		
		
	}
	/// <summary>
	/// Node test for the query: reports whether the node's bounding rectangle intersects the cone.
	/// </summary>
	public class Shotgunner_damageUnits_13__Fun : global::haxe.lang.Function {
		public    global::haxe.root.Array cone;
		public   Shotgunner_damageUnits_13__Fun(global::haxe.root.Array cone) : base(1, 0) {
			this.cone = cone;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::evtedor.battle.BVHNode node = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((global::evtedor.battle.BVHNode) (((object) (__fn_float1) )) )) : (((global::evtedor.battle.BVHNode) (__fn_dyn1) )) );
			return global::evtedor.battle.MathUtils.intersectRectPoly(node.minX, node.minY, node.maxX, node.maxY, this.cone);
		}
		
		
	}
	public class Shotgunner_shoot_50__Fun : global::haxe.lang.Function {
		public    int damageDistSq;
		public    global::haxe.root.Array cone;
		public    global::haxe.root.Array affectedTargets;
		public   Shotgunner_shoot_50__Fun(int damageDistSq, global::haxe.root.Array cone, global::haxe.root.Array affectedTargets) : base(1, 1) {
			this.damageDistSq = damageDistSq;
			this.cone = cone;
			this.affectedTargets = affectedTargets;
		}
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			global::evtedor.battle.entities.MapObject otherObject = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((global::evtedor.battle.entities.MapObject) (((object) (__fn_float1) )) )) : (((global::evtedor.battle.entities.MapObject) (__fn_dyn1) )) );
			global::evtedor.battle.entities.Building building = ( ((object) (otherObject) ) as global::evtedor.battle.entities.Building );
			// Non-building objects and destroyed buildings are passed over.
			if (((( building == default(object) ) || ( building.health <= 0 )))) {
				return ((double) (this.damageDistSq) );
			}
			
			// Uses the building's own bounds, not its extended bounds, and counts the building on
			// any overlap with the cone.
			if (global::evtedor.battle.MathUtils.intersectRectPoly(building.minX, building.minY, building.maxX, building.maxY, this.cone)) {
				this.affectedTargets.push(building);
			}
			
			return ((double) (this.damageDistSq) );
		}
		
		
	}
	/// <summary>
	/// The same node test as in damageUnits, used for the buildings query.
	/// </summary>
	public class Shotgunner_shoot_60__Fun : global::haxe.lang.Function {
		public    global::haxe.root.Array cone;
		public   Shotgunner_shoot_60__Fun(global::haxe.root.Array cone) : base(1, 0) {
			this.cone = cone;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::evtedor.battle.BVHNode node1 = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((global::evtedor.battle.BVHNode) (((object) (__fn_float1) )) )) : (((global::evtedor.battle.BVHNode) (__fn_dyn1) )) );
			return global::evtedor.battle.MathUtils.intersectRectPoly(node1.minX, node1.minY, node1.maxX, node1.maxY, this.cone);
		}
		
		
	}
	public class Shotgunner_shoot_42__Fun : global::haxe.lang.Function {
		public    global::evtedor.battle.Vec2 hitPos;
		public    int damageDistSq;
		public    int damage;
		public    global::haxe.root.Array cone;
		public    global::evtedor.battle.entities.units.Shotgunner _gthis;
		public   Shotgunner_shoot_42__Fun(global::evtedor.battle.Vec2 hitPos, int damageDistSq, int damage, global::haxe.root.Array cone, global::evtedor.battle.entities.units.Shotgunner _gthis) : base(0, 0) {
			this.hitPos = hitPos;
			this.damageDistSq = damageDistSq;
			this.damage = damage;
			this.cone = cone;
			this._gthis = _gthis;
		}
		
		public override   object __hx_invoke0_o() {
			global::haxe.root.Array affectedTargets = new global::haxe.root.Array();
			global::evtedor.battle.UnitCollection targets = default(global::evtedor.battle.UnitCollection);
			// A unit without a squad hits the attackers. A squad unit hits the defenders and also
			// the buildings around the hit point, and the buildings are collected first.
			if (( this._gthis.squad == default(object) )) {
				targets = global::evtedor.battle.State.instance.attackers;
			}
			else {
				targets = global::evtedor.battle.State.instance.defenders;
				global::evtedor.battle.State.instance.objects.query(this.hitPos.x, this.hitPos.y, this.damageDistSq, new global::evtedor.battle.entities.units.Shotgunner_shoot_50__Fun(this.damageDistSq, this.cone, affectedTargets), new global::evtedor.battle.entities.units.Shotgunner_shoot_60__Fun(this.cone));
			}
			
			this._gthis.damageUnits(targets, this.hitPos, this.cone, this.damageDistSq, affectedTargets);
			// With friendlyFire, squad units also hit attackers, which are added to the same list.
			if (( ( this._gthis.squad != default(object) ) && this._gthis.def.friendlyFire )) {
				this._gthis.damageUnits(global::evtedor.battle.State.instance.attackers, this.hitPos, this.cone, this.damageDistSq, affectedTargets);
			}
			
			// All collected targets take one damage pass. shotDone then reports at the hit point,
			// with def.damageRangeSq rather than damageDistSq as its last argument.
			int realDamage = this._gthis.damageMultipleTargets(affectedTargets, this.damage);
			this._gthis.shotDone(this.damage, realDamage, this.hitPos.x, this.hitPos.y, this._gthis.def.damageRangeSq);
			return null;
		}
		
		
	}
}
