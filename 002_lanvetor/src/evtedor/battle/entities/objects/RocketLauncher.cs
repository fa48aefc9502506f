/*
 * A turret whose shots land off target. doShoot draws two values from the battle state's shared
 * random sequence, one for the miss distance and one for its direction. From these it computes the
 * landing point and the flight time, announces the shot to the event handler if one is set, and
 * schedules RocketLauncher_doShoot_14__Fun to deal splash damage on landing. __hx_getField returns
 * doShoot as a closure for its hash and leaves every other field to Turret.
 */
using System;
using haxe.lang;

namespace evtedor.battle.entities.objects {
	public class RocketLauncher : evtedor.battle.entities.objects.Turret {
		public RocketLauncher(EmptyObject empty) : base(((EmptyObject) (EmptyObject.EMPTY) )) {
			unchecked {
			}
			#line default
		}
		
		
		public RocketLauncher(evtedor.battle.MapObjectDef def, evtedor.battle.ObjectState desc, int id) : base(((EmptyObject) (EmptyObject.EMPTY) )) {
			unchecked {
				evtedor.battle.entities.objects.RocketLauncher.__hx_ctor_evtedor_battle_entities_objects_RocketLauncher(this, def, desc, id);
			}
			#line default
		}
		
		
		protected static void __hx_ctor_evtedor_battle_entities_objects_RocketLauncher(evtedor.battle.entities.objects.RocketLauncher __temp_me138, evtedor.battle.MapObjectDef def, evtedor.battle.ObjectState desc, int id) {
			unchecked {
				evtedor.battle.entities.objects.Turret.__hx_ctor_evtedor_battle_entities_objects_Turret(__temp_me138, def, desc, id);
			}
			#line default
		}
		
		
		public override void doShoot(int damage) {
			unchecked {
				evtedor.battle.entities.objects.RocketLauncher _gthis = this;
				int minError = this.def.spread;
				// Each draw advances State.instance.random in place, so every later draw depends
				// on it. The mask makes the value non-negative before the modulo, which keeps the
				// result in 0..233279.
				evtedor.battle.State.instance.random = (((((evtedor.battle.State.instance.random * 9301) + 49297) & 134217727) % 233280));
				// The miss distance runs from 0 up to just below spread. For example, a scaled
				// draw of 1024 gives a square root of 32, so a spread of 100 gives an error of 50.
				int error = ((int) (( ( global::System.Math.Sqrt(((double) (((evtedor.battle.State.instance.random * 4096) / 233280)) )) * minError ) / 64.0 )) );
				evtedor.battle.State.instance.random = (((((evtedor.battle.State.instance.random * 9301) + 49297) & 134217727) % 233280));
				// The angle falls in 0..359; a draw of 58320 gives 90.
				int aimErrorAngle = ((evtedor.battle.State.instance.random * 360) / 233280);
				int _g1 = aimErrorAngle;
				int _g = 360;
				int _g2 = _g1;
				_g2 = (((_g2 % _g) + _g) % _g);
				int aimErrorRatio;
				// sinTable is only indexed 0..180, so a larger angle reads its mirrored entry, 360
				// minus the angle, and negates it.
				if ((_g2 > 180)) {
					_g2 = 360 - (_g2);
					aimErrorRatio = ( - ( ((int) (evtedor.battle.MathUtils.sinTable[_g2]) )) );
				}
				else {
					aimErrorRatio = ((int) (evtedor.battle.MathUtils.sinTable[_g2]) );
				}
				
				// Adding 90 degrees reads the cosine of the same angle, which scales the y offset.
				int n = aimErrorAngle + 90;
				int _g3 = n;
				int _g11 = 360;
				int _g21 = _g3;
				_g21 = (((_g21 % _g11) + _g11) % _g11);
				int aimErrorRatio_ratio;
				if ((_g21 > 180)) {
					_g21 = 360 - (_g21);
					aimErrorRatio_ratio = ( - ( ((int) (evtedor.battle.MathUtils.sinTable[_g21]) )) );
				}
				else {
					aimErrorRatio_ratio = ((int) (evtedor.battle.MathUtils.sinTable[_g21]) );
				}
				
				int hitPosOffset_y = 0;
				int hitPos_x = this.target.posX + (((error * aimErrorRatio)) / 1048576);
				hitPosOffset_y = this.target.posY + (((error * aimErrorRatio_ratio)) / 1048576);
				int shellSpeed = this.def.projectileSpeed;
				int dx = this.posX - hitPos_x;
				int dy = this.posY - hitPosOffset_y;
				// Flight time is the truncated distance times 1000, divided by projectileSpeed.
				// For example, dx 30 and dy 40 give a distance of 50, and a speed of 250 gives
				// 200.
				int travelTime = ((int) (((int) (((int) (global::System.Math.Sqrt(((double) (((dx * dx) + (dy * dy))) )) )) * 1000)) / shellSpeed) );
				if (( evtedor.battle.State.instance.eventHandler != null )) {
					evtedor.battle.State.instance.eventHandler.ObjectShotAt(this.id, new Vec2f((((double) (hitPos_x) ) / 8), (((double) (hitPosOffset_y) ) / 8)), travelTime);
				}
				
				// Damage lands at the current time plus travelTime and hits whoever is near the
				// landing point then, not necessarily the target.
				evtedor.battle.State.instance.scheduler.addTimeout(( evtedor.battle.State.instance.time + travelTime ), ((evtedor.battle.entities.objects.RocketLauncher_doShoot_14__Fun) (new evtedor.battle.entities.objects.RocketLauncher_doShoot_14__Fun(hitPosOffset_y, hitPos_x, damage, _gthis) )));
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
