/*
 * Runs when a tesla shot lands. It first collects the attackers strictly inside the square damage
 * range of the strike point. Each collected unit then gets Effect.Temporary(3, stats.duration) and
 * takes the shot's damage, and the summed damage goes to shotDone.
 */
using System;
using haxe.lang;
using evtedor.battle.effects;

namespace evtedor.battle.entities.objects {
	public class TeslaGun_doShoot_13__Fun : Function {
		public TeslaGun_doShoot_13__Fun(int hitPos_y, int hitPos_x, int damage, evtedor.battle.entities.objects.TeslaGun _gthis) : base(0, 0) {
			this.hitPos_y = hitPos_y;
			this.hitPos_x = hitPos_x;
			this.damage = damage;
			this._gthis = _gthis;
		}

		public override object __hx_invoke0_o() {
			int damageRangeSq = this._gthis.def.damageRangeSq;
			global::haxe.root.Array units = new global::haxe.root.Array(new object[]{});
			evtedor.battle.State.instance.attackers.query(this.hitPos_x, this.hitPos_y, damageRangeSq, ((evtedor.battle.entities.objects.TeslaGun_doShoot_16__Fun) (new evtedor.battle.entities.objects.TeslaGun_doShoot_16__Fun(units, this.hitPos_y, this.hitPos_x, damageRangeSq) )), null);
			// When no unit is in range, shotDone is not called at all, unlike the mortar and
			// rocket, which report a total of zero.
			if (( units.length > 0 )) {
				int totalAppliedDamage = 0;
				int _g11 = 0;
				int _g2 = units.length;
				while (( _g11 < _g2 )) {
					evtedor.battle.entities.Unit unit = ((evtedor.battle.entities.Unit) (units.__get(_g11)) );
					 ++ _g11;
					((evtedor.battle.entities.Unit) (unit) ).applyEffect(evtedor.battle.effects.Effect.Temporary(3, this._gthis.stats.duration));
					// For each unit, the effect is applied just before this damage, in the order
					// the units were collected.
					totalAppliedDamage += ((evtedor.battle.entities.Unit) (unit) ).takeDamage(this.damage, 0, ((evtedor.battle.entities.Target) (this._gthis) ));
				}
				
				this._gthis.shotDone(totalAppliedDamage);
			}
			
			return null;
		}
		
		public int hitPos_y;
		
		public int hitPos_x;
		
		public int damage;
		
		public evtedor.battle.entities.objects.TeslaGun _gthis;
	}
}
