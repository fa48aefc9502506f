/*
 * Beam hit test for LaserGun: for each attacker the raycast reports, it finds the nearest point on
 * the segment from the beam's end point back to the turret and, if the attacker is within
 * damageRangeSq of it, deals the shot's damage and adds the amount actually dealt to the shared
 * total. Each call returns false.
 */
using haxe.root;

namespace evtedor.battle.entities.objects {
	public class LaserGun_doShoot_13__Fun : global::haxe.lang.Function {
		public LaserGun_doShoot_13__Fun(int[] totalAppliedDamage, global::evtedor.battle.Vec2 hitPos, int damageRangeSq, int damage, global::evtedor.battle.entities.objects.LaserGun _gthis) : base(1, 0) {
			unchecked {
				this.totalAppliedDamage = totalAppliedDamage;
				this.hitPos = hitPos;
				this.damageRangeSq = damageRangeSq;
				this.damage = damage;
				this._gthis = _gthis;
			}
		}
		
		public int[] totalAppliedDamage;
		
		public global::evtedor.battle.Vec2 hitPos;
		
		public int damageRangeSq;
		
		public int damage;
		
		public global::evtedor.battle.entities.objects.LaserGun _gthis;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				global::evtedor.battle.entities.Unit other = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (((global::evtedor.battle.entities.Unit) (((object) (((double) (__fn_float1) )) )) )) : (((global::evtedor.battle.entities.Unit) (__fn_dyn1) )) );
				global::evtedor.battle.Vec2 start = new global::evtedor.battle.Vec2(this._gthis.posX, this._gthis.posY);
				// The direction runs from hitPos back to the turret; t is the dot product of that
				// direction with the vector from hitPos to the unit.
				int dirX = ( start.x - this.hitPos.x );
				int dirY = ( start.y - this.hitPos.y );
				int t = ( ( ( dirX * ( other.posX - this.hitPos.x ) ) ) + ( ( dirY * ( other.posY - this.hitPos.y ) ) ) );
				global::evtedor.battle.Vec2 closest = default(global::evtedor.battle.Vec2);
				// A t of zero or less means the unit lies beyond the end point, so the end point
				// is the nearest point.
				if (( t <= 0 )) {
					closest = this.hitPos;
				}
				 else {
					int len = ( ( ( dirX * dirX ) + ( dirY * dirY ) ) );
					// len is the squared segment length; once t reaches it the turret is the
					// nearest point. Otherwise interpolate: start (0,0), hitPos (60,80) and a unit
					// at (30,50) give t 4200 and len 10000, so the nearest point is (34, 46).
					closest = ( ( len <= t ) ? (start) : (new global::evtedor.battle.Vec2(( ( ( ( this.hitPos.x * ( len - t ) ) ) + ( ( start.x * t ) ) ) / len ), ( ( ( ( this.hitPos.y * ( len - t ) ) ) + ( ( start.y * t ) ) ) / len ))) );
				}
				
				int dx = ( closest.x - other.posX );
				int dy = ( closest.y - other.posY );
				// A unit exactly at the squared range still takes damage; the value takeDamage
				// returns goes into the total.
				if (( ( ( dx * dx ) + ( dy * dy ) ) <= this.damageRangeSq )) {
					this.totalAppliedDamage[0] += other.takeDamage(this.damage, default(int), this._gthis);
				}
				
				return false;
			}
		}
		
	}
}
