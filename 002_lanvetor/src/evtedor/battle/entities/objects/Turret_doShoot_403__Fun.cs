/*
 * Callback scheduled by doShoot for when the projectile arrives. It applies the captured damage to
 * the captured unit with the turret as source, then passes the applied amount to shotDone for hit
 * healing.
 */
namespace evtedor.battle.entities.objects {
	public class Turret_doShoot_403__Fun : global::haxe.lang.Function {
		public Turret_doShoot_403__Fun(global::evtedor.battle.entities.Unit target, int damage1, global::evtedor.battle.entities.objects.Turret _gthis) : base(0, 0) {
			unchecked {
				this.target = target;
				this.damage1 = damage1;
				this._gthis = _gthis;
			}
		}
		
		
		public int damage1;
		
		public global::evtedor.battle.entities.objects.Turret _gthis;
		
		public global::evtedor.battle.entities.Unit target;
		
		public override object __hx_invoke0_o() {
			unchecked {
				int totalAppliedDamage = this.target.takeDamage(this.damage1, 0, ((global::evtedor.battle.entities.Target) (this._gthis) ));
				this._gthis.shotDone(totalAppliedDamage);
				return default(object);
			}
		}
		
		
	}
}
