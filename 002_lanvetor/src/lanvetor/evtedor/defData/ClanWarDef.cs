namespace lanvetor.evtedor.defData {
	using System;
	public class ClanWarDef {
		public ClanWarDef(object value) {
			unchecked {
				// Time values stay doubles as read, with no rounding or unit change.
				this._attackDisabledTime                                 =                                ( haxe.lang.Runtime.getField_f(value, "attackDisabledTime", 860846993, true) );
				{
					// Carrier war point rows keep source order through the reverse fill, so
					// carrierWarPoints[i] matches the i-th raw entry. Each row is parsed by
					// CarrierWarPointsPerHealth.
					var value1 = ( (haxe.root.Array)(haxe.lang.Runtime.getField(value, "carrierWarPoints", 952463443, true)) );
					var len = value1.length;
					var res = new lanvetor.evtedor.defData.CarrierWarPointsPerHealth[len];
					while (--len > -1) {
						var val = value1.__get(len);
						var val1 = ( new CarrierWarPointsPerHealth(val) );
						res[len] = val1;
					}
					this._carrierWarPoints = res;
				}
				
				this._clanWarAttackTimeout                           =                                ( haxe.lang.Runtime.getField_f(value, "clanWarAttackTimeout", 810399079, true) );
				// The default and maximum attack counts are read separately. Nothing here checks
				// that the default does not exceed the maximum.
				this._defaultAttacksCount                        =                           ( (int)(haxe.lang.Runtime.getField_f(value, "defaultAttacksCount", 846657413, true)) );
				this._findEnemyDuration                   =                                ( haxe.lang.Runtime.getField_f(value, "findEnemyDuration", 1454142915, true) );
				// Unlike the other fields, this one is a single nested object passed whole to the
				// ClanWarDef_freeSpeedUpsPerWar constructor, which reads its win and loss tables.
				this._freeSpeedUpsPerWar                     =  new lanvetor.evtedor.defData.ClanWarDef_freeSpeedUpsPerWar(haxe.lang.Runtime.getField(value, "freeSpeedUpsPerWar", 930187624, true));
				this._invitationExpireDuration                                =                                ( haxe.lang.Runtime.getField_f(value, "invitationExpireDuration", 1704622668, true) );
				// Cast from double: 5.0 is stored as 5, and a fractional value is truncated toward
				// zero.
				this._maxAttacksCount                   =                           ( (int)(haxe.lang.Runtime.getField_f(value, "maxAttacksCount", 1664807400, true)) );
				this._minMembersCount             =                           ( (int)(haxe.lang.Runtime.getField_f(value, "minMembersCount", 1836369384, true)) );
				{
					var value1 =                     haxe.lang.Runtime.getField(value, "stageDurations", 957253633, true);
					var res = new System.Collections.Generic.Dictionary<string,double>();
					var _g = 0;
					var _g1 = haxe.root.Reflect.fields(value1);
					while (_g < _g1.length) {
						var key = haxe.lang.Runtime.toString(_g1.__get(_g));
						++_g;
						// A repeated name would make Add throw ArgumentException.
						res.Add(key, haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(value1, key)));
					}
					this._stageDurations = res;
				}
				
				{
					// Multiplier rows are read by position and parsed by WarPointsMultiplierDef.
					var value1 = ( (haxe.root.Array)(haxe.lang.Runtime.getField(value, "warPointsMultiplier", 1911256268, true)) );
					var len = value1.length;
					var res = new lanvetor.evtedor.defData.WarPointsMultiplierDef[len];
					while (--len > -1) {
						var val = value1.__get(len);
						var val1 = ( new WarPointsMultiplierDef(val) );
						res[len] = val1;
					}
					this._warPointsMultiplier = res;
				}
				
				{
					// Win points are converted with toInt. With the reverse fill, winPoints[i]
					// holds the i-th number from the data, and an empty list gives an empty array.
					var value1 = ( (haxe.root.Array)(haxe.lang.Runtime.getField(value, "winPoints", 233057119, true)) );
					var len = value1.length;
					var res = new int[len];
					while (--len > -1) {
						var val = value1.__get(len);
						var val1 =                           ( haxe.lang.Runtime.toInt(val) );
						res[len] = val1;
					}
					this._winPoints = res;
				}
				
			}
			
		}
		
		
		protected double _attackDisabledTime;
		
		protected lanvetor.evtedor.defData.CarrierWarPointsPerHealth[] _carrierWarPoints;
		
		protected double _clanWarAttackTimeout;
		
		protected int _defaultAttacksCount;
		
		protected double _findEnemyDuration;
		
		protected lanvetor.evtedor.defData.ClanWarDef_freeSpeedUpsPerWar _freeSpeedUpsPerWar;
		
		protected double _invitationExpireDuration;
		
		protected int _maxAttacksCount;
		
		protected int _minMembersCount;
		
		protected System.Collections.Generic.Dictionary<string,double> _stageDurations;
		
		protected lanvetor.evtedor.defData.WarPointsMultiplierDef[] _warPointsMultiplier;
		
		protected int[] _winPoints;

		/// <summary>
		/// Returns the stored array itself, so a caller writing into it changes the value for all
		/// readers.
		/// </summary>
		public int[] winPoints {
			get {
				return this._get_winPoints();
			}
			
		}
		
		
		public lanvetor.evtedor.defData.WarPointsMultiplierDef[] warPointsMultiplier {
			get {
				return this._get_warPointsMultiplier();
			}
			
		}
		
		
		/// <summary>
		/// Likewise the dictionary is shared, so adding a stage through this property changes it
		/// everywhere.
		/// </summary>
		public System.Collections.Generic.Dictionary<string,double> stageDurations {
			get {
				return this._get_stageDurations();
			}
			
		}
		
		
		public int minMembersCount {
			get {
				return this._get_minMembersCount();
			}
			
		}
		
		
		public int maxAttacksCount {
			get {
				return this._get_maxAttacksCount();
			}
			
		}
		
		
		public double invitationExpireDuration {
			get {
				return this._get_invitationExpireDuration();
			}
			
		}
		
		
		public lanvetor.evtedor.defData.ClanWarDef_freeSpeedUpsPerWar freeSpeedUpsPerWar {
			get {
				return this._get_freeSpeedUpsPerWar();
			}
			
		}
		
		
		public double findEnemyDuration {
			get {
				return this._get_findEnemyDuration();
			}
			
		}
		
		
		public int defaultAttacksCount {
			get {
				return this._get_defaultAttacksCount();
			}
			
		}
		
		
		public double clanWarAttackTimeout {
			get {
				return this._get_clanWarAttackTimeout();
			}
			
		}
		
		
		public lanvetor.evtedor.defData.CarrierWarPointsPerHealth[] carrierWarPoints {
			get {
				return this._get_carrierWarPoints();
			}
			
		}
		
		
		public double attackDisabledTime {
			get {
				return this._get_attackDisabledTime();
			}
			
		}
		
		
		/// <summary>
		/// The getters are protected and not virtual. Subclasses may assign the fields but cannot
		/// change what the properties return by overriding.
		/// </summary>
		protected double _get_attackDisabledTime() {
			return this._attackDisabledTime;
		}
		
		
		protected lanvetor.evtedor.defData.CarrierWarPointsPerHealth[] _get_carrierWarPoints() {
			return this._carrierWarPoints;
		}
		
		
		protected double _get_clanWarAttackTimeout() {
			return this._clanWarAttackTimeout;
		}
		
		
		protected int _get_defaultAttacksCount() {
			return this._defaultAttacksCount;
		}
		
		
		protected double _get_findEnemyDuration() {
			return this._findEnemyDuration;
		}
		
		
		protected lanvetor.evtedor.defData.ClanWarDef_freeSpeedUpsPerWar _get_freeSpeedUpsPerWar() {
			return this._freeSpeedUpsPerWar;
		}
		
		
		protected double _get_invitationExpireDuration() {
			return this._invitationExpireDuration;
		}
		
		
		protected int _get_maxAttacksCount() {
			return this._maxAttacksCount;
		}
		
		
		protected int _get_minMembersCount() {
			return this._minMembersCount;
		}
		
		
		protected System.Collections.Generic.Dictionary<string,double> _get_stageDurations() {
			return this._stageDurations;
		}
		
		
		protected lanvetor.evtedor.defData.WarPointsMultiplierDef[] _get_warPointsMultiplier() {
			return this._warPointsMultiplier;
		}
		
		
		protected int[] _get_winPoints() {
			return this._winPoints;
		}
		
	}
}
