/*
 * Fires a scattered shot in two stages. At fire time, shoot offsets the hit point from the target
 * by a random draw and picks a single victim: the target if it is a unit, otherwise the first live
 * building within damage range of the hit point. It then reports the shot and schedules the
 * landing. When the flight time has passed, the scheduled callback damages that victim and reports
 * the result through shotDone. One-element arrays carry the chosen victim from the query callback
 * to the landing callback.
 */
using haxe.lang;
namespace evtedor.battle.entities.units{
	/// <summary>
	/// Attacking unit whose bullets scatter within its spread around the target. A shot at a
	/// unit hits that unit; a shot at a building hits the first live building within damage range
	/// of the point it lands on, which may be a neighbour of the target.
	/// </summary>
	public class MachineGunner : global::evtedor.battle.entities.Unit {
		public MachineGunner(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		/// <summary>
		/// Passes the empty marker so the base does no setup of its own, then runs the static
		/// initializer chain, which ends in Unit's initializer with every argument forwarded.
		/// </summary>
		public MachineGunner(global::evtedor.battle.UnitDef def, int posX, int posY, global::evtedor.battle.Squad squad, int id, global::evtedor.battle.UnitStats stats, int savedHealth): base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.battle.entities.units.MachineGunner.__hx_ctor_evtedor_battle_entities_units_MachineGunner(this, def, posX, posY, squad, id, stats, savedHealth);
		}
		
