/*
 * Deferred machine-gun hit: after the travel delay it damages the unit found when the shot was
 * fired and passes the amount actually dealt to shotDone.
 */
using haxe.root;

namespace evtedor.battle.entities.objects {
	public class MachineGun_doShoot_28__Fun : global::haxe.lang.Function {
		public MachineGun_doShoot_28__Fun(global::evtedor.battle.entities.Unit[] unitHit, int damage, global::evtedor.battle.entities.objects.MachineGun _gthis) : base(0, 0) {
			unchecked {
				this.unitHit = unitHit;
				this.damage = damage;
				this._gthis = _gthis;
			}
		}
		
		public global::evtedor.battle.entities.Unit[] unitHit;
		
		public int damage;
		
		public global::evtedor.battle.entities.objects.MachineGun _gthis;
		
		public override object __hx_invoke0_o() {
			unchecked {
				// The unit comes from the slot filled at firing time, so the damage lands on it
				// wherever it has moved in the meantime.
				int real = this._gthis.registerHit(((global::evtedor.battle.entities.Unit) (this.unitHit[0]) ), this.damage);
				this._gthis.shotDone(real);
				return default(object);
			}
		}
		
	}
}
