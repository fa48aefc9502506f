/*
 * Runs when a scheduled mortar shell lands. It adds up the damage dealt to every attacker within
 * the mortar's square damage range of the stored hit point, then reports that total to the mortar
 * through shotDone, even when the total is zero.
 */
using haxe.lang;

namespace evtedor.battle.entities.objects {
	public class Mortar_doShoot_13__Fun : Function {
		public Mortar_doShoot_13__Fun(int hitPos_y, int hitPos_x, int damage, evtedor.battle.entities.objects.Mortar _gthis) : base(0, 0) {
			this.hitPos_y = hitPos_y;
			this.hitPos_x = hitPos_x;
			this.damage = damage;
			this._gthis = _gthis;
		}

		public override object __hx_invoke0_o() {
			int damageRangeSq = this._gthis.def.damageRangeSq;
			// This one-element array is a shared counter: Mortar_doShoot_16__Fun adds into it
			// while query runs, and the sum is read back after query returns.
			int[] totalAppliedDamage = new int[]{0};
			evtedor.battle.State.instance.attackers.query(this.hitPos_x, this.hitPos_y, damageRangeSq, ((evtedor.battle.entities.objects.Mortar_doShoot_16__Fun) (new evtedor.battle.entities.objects.Mortar_doShoot_16__Fun(totalAppliedDamage, this.hitPos_y, this.hitPos_x, damageRangeSq, this.damage, this._gthis) )), null);
			this._gthis.shotDone(((int) (totalAppliedDamage[0]) ));
			return null;
		}
		
		public int hitPos_y;
		
		public int hitPos_x;
		
		public int damage;
		
		public evtedor.battle.entities.objects.Mortar _gthis;
	}
}