		protected static void __hx_ctor_evtedor_battle_entities_units_MachineGunner(global::evtedor.battle.entities.units.MachineGunner __hx_this, global::evtedor.battle.UnitDef def, int posX, int posY, global::evtedor.battle.Squad squad, int id, global::evtedor.battle.UnitStats stats, int savedHealth) {
			global::evtedor.battle.entities.Unit.__hx_ctor_evtedor_battle_entities_Unit(__hx_this, def, posX, posY, squad, id, stats, savedHealth);
		}
		
		
		public override   void shoot() {
			global::evtedor.battle.entities.units.MachineGunner _gthis = this;
			// The same spread draw as the tank: a radius evenly over the disc and a whole degree
			// angle, from the shared battle random sequence.
			global::evtedor.battle.State.instance.random = ( ( ( ( global::evtedor.battle.State.instance.random * 9301 ) + 49297 ) & 134217727 ) % 233280 );
			// Scales the draw to 0..4095, takes its square root and multiplies by spread/64,
			// giving a distance from 0 up to spread. Example: random 58320 gives 58320*4096/233280
			// = 1024, whose root is 32, and with spread 80 the distance is 32*80/64 = 40.
			int spreadDistance = ((int) (( ( global::System.Math.Sqrt(((double) (( ( global::evtedor.battle.State.instance.random * 4096 ) / 233280 )) )) * this.def.spread ) / 64.0 )) );
			// Each shot consumes exactly two draws, so adding, removing or reordering one shifts
			// every later random result of the battle.
			global::evtedor.battle.State.instance.random = ( ( ( ( global::evtedor.battle.State.instance.random * 9301 ) + 49297 ) & 134217727 ) % 233280 );
			int angle = ( ( global::evtedor.battle.State.instance.random * 360 ) / 233280 );
			int a1 = ( ( ( angle % 360 ) + 360 ) % 360 );
			// sinTable is read only for 0..180, and larger angles use sin(a) = -sin(360 - a), so
			// angle 300 reads -sinTable[60]. The cosine below is the sine of angle + 90, wrapped
			// the same way, so 300 gives a2 = 30.
			int sin = ( ( a1 > 180 ) ? ( -( global::evtedor.battle.MathUtils.sinTable[( 360 - a1 )] ) ) : global::evtedor.battle.MathUtils.sinTable[a1] );
			int a2 = ( ( ( ( angle + 90 ) % 360 ) + 360 ) % 360 );
			int cos = ( ( a2 > 180 ) ? ( -( global::evtedor.battle.MathUtils.sinTable[( 360 - a2 )] ) ) : global::evtedor.battle.MathUtils.sinTable[a2] );
			// Sine moves x and cosine moves y. Each product is divided by 1048576 with integer
			// division, which truncates toward zero.
			int hitPos_x = ( this.target.posX + ( ( spreadDistance * sin ) / 1048576 ) );
			int hitPos_y = ( this.target.posY + ( ( spreadDistance * cos ) / 1048576 ) );
			// Null unless the target is a Unit. A unit target is always the victim, whatever the
			// spread, and the hit point then only sets the reported impact and the flight time.
			global::evtedor.battle.entities.Unit[] unitHit = new global::evtedor.battle.entities.Unit[]{( ((object) (this.target) ) as global::evtedor.battle.entities.Unit )};
			global::evtedor.battle.entities.Building[] objHit = new global::evtedor.battle.entities.Building[1];
			if (( unitHit[0] == default(object) )) {
				int damageRangeSq = this.def.damageRangeSq;
				// The building search runs now, at fire time. If no building qualifies, objHit[0]
				// stays null and the landing does nothing.
				global::evtedor.battle.State.instance.objects.query(hitPos_x, hitPos_y, damageRangeSq, new global::evtedor.battle.entities.units.MachineGunner_shoot_33__Fun(objHit, hitPos_y, hitPos_x, damageRangeSq), default(global::haxe.lang.Function));
			}
			
			int dX = ( this.posX - hitPos_x );
			int dY = ( this.posY - hitPos_y );
			// Truncated shooter-to-hit-point distance times 1000, divided by projectileSpeed.
			// Example: dX 300 and dY 400 give 500, and speed 250 gives 2000.
			int flightTime = ( ( ((int) (global::System.Math.Sqrt(((double) (( ( dX * dX ) + ( dY * dY ) )) ))) ) * 1000 ) / this.def.projectileSpeed );
			if (( global::evtedor.battle.State.instance.eventHandler != default(global::evtedor.battle.IEventHandler) )) {
				global::evtedor.battle.State.instance.eventHandler.UnitShotAt(this.id, new global::evtedor.battle.Vec2f(( hitPos_x / 8.0 ), ( hitPos_y / 8.0 )), flightTime);
			}
			
			int damage = this.getDamageInstance();
			global::evtedor.battle.State.instance.scheduler.addTimeout(( global::evtedor.battle.State.instance.time + flightTime ), new global::evtedor.battle.entities.units.MachineGunner_shoot_54__Fun(unitHit, objHit, damage, _gthis));
		}
		
		
	}
	public class MachineGunner_shoot_33__Fun : global::haxe.lang.Function {
		public    global::evtedor.battle.entities.Building[] objHit;
		public    int hitPos_y;
		public    int hitPos_x;
		public    int damageRangeSq;
		public   MachineGunner_shoot_33__Fun(global::evtedor.battle.entities.Building[] objHit, int hitPos_y, int hitPos_x, int damageRangeSq) : base(1, 1) {
			this.objHit = objHit;
			this.hitPos_y = hitPos_y;
			this.hitPos_x = hitPos_x;
			this.damageRangeSq = damageRangeSq;
		}
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// Uses the dynamic argument unless it is the runtime's undefined marker, in which case
			// the double argument is cast instead.
			global::evtedor.battle.entities.MapObject o = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((global::evtedor.battle.entities.MapObject) (((object) (__fn_float1) )) )) : (((global::evtedor.battle.entities.MapObject) (__fn_dyn1) )) );
			global::evtedor.battle.entities.Building b = ( ((object) (o) ) as global::evtedor.battle.entities.Building );
			if (((( b == default(object) ) || ( b.health <= 0 )))) {
				return ((double) (this.damageRangeSq) );
			}
			
			int x = this.hitPos_x;
			int y = this.hitPos_y;
			int minX = b.extMinX;
			int minY = b.extMinY;
			int maxX = b.extMaxX;
			int maxY = b.extMaxY;
			// Squared distance from the hit point to the building's extended rectangle, 0 when the
			// point is inside it. Example: rectangle 10..20 by 10..20 and point (25, 8) give 5*5 +
			// 2*2 = 29.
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
			
			// Strict less-than, so a building exactly at damage range is missed. A match
			// overwrites objHit[0] and returns -1 instead of the range.
			if ((dist < this.damageRangeSq)) {
				this.objHit[0] = b;
				return -1;
			}
			
			return ((double) (this.damageRangeSq) );
		}
		
		
	}
	public class MachineGunner_shoot_54__Fun : global::haxe.lang.Function {
		public    global::evtedor.battle.entities.Unit[] unitHit;
		public    global::evtedor.battle.entities.Building[] objHit;
		public    int damage;
		public    global::evtedor.battle.entities.units.MachineGunner _gthis;
		public   MachineGunner_shoot_54__Fun(global::evtedor.battle.entities.Unit[] unitHit, global::evtedor.battle.entities.Building[] objHit, int damage, global::evtedor.battle.entities.units.MachineGunner _gthis) : base(0, 0) {
			this.unitHit = unitHit;
			this.objHit = objHit;
			this.damage = damage;
			this._gthis = _gthis;
		}
		
		public override   object __hx_invoke0_o() {
			// A unit victim takes precedence, and a building is damaged only when there is no unit
			// victim. With neither, nothing is damaged or reported.
			if (( this.unitHit[0] != default(object) )) {
				int __temp_stmt1016230488 = default(int);
				{
					int realDmg = this._gthis.damageTarget(this.unitHit[0], this.damage);
					__temp_stmt1016230488 = realDmg;
				}
				
				// Reports the requested damage and the amount damageTarget returned at the
				// victim's current position, not at the scattered hit point, with 0 as the last
				// argument.
				this._gthis.shotDone(this.damage, __temp_stmt1016230488, this.unitHit[0].posX, this.unitHit[0].posY, 0);
			}
			else if (( this.objHit[0] != default(object) )) {
				int __temp_stmt1016230571 = default(int);
				{
					int realDmg1 = this._gthis.damageTarget(this.objHit[0], this.damage);
					__temp_stmt1016230571 = realDmg1;
				}
				
				this._gthis.shotDone(this.damage, __temp_stmt1016230571, this.objHit[0].posX, this.objHit[0].posY, 0);
			}
			
			return null;
		}
		
		
	}
}
