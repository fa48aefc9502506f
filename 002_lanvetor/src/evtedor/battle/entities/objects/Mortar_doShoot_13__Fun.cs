/*
 * Mortar impact: queries attackers around the stored aim point with the damage range, letting the
 * filter apply the damage, then tells the turret the shot is finished.
 */
using haxe.root;

namespace evtedor.battle.entities.objects {
	public class Mortar_doShoot_13__Fun : global::haxe.lang.Function {
		public Mortar_doShoot_13__Fun(int targetY, int targetX, int damage, global::evtedor.battle.entities.objects.Mortar _gthis) : base(0, 0) {
			unchecked {
				this.targetY = targetY;
				this.targetX = targetX;
				this.damage = damage;
				this._gthis = _gthis;
			}
		}
		
		public int targetY;
		
		public int targetX;
		
		public int damage;
		
		public global::evtedor.battle.entities.objects.Mortar _gthis;
		
		public override object __hx_invoke0_o() {
			unchecked {
				int explodeRangeSq = this._gthis.def.damageRangeSq;
				global::evtedor.battle.State.instance.attackers.query(this.targetX, this.targetY, explodeRangeSq, ((global::haxe.lang.Function) (new global::evtedor.battle.entities.objects.Mortar_doShoot_15__Fun(explodeRangeSq, this.targetY, this.targetX, this._gthis)) ));
				// shotDone is passed 0 here instead of a summed total of the damage dealt.
				this._gthis.shotDone(default(int));
				return default(object);
			}
		}
		
	}
}
