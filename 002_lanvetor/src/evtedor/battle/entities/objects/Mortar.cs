/*
 * A turret that fires at a fixed point. doShoot takes the target's position at firing time,
 * reports a shot at that point with its travel delay, and schedules an explosion there. The
 * explosion damages attackers near the point, not the target itself, so a target that moves away
 * during the flight can escape.
 */
using System;
using haxe.root;

namespace evtedor.battle.entities.objects {
	public class Mortar : global::evtedor.battle.entities.objects.Turret {
		public Mortar(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		public Mortar(global::evtedor.battle.MapObjectDef def, global::evtedor.battle.ObjectState desc, int id) : base(global::haxe.lang.EmptyObject.EMPTY) {
			unchecked {
				global::evtedor.battle.entities.objects.Mortar.__hx_ctor_evtedor_battle_entities_objects_Mortar(this, def, desc, id);
			}
		}
		
		protected static void __hx_ctor_evtedor_battle_entities_objects_Mortar(global::evtedor.battle.entities.objects.Mortar __hx_this, global::evtedor.battle.MapObjectDef def, global::evtedor.battle.ObjectState desc, int id) {
			unchecked {
				global::evtedor.battle.entities.objects.Turret.__hx_ctor_evtedor_battle_entities_objects_Turret(__hx_this, def, desc, id);
			}
		}
		
		/// <summary>
		/// The aim point is copied when the shot is fired; later movement of the target does not
		/// change where the shell lands.
		/// </summary>
		public override void doShoot(int damage) {
			global::evtedor.battle.entities.objects.Mortar _gthis = this;
			int targetX = 0;
			targetX = this.target.posX;
			int targetY = 0;
			targetY = this.target.posY;
			int projectileSpeed = this.def.projectileSpeed;
			int dx = ( this.posX - targetX );
			int dy = ( this.posY - targetY );
			// Travel time in milliseconds: a distance of 50 at projectileSpeed 100 gives 500.
			// projectileSpeed must not be zero.
			int delay = (int) (( ((int) (global::System.Math.Sqrt((double) ( ( ( dx * dx ) + ( dy * dy ) ) ))) ) * 1000 ) / projectileSpeed);
			if (( global::evtedor.battle.State.instance.eventHandler != default(global::evtedor.battle.IEventHandler) )) {
				global::evtedor.battle.State.instance.eventHandler.ObjectShotAt(this.id, new global::evtedor.battle.Vec2f(( ((double) (targetX) ) / ((double) (8) ) ), ( ((double) (targetY) ) / ((double) (8) ) )), delay);
			}
			
			// The explosion callback receives the copied point and damage along with the turret.
			global::evtedor.battle.State.instance.scheduler.addTimeout(( global::evtedor.battle.State.instance.time + delay ), ((global::haxe.lang.Function) (new global::evtedor.battle.entities.objects.Mortar_doShoot_13__Fun(targetY, targetX, damage, _gthis)) ));
		}
		
		
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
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
