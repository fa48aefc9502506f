/*
 * Map item definition that also carries a required unitMutatorId string and builds its levels as
 * MapItemLevelDef objects.
 */
using System;

namespace lanvetor.evtedor.defData {
	public class WeaponStorageDef : global::lanvetor.evtedor.defData.MapItemDef {
		public WeaponStorageDef(object value) : base(value) {
			this._unitMutatorId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "unitMutatorId", 1768295481, true));
		}
		
		
		/// <summary>
		/// Converts the raw array into a typed array of the same length, filling it from the last
		/// index to the first. Each element is created through ChildClassFactory by type name and
		/// cast to MapItemLevelDef, and an empty array gives an empty result.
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
		
		
		protected string _unitMutatorId;
		
		public string unitMutatorId {
			get {
				return this._get_unitMutatorId();
			}
		}
		
		
		protected string _get_unitMutatorId() {
			return this._unitMutatorId;
		}
		
	}
	
}
