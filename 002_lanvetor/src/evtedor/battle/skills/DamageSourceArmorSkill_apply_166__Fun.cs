/*
 * Per-object callback for DamageSourceArmorSkill.apply. For each object the query passes in, it
 * keeps only buildings that match the owning skill's defId. It then measures the squared distance
 * from the point to the building's extent box and, when inside testRangeSq, adds power to that
 * building's modifier for damageSource. It returns queryRangeSq on every path.
 */
namespace evtedor.battle.skills{
	public class DamageSourceArmorSkill_apply_166__Fun : global::haxe.lang.Function {
		public    DamageSourceArmorSkill_apply_166__Fun(int testRangeSq, int queryRangeSq, int power, int posY, int posX, int damageSource, global::evtedor.battle.skills.DamageSourceArmorSkill _gthis) : base(1, 1) {
			this.testRangeSq = testRangeSq;
			this.queryRangeSq = queryRangeSq;
			this.power = power;
			this.posY = posY;
			this.posX = posX;
			this.damageSource = damageSource;
			this._gthis = _gthis;
		}
		
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			global::evtedor.battle.entities.MapObject o = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((global::evtedor.battle.entities.MapObject) ((object) (((double) (__fn_float1) )) )) ) : (((global::evtedor.battle.entities.MapObject) (__fn_dyn1) )) );
			// Objects that are not buildings fail this type test and are left untouched.
			global::evtedor.battle.entities.Building building = ( ((object) (o) ) as global::evtedor.battle.entities.Building );
			if (( building != null )) {
				global::evtedor.battle.entities.Building itemBuilding = building;
				if (( ( this._gthis.defId == default(string) ) || ( this._gthis.defId == itemBuilding.def.defId ) )) {
					int itemMinX = ((int) (itemBuilding.extMinX) );
					int itemMinY = ((int) (itemBuilding.extMinY) );
					int itemMaxX = ((int) (itemBuilding.extMaxX) );
					int itemMaxY = ((int) (itemBuilding.extMaxY) );
					// Squared distance to the extent box, counting only the axes on which the
					// point lies outside; a point inside the box gives 0.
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
					
					if (( dist < this.testRangeSq )) {
						global::evtedor.battle.BuildingArmor armor = itemBuilding.armor;
						int modifier = ((int) (this.power) );
						// The modifier map is created on first use, so armor can start without
						// one.
						if (( armor.damageSourceModifiers == null )) {
							armor.damageSourceModifiers = new global::haxe.ds.IntMap();
						}
						
						// An existing entry for this damage source is added to, so applications
						// stack. For example, an entry of 10 with power 5 stores 15, and no entry
						// with power 5 stores 5.
						object have = armor.damageSourceModifiers.@get(((object) (this.damageSource) ));
						if (( have != null )) {
							modifier += ((int) (global::haxe.lang.Runtime.toInt(have)) );
						}
						
						armor.damageSourceModifiers.@set(((object) (this.damageSource) ), ((object) (modifier) ));
					}
					
				}
				
			}
			
			// queryRangeSq is returned whether or not a building was changed.
			return ((double) (this.queryRangeSq) );
		}
		
		
		public   int testRangeSq;
		
		public   int queryRangeSq;
		
		public   int power;
		
		public   int posY;
		
		public   int posX;
		
		public   int damageSource;
		
		public   global::evtedor.battle.skills.DamageSourceArmorSkill _gthis;
		
	}
}
