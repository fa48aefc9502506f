/*
 * Adds two string-to-integer reward maps on top of the headquarters level data that the base
 * constructor reads from the same raw object.
 */
namespace lanvetor.evtedor.defData {
	public class ClanHeadquartersLevelDef : lanvetor.evtedor.defData.HeadquartersLevelDef {
		public ClanHeadquartersLevelDef(object value) : base(value) {
			unchecked {
				{
					// Both maps are built alike: take the object's field names, walk them from
					// first to last, convert each field value with toInt and add it under its
					// name. An object with no fields yields an empty map.
					var value1 = haxe.lang.Runtime.getField(value, "clanWarPerWinReward", 680699424, true);
					var res = new System.Collections.Generic.Dictionary<string,int>();
					var _g = 0;
					var _g1 = haxe.root.Reflect.fields(value1);
					while (_g < _g1.length) {
						var key = haxe.lang.Runtime.toString(_g1.__get(_g));
						++_g;
						// Add throws ArgumentException on a repeated key, which aborts
						// construction.
						res.Add(key, haxe.lang.Runtime.toInt(haxe.root.Reflect.field(value1, key)));
					}
					this._clanWarPerWinReward = res;
				}
				
				{
					var value1 = haxe.lang.Runtime.getField(value, "clanWarReward", 1256082433, true);
					var res = new System.Collections.Generic.Dictionary<string,int>();
					var _g = 0;
					var _g1 = haxe.root.Reflect.fields(value1);
					while (_g < _g1.length) {
						var key = haxe.lang.Runtime.toString(_g1.__get(_g));
						++_g;
						res.Add(key, haxe.lang.Runtime.toInt(haxe.root.Reflect.field(value1, key)));
					}
					this._clanWarReward = res;
				}
				
			}
			
		}
		
		
		protected System.Collections.Generic.Dictionary<string,int> _clanWarPerWinReward;
		
		protected System.Collections.Generic.Dictionary<string,int> _clanWarReward;

		/// <summary>
		/// Returns the stored dictionary itself, so changes made by a caller are visible to every
		/// reader.
		/// </summary>
		public System.Collections.Generic.Dictionary<string,int> clanWarReward {
			get {
				return this._get_clanWarReward();
			}
			
		}
		
		
		public System.Collections.Generic.Dictionary<string,int> clanWarPerWinReward {
			get {
				return this._get_clanWarPerWinReward();
			}
			
		}
		
		
		protected System.Collections.Generic.Dictionary<string,int> _get_clanWarPerWinReward() {
			return this._clanWarPerWinReward;
		}
		
		
		protected System.Collections.Generic.Dictionary<string,int> _get_clanWarReward() {
			return this._clanWarReward;
		}
		
	}
}
