using haxe.lang;
namespace evtedor.battle.entities.units{
	/// <summary>
	/// Query callback that records the first live building whose extent lies within damage range of
	/// the hit point; the shared objHit slot carries the result back to the caller.
	/// </summary>
	public class MachineGunner_shoot_33__Fun : global::haxe.lang.Function {
		public    global::evtedor.battle.maps.Building[] objHit;
		public    int hitPos_y;
		public    int hitPos_x;
		public    int damageRangeSq;
		public   MachineGunner_shoot_33__Fun(global::evtedor.battle.maps.Building[] objHit, int hitPos_y, int hitPos_x, int damageRangeSq) : base(1, 1) {
			this.objHit = objHit;
			this.hitPos_y = hitPos_y;
			this.hitPos_x = hitPos_x;
			this.damageRangeSq = damageRangeSq;
		}
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			global::evtedor.battle.maps.MapObject o = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((global::evtedor.battle.maps.MapObject) (((object) (__fn_float1) )) )) : (((global::evtedor.battle.maps.MapObject) (__fn_dyn1) )) );
			global::evtedor.battle.maps.Building b = ( ((object) (o) ) as global::evtedor.battle.maps.Building );
			// Non-building objects and destroyed buildings are skipped; returning the range
			// unchanged keeps the query searching.
			if (((( b == default(object) ) || ( b.health <= 0 )))) {
				return ((double) (this.damageRangeSq) );
			}
			
			int x = this.hitPos_x;
			int y = this.hitPos_y;
			int minX = b.extMinX;
			int minY = b.extMinY;
			int maxX = b.extMaxX;
			int maxY = b.extMaxY;
			// Squared distance from the hit point to the nearest point of the building's extent
			// rectangle; a point inside the rectangle gives 0 on both axes.
			int dist = 0;
			if ((x < minX)) {
				int dx = ( minX - x );
				dist += ( dx * dx );
			}
			else if ((x > maxX)) {
				int dx1 = ( x - maxX );
				dist += ( dx1 * dx1 );
			}
			
			if ((y < minY)) {
				int dy = ( minY - y );
				dist += ( dy * dy );
			}
			else if ((y > maxY)) {
				int dy1 = ( y - maxY );
				dist += ( dy1 * dy1 );
			}
			
			// Strict comparison: a building exactly at the range edge is not hit. Returning -1
			// shrinks the query range below zero so the search stops at the first hit.
			if ((dist < this.damageRangeSq)) {
				this.objHit[0] = b;
				return -1;
			}
			
			return ((double) (this.damageRangeSq) );
		}
		
		
	}
	/// <summary>
	/// Applies the shot once it lands. A unit hit takes priority over a building hit, and with
	/// neither set the shot does nothing.
	/// </summary>
	public class MachineGunner_shoot_54__Fun : global::haxe.lang.Function {
		public    global::evtedor.battle.entities.Unit[] unitHit;
		public    global::evtedor.battle.maps.Building[] objHit;
		public    int damage;
		public    global::evtedor.battle.entities.units.MachineGunner _gthis;
		public   MachineGunner_shoot_54__Fun(global::evtedor.battle.entities.Unit[] unitHit, global::evtedor.battle.maps.Building[] objHit, int damage, global::evtedor.battle.entities.units.MachineGunner _gthis) : base(0, 0) {
			this.unitHit = unitHit;
			this.objHit = objHit;
			this.damage = damage;
			this._gthis = _gthis;
		}
		
		public override   object __hx_invoke0_o() {
			if (( this.unitHit[0] != default(object) )) {
				int __temp_stmt1016230488 = default(int);
				{
					// The damage actually dealt can differ from the nominal damage, so both values
					// are passed to shotDone.
					int realDmg = this._gthis.damageTarget(this.unitHit[0], this.damage);
					__temp_stmt1016230488 = realDmg;
				}
				
				this._gthis.shotDone(this.damage, __temp_stmt1016230488, this.unitHit[0].posX, this.unitHit[0].posY, 0);
			}
			else if (( this.objHit[0] != default(object) )) {
				int __temp_stmt1016230571 = default(int);
				{
					int realDmg1 = this._gthis.damageTarget(this.objHit[0], this.damage);
					__temp_stmt1016230571 = realDmg1;
				}
				
				this._gthis.shotDone(this.damage, __temp_stmt1016230571, this.objHit[0].posX, this.objHit[0].posY, 0);
			}
			
			return null;
		}
		
		
	}
}
