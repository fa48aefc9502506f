/*
 * Runs when a scheduled rocket lands. It totals the damage dealt to every attacker within the
 * launcher's square damage range of the landing point and passes that total to shotDone, even when
 * it is zero.
 */
using haxe.lang;

namespace evtedor.battle.entities.objects {
	public class RocketLauncher_doShoot_14__Fun : Function {
		public RocketLauncher_doShoot_14__Fun(int hitPos_y, int hitPos_x, int damage, evtedor.battle.entities.objects.RocketLauncher _gthis) : base(0, 0) {
			this.hitPos_y = hitPos_y;
			this.hitPos_x = hitPos_x;
			this.damage = damage;
			this._gthis = _gthis;
		}

		public override object __hx_invoke0_o() {
			int damageRangeSq = this._gthis.def.damageRangeSq;
			// This one-element array is the counter that RocketLauncher_doShoot_17__Fun adds into
			// during query; it is read back afterwards for shotDone.
			int[] totalAppliedDamage = new int[]{0};
			evtedor.battle.State.instance.attackers.query(this.hitPos_x, this.hitPos_y, damageRangeSq, ((evtedor.battle.entities.objects.RocketLauncher_doShoot_17__Fun) (new evtedor.battle.entities.objects.RocketLauncher_doShoot_17__Fun(totalAppliedDamage, this.hitPos_y, this.hitPos_x, damageRangeSq, this.damage, this._gthis) )), null);
			this._gthis.shotDone(((int) (totalAppliedDamage[0]) ));
			return null;
		}
		
		public int hitPos_y;
		
		public int hitPos_x;
		
		public int damage;
		
		public evtedor.battle.entities.objects.RocketLauncher _gthis;
	}
}
