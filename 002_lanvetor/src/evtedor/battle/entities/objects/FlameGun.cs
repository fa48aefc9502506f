/*
 * A turret that pairs a delayed direct hit with an area burn. doShoot reports the shot, schedules
 * the direct damage on the current target after a travel delay, and at once collects the attackers
 * near the target and puts a burn on each. A second timeout removes those burns after the turret's
 * effect duration. The three helper function classes hold the values each callback needs: the
 * deferred hit, the area filter that fills the shared list, and the burn removal that reads that
 * same list later.
 */
using System;
using haxe.root;

namespace evtedor.battle.entities.objects {
	public class FlameGun : global::evtedor.battle.entities.objects.Turret {
		public FlameGun(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		public FlameGun(global::evtedor.battle.MapObjectDef def, global::evtedor.battle.ObjectState desc, int id) : base(global::haxe.lang.EmptyObject.EMPTY) {
			unchecked {
				global::evtedor.battle.entities.objects.FlameGun.__hx_ctor_evtedor_battle_entities_objects_FlameGun(this, def, desc, id);
			}
		}
		
		protected static void __hx_ctor_evtedor_battle_entities_objects_FlameGun(global::evtedor.battle.entities.objects.FlameGun __hx_this, global::evtedor.battle.MapObjectDef def, global::evtedor.battle.ObjectState desc, int id) {
			unchecked {
				global::evtedor.battle.entities.objects.Turret.__hx_ctor_evtedor_battle_entities_objects_Turret(__hx_this, def, desc, id);
			}
		}
		
		/// <summary>
		/// The target is copied into target1 at firing time, so the deferred hit lands on that unit
		/// even if the turret picks a new target before the delay ends.
		/// </summary>
		public override void doShoot(int damage) {
			global::evtedor.battle.entities.objects.FlameGun _gthis = this;
			global::evtedor.battle.entities.Unit target1 = this.target;
			int damage1 = damage;
			global::evtedor.battle.entities.objects.Turret _gthis1 = this;
			int projectileSpeed = this.def.projectileSpeed;
			int dx = ( this.posX - target1.posX );
			int dy = ( this.posY - target1.posY );
			// Travel time in milliseconds from the truncated distance: dx 30 and dy 40 give 50,
			// and 50 * 1000 / projectileSpeed 100 gives a delay of 500. projectileSpeed must not
			// be zero, because integer division by zero throws.
			int delay = (int) (( ((int) (global::System.Math.Sqrt((( ( ( dx * dx ) + ( dy * dy ) ) )))) ) * 1000 ) / projectileSpeed);
			if (( global::evtedor.battle.State.instance.eventHandler != default(global::evtedor.battle.IEventHandler) )) {
				global::evtedor.battle.State.instance.eventHandler.ObjectShotOn(this.id, target1.id, delay);
			}
			
			// Damage is not applied now; the callback runs at time + delay and reports what the
			// target actually took through shotDone.
			global::evtedor.battle.State.instance.scheduler.addTimeout(( global::evtedor.battle.State.instance.time + delay ), ((global::haxe.lang.Function) (new global::evtedor.battle.entities.objects.FlameGun_doShoot_7__Fun(target1, damage1, _gthis1)) ));
			int damageRangeSq = this.def.damageRangeSq;
			global::haxe.root.Array units = ((global::haxe.root.Array) (new global::haxe.root.Array(new object[]{})) );
			int effectRangeSq = damageRangeSq;
			// The filter callback pushes every attacker it accepts into units; both the burn loop
			// below and the later removal walk this same array.
			global::evtedor.battle.State.instance.attackers.query(this.target.posX, this.target.posY, damageRangeSq, ((global::haxe.lang.Function) (new global::evtedor.battle.entities.objects.FlameGun_doShoot_11__Fun(units, effectRangeSq, _gthis)) ), null);
			if (( units.length > 0 )) {
				// Burn amount per unit as a share of the shot's damage, truncated: damage 50 with
				// dotPercent 20 gives 10.
				int dot = (int) ((damage * ( ( ((double) (this.def.dotPercent) ) / ((double) (100) ) ) )));
				{
					int _g = 0;
					int _g1 = units.length;
					while (( _g < _g1 )) {
						// Burns go on at firing time, tagged with this turret's id, while the
						// direct hit waits for the travel delay.
						int i = _g++;
						((global::evtedor.battle.entities.Unit) (units.__get(i)) ).applyBurn(this.id, dot);
					}
					
				}
				
				// The removal runs stats.duration after the shot and passes the same id and dot,
				// so each removal matches the burn applied above.
				global::evtedor.battle.State.instance.scheduler.addTimeout(( global::evtedor.battle.State.instance.time + this.stats.duration ), ((global::haxe.lang.Function) (new global::evtedor.battle.entities.objects.FlameGun_doShoot_21__Fun(units, dot, _gthis)) ));
			}
			
		}
		
		
		/// <summary>
		/// Reflection lookup: returns a Closure for doShoot and defers other names to Turret.
		/// </summary>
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


namespace evtedor.battle.entities.objects {
	/// <summary>
	/// Deferred direct hit: holds the target, the damage and the turret captured when doShoot
	/// fired.
	/// </summary>
	public class FlameGun_doShoot_7__Fun : global::haxe.lang.Function {
		public FlameGun_doShoot_7__Fun(global::evtedor.battle.entities.Unit target, int damage1, global::evtedor.battle.entities.objects.Turret _gthis1) : base(0, 0) {
			unchecked {
				this.target = target;
				this.damage1 = damage1;
				this._gthis1 = _gthis1;
			}
		}
		
		
		public global::evtedor.battle.entities.Unit target;
		
		public int damage1;
		
		public global::evtedor.battle.entities.objects.Turret _gthis1;
		
		public override object __hx_invoke0_o() {
			unchecked {
				// takeDamage returns the amount actually dealt, which shotDone receives in place
				// of the requested damage.
				int real = this.target.takeDamage(this.damage1, default(int), this._gthis1);
				this._gthis1.shotDone(real);
				return default(object);
			}
		}
		
	}
}


namespace evtedor.battle.entities.objects {
	/// <summary>
	/// Area filter for the burn: adds attackers close enough to the turret's target to the shared
	/// units list.
	/// </summary>
	public class FlameGun_doShoot_11__Fun : global::haxe.lang.Function {
		public FlameGun_doShoot_11__Fun(global::haxe.root.Array units, int effectRangeSq, global::evtedor.battle.entities.objects.FlameGun _gthis) : base(1, 1) {
			unchecked {
				this.units = units;
				this.effectRangeSq = effectRangeSq;
				this._gthis = _gthis;
			}
		}
		
		public global::haxe.root.Array units;
		
		public int effectRangeSq;
		
		public global::evtedor.battle.entities.objects.FlameGun _gthis;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				global::evtedor.battle.entities.Unit unit = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (((global::evtedor.battle.entities.Unit) (((object) (((double) (__fn_float1) )) )) )) : (((global::evtedor.battle.entities.Unit) (__fn_dyn1) )) );
				int dx = ( unit.posX - this._gthis.target.posX );
				int dy = ( unit.posY - this._gthis.target.posY );
				// The test is strict, so a unit exactly at the squared range is not burned.
				if (( ( ( dx * dx ) + ( dy * dy ) ) < this.effectRangeSq )) {
					this.units.push(unit);
				}
				
				// Hands the squared range back to the query for each unit, whether or not the unit
				// was added.
				return ((double) (this.effectRangeSq) );
			}
		}
		
	}
}


namespace evtedor.battle.entities.objects {
	/// <summary>
	/// Ends the burns after the effect duration, using the unit list and burn amount from the shot.
	/// </summary>
	public class FlameGun_doShoot_21__Fun : global::haxe.lang.Function {
		public FlameGun_doShoot_21__Fun(global::haxe.root.Array units, int dot, global::evtedor.battle.entities.objects.FlameGun _gthis) : base(0, 0) {
			unchecked {
				this.units = units;
				this.dot = dot;
				this._gthis = _gthis;
			}
		}
		
		public global::haxe.root.Array units;
		
		public int dot;
		
		public global::evtedor.battle.entities.objects.FlameGun _gthis;
		
		public override object __hx_invoke0_o() {
			unchecked {
				int _g = 0;
				global::haxe.root.Array _g1 = this.units;
				while (( _g < _g1.length )) {
					global::evtedor.battle.entities.Unit a = ((global::evtedor.battle.entities.Unit) (_g1.__get(_g)) );
					_g++;
					// Units whose health has reached zero are skipped, so only units still alive
					// have their burn removed.
					if (( a.health > 0 )) {
						a.unapplyBurn(this._gthis.id, this.dot);
					}
					
				}
				
				return default(object);
			}
		}
		
	}
}
