/*
 * Callback scheduled by miss to report the miss point for the turret at projectile arrival. It is
 * scheduled only when an event handler exists.
 */
namespace evtedor.battle.entities.objects {
	public class Turret_miss_412__Fun : global::haxe.lang.Function {
		public Turret_miss_412__Fun(global::evtedor.battle.Vec2f missPoint, global::evtedor.battle.entities.objects.Turret _gthis) : base(0, 0) {
			unchecked {
				this.missPoint = missPoint;
				this._gthis = _gthis;
			}
		}
		
		
		public global::evtedor.battle.Vec2f missPoint;
		
		public global::evtedor.battle.entities.objects.Turret _gthis;
		
		public override object __hx_invoke0_o() {
			unchecked {
				global::evtedor.battle.State.instance.eventHandler.ObjectMiss(this._gthis.id, this.missPoint);
				return default(object);
			}
		}
		
		
	}
}
