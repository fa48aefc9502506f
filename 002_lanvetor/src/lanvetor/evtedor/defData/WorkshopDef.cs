/*
 * Map item definition with no fields of its own; it only overrides level building so that each raw
 * level becomes a MapItemLevelDef.
 */
using System;

namespace lanvetor.evtedor.defData {
	public class WorkshopDef : global::lanvetor.evtedor.defData.MapItemDef {
		public WorkshopDef(object value) : base(value) {
		}
		
		
		/// <summary>
		/// Walks the raw array backwards into an array of equal length, creating each level through
		/// ChildClassFactory by type name.
		/// </summary>
		override protected global::lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object value) {
			global::haxe.root.Array valuea = ((global::haxe.root.Array)(value));
			int _g = valuea.length;
			global::lanvetor.evtedor.defData.MapItemLevelDef[] levelsa = new global::lanvetor.evtedor.defData.MapItemLevelDef[_g];
			while ((_g-- > 0)) {
				levelsa[_g] = ((global::lanvetor.evtedor.defData.MapItemLevelDef)(global::lanvetor.ChildClassFactory.create<object>("lanvetor.evtedor.defData.MapItemLevelDef", valuea.__get(_g))));
			}
			
			return levelsa;
		}
		
	}
	
}
