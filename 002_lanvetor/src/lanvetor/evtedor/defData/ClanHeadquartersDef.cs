/*
 * Resource-storage definition whose only change is how the raw levels list is turned into typed
 * ClanHeadquartersLevelDef entries.
 */
namespace lanvetor.evtedor.defData {
	using System;
	public class ClanHeadquartersDef : lanvetor.evtedor.defData.ResourceStorageBaseDef {
		public ClanHeadquartersDef(object value) : base(value) {
		}
		
		
		/// <summary>
		/// The ClanHeadquartersLevelDef[] is returned as MapItemLevelDef[] through array
		/// covariance. Storing a different level type into it later would throw
		/// ArrayTypeMismatchException.
		/// </summary>
		protected override lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object value) {
			var value1 = ( (haxe.root.Array)(value) );
			var len = value1.length;
			var res = new lanvetor.evtedor.defData.ClanHeadquartersLevelDef[len];
			while (--len > -1) {
				var val = value1.__get(len);
				var val1 = ( new ClanHeadquartersLevelDef(val) );
				res[len] = val1;
			}
			return res;
		}
		
	}
}
