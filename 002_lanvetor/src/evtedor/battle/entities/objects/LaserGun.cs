/*
 * A turret that fires an instant beam of fixed length toward its target. doShoot works out the
 * beam's end point, reports it, and lets a raycast callback damage each attacker near the beam
 * while adding up the damage dealt, then passes that total to shotDone in the same call. miss
 * works out the same end point but only reports the shot, dealing no damage.
 */
using System;
using haxe.root;

namespace evtedor.battle.entities.objects {
	public class LaserGun : global::evtedor.battle.entities.objects.Turret {
		public LaserGun(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		public LaserGun(global::evtedor.battle.MapObjectDef def, global::evtedor.battle.ObjectState desc, int id) : base(global::haxe.lang.EmptyObject.EMPTY) {
			unchecked {
				global::evtedor.battle.entities.objects.LaserGun.__hx_ctor_evtedor_battle_entities_objects_LaserGun(this, def, desc, id);
			}
		}
		
		protected static void __hx_ctor_evtedor_battle_entities_objects_LaserGun(global::evtedor.battle.entities.objects.LaserGun __hx_this, global::evtedor.battle.MapObjectDef def, global::evtedor.battle.ObjectState desc, int id) {
			unchecked {
				global::evtedor.battle.entities.objects.Turret.__hx_ctor_evtedor_battle_entities_objects_Turret(__hx_this, def, desc, id);
			}
		}
		
		/// <summary>
		/// The end point is def.damageDist away from the turret along the line to the target, so
		/// the beam can reach past the target or stop short of it.
		/// </summary>
		public override void doShoot(int damage) {
			global::evtedor.battle.entities.objects.LaserGun _gthis = this;
			int startX = this.posX;
			int startY = this.posY;
			int dx = ( this.target.posX - startX );
			int dy = ( this.target.posY - startY );
			// len is the truncated distance to the target, kept at least one so that the division
			// below stays defined when the target sits on the turret.
			int len = global::System.Math.Max(1, ((int) (global::System.Math.Sqrt((double) ( ( ( dx * dx ) + ( dy * dy ) ) ))) ));
			// Multiplying before dividing keeps integer precision: a turret at the origin, a
			// target at (30, 40) and damageDist 100 give len 50 and an end point of (60, 80).
			dx = ( dx * this.def.damageDist );
			dy = ( dy * this.def.damageDist );
			dx /= len;
			dy /= len;
			global::evtedor.battle.Vec2 end = new global::evtedor.battle.Vec2(( dx + startX ), ( dy + startY ));
			if (( global::evtedor.battle.State.instance.eventHandler != default(global::evtedor.battle.IEventHandler) )) {
				// The reported end point is divided by 8 into tile units and carries a delay of 0,
				// because the beam lands at once.
				global::evtedor.battle.State.instance.eventHandler.ObjectShotAt(this.id, new global::evtedor.battle.Vec2f(( ((double) (end.x) ) / ((double) (8) ) ), ( ((double) (end.y) ) / ((double) (8) ) )), 0);
			}
			
			int damageRangeSq = this.def.damageRangeSq;
			// A one-element array, so the raycast callback can add to a total that this method
			// reads back afterward.
			int[] totalAppliedDamage = new int[]{(default(int))};
			// The raycast covers the turret-to-end segment; the callback does its own exact
			// distance test against damageRangeSq.
			global::evtedor.battle.State.instance.attackers.raycast(this.posX, this.posY, end.x, end.y, this.def.damageRange, ((global::haxe.lang.Function) (new global::evtedor.battle.entities.objects.LaserGun_doShoot_13__Fun(totalAppliedDamage, end, damageRangeSq, damage, _gthis)) ));
			// shotDone gets the summed damage once all hits are made; it is 0 if no unit was hit.
			this.shotDone(totalAppliedDamage[0]);
		}
		
		/// <summary>
		/// Uses the same end-point computation as doShoot and reports the shot only; it neither
		/// applies damage nor calls shotDone.
		/// </summary>
		public override void miss() {
			int startX = this.posX;
			int startY = this.posY;
			int dx = ( this.target.posX - startX );
			int dy = ( this.target.posY - startY );
			int dx1 = dx;
			int dy1 = dy;
			int len = global::System.Math.Max(1, ((int) (global::System.Math.Sqrt((double) ( ( ( dx * dx ) + ( dy * dy ) ) ))) ));
			int damageDist = this.def.damageDist;
			dx1 = ( dx * damageDist );
			dy1 = ( dy * damageDist );
			dx1 /= len;
			dy1 /= len;
			int sx = ( dx1 + startX );
			int sy = ( dy1 + startY );
			if (( global::evtedor.battle.State.instance.eventHandler != default(global::evtedor.battle.IEventHandler) )) {
				global::evtedor.battle.State.instance.eventHandler.ObjectShotAt(this.id, new global::evtedor.battle.Vec2f(( ((double) (sx) ) / ((double) (8) ) ), ( ((double) (sy) ) / ((double) (8) ) )), 0);
			}
			
		}
		
		
		/// <summary>
		/// Reflection lookup: returns Closures for miss and doShoot and defers other names to
		/// Turret.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1214010108:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "miss", 1214010108)) );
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
		
	}
}
