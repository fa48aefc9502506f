/*
 * Per-object callback for BuildingBoost's ranged path. It holds the query centre, both squared
 * radii, power and the owning boost. For each object the query hands it, it applies the boost's
 * filters, measures the squared distance from the centre to the object's extent box, and calls mod
 * when that distance is inside the radius. It returns queryRangeSq on every path.
 */
namespace evtedor.battle.skills{
	public class BuildingBoost_applyDefender_251__Fun : global::haxe.lang.Function {
		public    BuildingBoost_applyDefender_251__Fun(int testRangeSq, int queryRangeSq, int power, int posY, int posX, global::evtedor.battle.skills.BuildingBoost _gthis) : base(1, 1) {
			this.testRangeSq = testRangeSq;
			this.queryRangeSq = queryRangeSq;
			this.power = power;
			this.posY = posY;
			this.posX = posX;
			this._gthis = _gthis;
		}
		
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// The argument arrives as a dynamic object, or in the float slot when the dynamic one
			// is undefined; either way it is cast to MapObject.
			global::evtedor.battle.entities.MapObject o = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((global::evtedor.battle.entities.MapObject) ((object) (((double) (__fn_float1) )) )) ) : (((global::evtedor.battle.entities.MapObject) (__fn_dyn1) )) );
			if (( ( ! (o.def.isExpiring) ) && ( o.def.battleType != "Obstacle" ) && ( ( this._gthis.defId == default(string) ) || ( this._gthis.defId == o.def.defId ) ) && ( ( this._gthis.type == default(string) ) || ( o.def.type == this._gthis.type ) ) )) {
				int itemMinX = ((int) (o.extMinX) );
				int itemMinY = ((int) (o.extMinY) );
				int itemMaxX = ((int) (o.extMaxX) );
				int itemMaxY = ((int) (o.extMaxY) );
				// Each axis adds a term only when the point lies outside the box on that side, so
				// a point inside the box gives 0. For example, centre (0,0) and box x 3..5, y
				// -1..1 give dx 3, dy 0 and dist 9.
				int dist = ((int) (0) );
				if (( this.posX < itemMinX )) {
					int dx = ((int) (( itemMinX - this.posX )) );
					dist += ((int) (( dx * dx )) );
				}
				else if (( this.posX > itemMaxX )) {
					int dx1 = ((int) (( this.posX - itemMaxX )) );
					dist += ((int) (( dx1 * dx1 )) );
				}
				
				if (( this.posY < itemMinY )) {
					int dy = ((int) (( itemMinY - this.posY )) );
					dist += ((int) (( dy * dy )) );
				}
				else if (( this.posY > itemMaxY )) {
					int dy1 = ((int) (( this.posY - itemMaxY )) );
					dist += ((int) (( dy1 * dy1 )) );
				}
				
				// The comparison is strict: with radius 3 (testRangeSq 9), the example above is
				// not boosted.
				if (( dist < this.testRangeSq )) {
					this._gthis.mod(o.stats.boost, this.power);
				}
				
			}
			
			// queryRangeSq is returned unchanged whether or not the object was boosted.
			return ((double) (this.queryRangeSq) );
		}
		
		
		public   int testRangeSq;
		
		public   int queryRangeSq;
		
		public   int power;
		
		public   int posY;
		
		public   int posX;
		
		public   global::evtedor.battle.skills.BuildingBoost _gthis;
		
	}
}
