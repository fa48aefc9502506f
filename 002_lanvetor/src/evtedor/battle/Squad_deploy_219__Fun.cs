/*
 * Deferred landing step scheduled by Squad.dropUnit: when the timer fires it places the unit at
 * its chosen point, sends it there or hands it to the squad's flare, and counts it in
 * deployedDone, releasing the flare once every unit has landed.
 */
using haxe.lang;
namespace evtedor.battle{
	public class Squad_deploy_219__Fun : haxe.lang.Function {
		public Squad_deploy_219__Fun(evtedor.battle.entities.Unit newUnit, evtedor.battle.Vec2 borderPt, evtedor.battle.Squad _gthis) : base(0, 0) {
			this.newUnit = newUnit;
			this.borderPt = borderPt;
			this._gthis = _gthis;
		}
		
		
		public override object __hx_invoke0_o() {
			unchecked {
				#line 349 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// A unit that retreated before its timer fired is skipped and is not counted in
				// deployedDone.
				if (( ((object) (this.newUnit.state) ) == ((object) (global::evtedor.battle.UnitState.RETREATED) ) )) {
					#line 349 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					return null;
				}
				#line 350 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				this.newUnit.deployAt(this.borderPt);
				#line 351 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// Without a flare the unit is ordered to its landing point with third argument 1;
				// otherwise the flare takes the unit.
				if (( this._gthis.flare == default(global::evtedor.battle.Flare) )) {
					#line 352 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					this.newUnit.orderTargetPos(this.borderPt.x, this.borderPt.y, 1);
				}
				else {
					#line 354 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					this._gthis.flare.addUnit(this.newUnit);
				}
				#line 357 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				this._gthis.deployedDone++;
				#line 358 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
				// Once landings equal totalCount the flare is released and the field cleared, so
				// later landings and deploy see no flare.
				if ((  ( ( ( this._gthis.deployedDone == this._gthis.totalCount ) ) && ( this._gthis.flare != default(global::evtedor.battle.Flare) ) ) )) {
					#line 359 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					this._gthis.flare.remRef();
					#line 360 "etc/common.0/android-linked/evtedor/battle/Squad.hx"
					this._gthis.flare = default(global::evtedor.battle.Flare);
				}
			}
			#line default
			return null;
		}
		
		
		public evtedor.battle.entities.Unit newUnit;
		
		public evtedor.battle.Vec2 borderPt;
		
		public evtedor.battle.Squad _gthis;
		
	}
}
