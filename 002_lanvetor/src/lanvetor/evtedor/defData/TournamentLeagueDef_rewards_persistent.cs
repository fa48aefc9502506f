/*
 * Reads two optional parts of a league's persistent reward: a battleRewardBonus map from string
 * names to ints, and a chestRewardBoostDesc string. Each is left null when the input lacks it.
 */
namespace lanvetor.evtedor.defData {
	public class TournamentLeagueDef_rewards_persistent {
		public TournamentLeagueDef_rewards_persistent( object value ) {
			if (haxe.root.Reflect.hasField(value, "battleRewardBonus")) {
				{
					object @__temp_brbo1 = haxe.lang.Runtime.getField(value, "battleRewardBonus", 1513608792, true);
					{
						System.Collections.Generic.Dictionary<string, int> @__temp_obj14 = new System.Collections.Generic.Dictionary<string, int>();
						{
							int _g = 0;
							// Property names of the nested object become the dictionary keys
							// unchanged; unlike the int-keyed maps in SpawnEnemyDef, they are not
							// parsed.
							haxe.root.Array __temp_fields16 = haxe.root.Reflect.fields(@__temp_brbo1);
							while (_g < __temp_fields16.length) {
								string key = haxe.lang.Runtime.toString(__temp_fields16.__get(_g));
								
								_g++;
								// Values pass through Runtime.toInt, so {"x": 10} becomes the
								// entry "x" mapped to 10. Dictionary.Add throws if a key repeats.
								@__temp_obj14.Add(key, haxe.lang.Runtime.toInt(haxe.root.Reflect.field(@__temp_brbo1, key)));
							}
							
						}
						
						this._battleRewardBonus = @__temp_obj14;
					}
					
				}
				
			}
			
			if (haxe.root.Reflect.hasField(value, "chestRewardBoostDesc")) {
				this._chestRewardBoostDesc = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "chestRewardBoostDesc", 64225252, true));
			}
			
		}
		
		
		public string chestRewardBoostDesc { get {
			return this._get_chestRewardBoostDesc();
		} }
		
		
		/// <summary>
		/// Returns null when battleRewardBonus was absent, which is distinct from the empty
		/// dictionary built from an empty object.
		/// </summary>
		public System.Collections.Generic.Dictionary<string, int> battleRewardBonus { get {
			return this._get_battleRewardBonus();
		} }
		
		
		protected System.Collections.Generic.Dictionary<string, int> _get_battleRewardBonus( ) {
			return this._battleRewardBonus;
		}
		
		
		protected string _get_chestRewardBoostDesc( ) {
			return this._chestRewardBoostDesc;
		}
		
		
		protected System.Collections.Generic.Dictionary<string, int> _battleRewardBonus;
		
		protected string _chestRewardBoostDesc;
		
	}
}
