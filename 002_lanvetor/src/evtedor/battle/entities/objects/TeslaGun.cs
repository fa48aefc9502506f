/*
 * A turret that fires at its current target's exact position. doShoot fixes the target point when
 * the shot starts and computes the flight time from the distance and projectileSpeed. It announces
 * the shot to the event handler if one is set, then schedules TeslaGun_doShoot_13__Fun to run at
 * landing. __hx_getField returns doShoot as a closure for its hash and passes other fields to
 * Turret.
 */
using System;
using haxe.lang;
using evtedor.battle.effects;

namespace evtedor.battle.entities.objects {
	public class TeslaGun : evtedor.battle.entities.objects.Turret {
		public TeslaGun(EmptyObject empty) : base(((EmptyObject) (EmptyObject.EMPTY) )) {
			unchecked {
			}
			#line default
		}
		
		
		public TeslaGun(evtedor.battle.MapObjectDef def, evtedor.battle.ObjectState desc, int id) : base(((EmptyObject) (EmptyObject.EMPTY) )) {
			unchecked {
				evtedor.battle.entities.objects.TeslaGun.__hx_ctor_evtedor_battle_entities_objects_TeslaGun(this, def, desc, id);
			}
			#line default
		}
		
		
		protected static void __hx_ctor_evtedor_battle_entities_objects_TeslaGun(evtedor.battle.entities.objects.TeslaGun __temp_me140, evtedor.battle.MapObjectDef def, evtedor.battle.ObjectState desc, int id) {
			unchecked {
				evtedor.battle.entities.objects.Turret.__hx_ctor_evtedor_battle_entities_objects_Turret(__temp_me140, def, desc, id);
			}
			#line default
		}
		
		
		public override void doShoot(int damage) {
			unchecked {
				evtedor.battle.entities.objects.TeslaGun _gthis = this;
				int targetPoint_y = 0;
				int targetPoint_x = 0;
				// The position is copied now, so a target that moves during flight leaves the
				// strike at its old point.
				targetPoint_x = this.target.posX;
				targetPoint_y = this.target.posY;
				int shellSpeed = this.def.projectileSpeed;
				int dx = this.posX - targetPoint_x;
				int dy = this.posY - targetPoint_y;
				// Flight time is the truncated distance times 1000, divided by projectileSpeed; a
				// distance of 50 at speed 500 gives 100.
				int travelTime = ((int) (((int) (((int) (global::System.Math.Sqrt(((double) (((dx * dx) + (dy * dy))) )) )) * 1000)) / shellSpeed) );
				if (( evtedor.battle.State.instance.eventHandler != null )) {
					// Coordinates are divided by 8 into doubles only for this event; the scheduled
					// strike keeps the integer point.
					evtedor.battle.State.instance.eventHandler.ObjectShotAt(this.id, new Vec2f((((double) (targetPoint_x) ) / 8), (((double) (targetPoint_y) ) / 8)), travelTime);
				}
				
				evtedor.battle.State.instance.scheduler.addTimeout(( evtedor.battle.State.instance.time + travelTime ), ((evtedor.battle.entities.objects.TeslaGun_doShoot_13__Fun) (new evtedor.battle.entities.objects.TeslaGun_doShoot_13__Fun(targetPoint_y, targetPoint_x, damage, _gthis) )));
			}
			#line default
		}
		
		
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
				    case 794059348:
				    {
				    	return ((haxe.lang.Closure) (new haxe.lang.Closure(this, "doShoot", (int) 794059348)) );
				    }
				    
				    default:
				    {
				    	return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
				    }
				
				}
			}
			#line default
		}
		
	}
}


#line default
