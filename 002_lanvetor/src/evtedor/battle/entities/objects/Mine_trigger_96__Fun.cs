/*
 * Mine explosion that runs def.shotDelay after triggering: it damages the attackers within the
 * mine's damage range through the filter callback, then reports the mine destroyed.
 */
using System;
using haxe.root;

namespace evtedor.battle.entities.objects {
	public class Mine_trigger_96__Fun : global::haxe.lang.Function {
		public Mine_trigger_96__Fun(global::evtedor.battle.entities.objects.Mine _gthis) : base(0, 0) {
			unchecked {
				this._gthis = _gthis;
			}
		}
		
		public global::evtedor.battle.entities.objects.Mine _gthis;
		
		public override object __hx_invoke0_o() {
			unchecked {
				int explodeRangeSq = this._gthis.def.damageRangeSq;
				global::evtedor.battle.State.instance.attackers.query(this._gthis.posX, this._gthis.posY, explodeRangeSq, ((global::haxe.lang.Function) (new global::evtedor.battle.entities.objects.Mine_trigger_98__Fun(explodeRangeSq, this._gthis)) ), null);
				if (( global::evtedor.battle.State.instance.eventHandler != default(global::evtedor.battle.IEventHandler) )) {
					// The destroy event is sent after the damage query and only when an event
					// handler is set.
					global::evtedor.battle.State.instance.eventHandler.ObjectDestroy(this._gthis.id);
				}
				
				return default(object);
			}
		}
		
	}
}
