/*
 * A turret whose shots scatter around the target. doShoot draws two values from the State's shared
 * random sequence, one for distance and one for angle, moves the aim point by that offset, and
 * looks for an attacker within damageRangeSq of it. If one is found the hit is scheduled after the
 * travel time and counted through registerHit and shotDone; otherwise only a shot at the empty
 * point is reported. Each shot advances State.instance.random twice, so adding or removing a draw
 * changes every later random value in the battle.
 */
using System;
using haxe.root;

namespace evtedor.battle.entities.objects {
	public class MachineGun : global::evtedor.battle.entities.objects.Turret {
		public MachineGun(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		public MachineGun(global::evtedor.battle.MapObjectDef def, global::evtedor.battle.ObjectState desc, int id) : base(global::haxe.lang.EmptyObject.EMPTY) {
			unchecked {
				global::evtedor.battle.entities.objects.MachineGun.__hx_ctor_evtedor_battle_entities_objects_MachineGun(this, def, desc, id);
			}
		}
		
		protected static void __hx_ctor_evtedor_battle_entities_objects_MachineGun(global::evtedor.battle.entities.objects.MachineGun __hx_this, global::evtedor.battle.MapObjectDef def, global::evtedor.battle.ObjectState desc, int id) {
			unchecked {
				global::evtedor.battle.entities.objects.Turret.__hx_ctor_evtedor_battle_entities_objects_Turret(__hx_this, def, desc, id);
			}
		}
		
		public override void doShoot(int damage) {
			global::evtedor.battle.entities.objects.MachineGun _gthis = this;
			int dx = ( this.posX - this.target.posX );
			int dy = ( this.posY - this.target.posY );
			// Spread grows with distance: def.spread * distance / def.rangeMax, so a target at the
			// maximum range gets the full spread and one halfway gets half. rangeMax must not be
			// zero.
			int spread = (int) ((( ( ( this.def.spread * ((int) (global::System.Math.Sqrt((double) ( ( ( dx * dx ) + ( dy * dy ) ) ))) ) )) / this.def.rangeMax )));
			// Next value in the shared sequence, in 0..233279. The multiply can pass int range and
			// wrap in this unchecked block; the mask keeps the low 27 bits, so the result is never
			// negative. From 0 the next value is 49297.
			global::evtedor.battle.State.instance.random = ( ( ( ( ( ( ( global::evtedor.battle.State.instance.random * 9301 ) + 49297 ) ) & 134217727 ) )) % 233280 );
			// Scales the value to 0..4095; 49297 gives 865.
			int h = ( ( global::evtedor.battle.State.instance.random * 4096 ) / 233280 );
			double rangeFactor = global::System.Math.Sqrt((double) (h));
			// The square root of 0..4095 lies below 64, so dividing by 64 gives a distance from 0
			// up to just under spread; the root spreads hits evenly over the disc's area instead
			// of bunching them at its centre. With h 865 and spread 20 the result is 9.
			int randomRange = (int) (((( rangeFactor * spread )) / ((double) (64) )));
			global::evtedor.battle.State.instance.random = ( ( ( ( ( ( ( global::evtedor.battle.State.instance.random * 9301 ) + 49297 ) ) & 134217727 ) )) % 233280 );
			// A second draw picks a whole-degree angle from 0 to 359.
			int n = ( ( global::evtedor.battle.State.instance.random * 360 ) / 233280 );
			int randomIndex = n;
			int i = randomIndex;
			// Wraps the angle into 0..359, with negative input handled too, before it is used as a
			// table index.
			i = ( ( ( ( ( ( i ) % 360 ) ) + 360 ) ) % 360 );
			int a = 0;
			int i1 = i;
			int i2 = i;
			// The table is read only for 0..180; for larger angles it uses the negative of the
			// value at 360 - i, so 270 reads index 90 and negates it.
			if (( i1 > 180 )) {
				i2 = ( 360 - i );
				a = ( - (global::evtedor.battle.MathUtils.sinTable[i2]) );
			} else {
				a = global::evtedor.battle.MathUtils.sinTable[i2];
			}
			
			int sin_i = a;
			// The value for the angle plus 90 degrees is looked up the same way and drives the y
			// offset.
			int i3 = ( ( randomIndex + 90 ) );
			i3 = ( ( ( ( ( i3 ) % 360 ) ) + 360 ) ) % 360;
			int a1 = 0;
			int i4 = i3;
			int i5 = i3;
			if (( i4 > 180 )) {
				i5 = ( 360 - i3 );
				a1 = ( - (global::evtedor.battle.MathUtils.sinTable[i5]) );
			} else {
				a1 = global::evtedor.battle.MathUtils.sinTable[i5];
			}
			
			int sin_i_90 = a1;
			int offsetX = 0;
			int offsetY = 0;
			offsetX = ( this.target.posX + ( ( ( randomRange * sin_i ) ) / 1048576 ) );
			offsetY = ( this.target.posY + ( ( ( randomRange * sin_i_90 ) ) / 1048576 ) );
			int damageRangeSq = this.def.damageRangeSq;
			// One-element array the query callback writes the hit unit into; it stays null when
			// nothing qualifies.
			global::evtedor.battle.entities.Unit[] unitHit = new global::evtedor.battle.entities.Unit[]{((global::evtedor.battle.entities.Unit) (default(global::evtedor.battle.entities.Unit)) )};
			int hitPos_y = offsetY;
			int hitPos_x = offsetX;
			// Searches around the scattered aim point, not around the target, so a wide shot can
			// hit a different attacker or no one.
			global::evtedor.battle.State.instance.attackers.query(offsetX, offsetY, damageRangeSq, ((global::haxe.lang.Function) (new global::evtedor.battle.entities.objects.MachineGun_doShoot_15__Fun(unitHit, hitPos_y, hitPos_x, damageRangeSq)) ), null);
			int projectileSpeed = this.def.projectileSpeed;
			int dx1 = ( this.posX - offsetX );
			int dy1 = ( this.posY - offsetY );
			// Travel time comes from the distance to the scattered point, in the same form as the
			// other turrets: distance * 1000 / projectileSpeed.
			int delay = (int) (( ((int) (global::System.Math.Sqrt((double) ( ( ( dx1 * dx1 ) + ( dy1 * dy1 ) ) ))) ) * 1000 ) / projectileSpeed);
			global::evtedor.battle.entities.Unit target1 = unitHit[0];
			// Only the hit path schedules damage and shotDone; the empty shot below only reports
			// the point and its delay.
			if (( unitHit[0] != default(global::evtedor.battle.entities.Unit) )) {
				if (( global::evtedor.battle.State.instance.eventHandler != default(global::evtedor.battle.IEventHandler) )) {
					global::evtedor.battle.State.instance.eventHandler.ObjectShotOn(this.id, target1.id, delay);
				}
				
				global::evtedor.battle.State.instance.scheduler.addTimeout(( global::evtedor.battle.State.instance.time + delay ), ((global::haxe.lang.Function) (new global::evtedor.battle.entities.objects.MachineGun_doShoot_28__Fun(unitHit, damage, _gthis)) ));
			}
			 else if (( global::evtedor.battle.State.instance.eventHandler != default(global::evtedor.battle.IEventHandler) )) {
				global::evtedor.battle.State.instance.eventHandler.ObjectShotAt(this.id, new global::evtedor.battle.Vec2f(( ((double) (offsetX) ) / ((double) (8) ) ), ( ((double) (offsetY) ) / ((double) (8) ) )), delay);
			}
			
		}
		
		/// <summary>
		/// Applies damage to the unit with this turret as the source and returns the amount
		/// takeDamage reports.
		/// </summary>
		public virtual int registerHit(global::evtedor.battle.entities.Unit unit, int damage) {
			unchecked {
				return unit.takeDamage(damage, default(int), this);
			}
		}
		
		
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 399718320:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "registerHit", 399718320)) );
					}
					
					
					case 794059348:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "doShoot", 794059348)) );
					}
					
					
					default:
					{
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Calls methods by hash: doShoot goes through slowCallField, registerHit gets its unit and
		/// int damage from dynargs.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			unchecked {
				switch (hash) {
					case 794059348:
					{
						return global::haxe.lang.Runtime.slowCallField(this, field, dynargs);
					}
					
					
					case 399718320:
					{
						return this.registerHit(((global::evtedor.battle.entities.Unit) (dynargs[0]) ), global::haxe.lang.Runtime.toInt(dynargs[1]));
					}
					
					
					default:
					{
						return base.__hx_invokeField(field, hash, dynargs);
					}
					
				}
				
			}
		}
		
	}
}
