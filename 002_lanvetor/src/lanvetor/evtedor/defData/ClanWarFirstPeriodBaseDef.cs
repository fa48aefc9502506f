/*
 * Holds the settings for one clan war first-period base entry: a map pack id, base and district
 * counts, and a nested rewards object.
 */
namespace lanvetor.evtedor.defData {
	public class ClanWarFirstPeriodBaseDef {
		public ClanWarFirstPeriodBaseDef(object value) {
			this._mapPackId        =      (   haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "mapPackId", 1182243536, true)) );
			// Counts come from the double reader and are cast to int, which truncates toward zero.
			this._numBases         =                           ( (int)(haxe.lang.Runtime.getField_f(value, "numBases", 1791638300, true)) );
			this._numDistricts        =                           ( (int)(haxe.lang.Runtime.getField_f(value, "numDistricts", 2086214911, true)) );
			// The raw rewards value is handed whole to the ClanWarFirstPeriodBaseDef_rewards
			// constructor. This class only keeps the resulting instance.
			this._rewards         =     new lanvetor.evtedor.defData.ClanWarFirstPeriodBaseDef_rewards(haxe.lang.Runtime.getField(value, "rewards", 733865508, true));
		}
		
		
		protected string _mapPackId;
		
		protected int _numBases;
		
		protected int _numDistricts;
		
		protected lanvetor.evtedor.defData.ClanWarFirstPeriodBaseDef_rewards _rewards;

		/// <summary>
		/// Returns that shared instance, not a copy.
		/// </summary>
		public lanvetor.evtedor.defData.ClanWarFirstPeriodBaseDef_rewards rewards {
			get {
				return this._get_rewards();
			}
			
		}
		
		
		public int numDistricts {
			get {
				return this._get_numDistricts();
			}
			
		}
		
		
		public int numBases {
			get {
				return this._get_numBases();
			}
			
		}
		
		
		public string mapPackId {
			get {
				return this._get_mapPackId();
			}
			
		}
		
		
		protected string _get_mapPackId() {
			return this._mapPackId;
		}
		
		
		protected int _get_numBases() {
			return this._numBases;
		}
		
		
		protected int _get_numDistricts() {
			return this._numDistricts;
		}
		
		
		protected lanvetor.evtedor.defData.ClanWarFirstPeriodBaseDef_rewards _get_rewards() {
			return this._rewards;
		}
		
	}
}
