/*
 * Turns one loosely typed settings object into typed values for the clan headhunting feature. The
 * values are a set of numbers and one flag, three arrays of nested definitions, a string array and
 * a string-keyed map of reward definitions. All reading happens in the constructor, in a single
 * pass over fixed keys. Nested entries are built by passing each raw element to the constructor of
 * the matching definition class. No member of this class writes a field after construction, and
 * each public property forwards to a protected getter that returns the field as stored.
 */
namespace lanvetor.evtedor.defData {
	using System;
	public class ClanHeadhuntingSettingsDef {
		/// <summary>
		/// Expects value to carry every key read below, because there are no defaults or presence
		/// checks here. Integer settings come from the numeric field reader as doubles and are cast
		/// to int, which truncates toward zero: a stored 4.9 becomes 4 and -1.5 becomes -1.
		/// </summary>
		public ClanHeadhuntingSettingsDef(object value) {
			this._attacksCount       =                           ( (int)(haxe.lang.Runtime.getField_f(value, "attacksCount", 907949348, true)) );
			// Duration, delay, ratio, scale and time settings keep the double exactly as read. No
			// unit conversion or rounding is applied anywhere in this class.
			this._baseResetDuration  =                                ( haxe.lang.Runtime.getField_f(value, "baseResetDuration", 1662905714, true) );
			{
				// The array builders in this constructor share one pattern: cast the raw field to
				// a runtime Array, size a typed array to its length, then fill it from the last
				// index down.
				var value1 = ( (haxe.root.Array)(haxe.lang.Runtime.getField(value, "basesCost", 1617549999, true)) );
				var len = value1.length;
				var res = new lanvetor.evtedor.defData.ClanHeadhuntingBaseCost[len];
				// The pre-decrement makes the loop visit indices length-1 down to 0, so a
				// three-element source fills res[2], res[1] and res[0] and keeps source order. An
				// empty source gives -1 at the first test and yields an empty array, not null.
				while (--len > -1) {
					var val = value1.__get(len);
					// Each raw element is passed to the ClanHeadhuntingBaseCost constructor, so
					// the contents of a cost row are not interpreted here.
					var val1 = ( new ClanHeadhuntingBaseCost(val) );
					res[len] = val1;
				}
				this._basesCost = res;
			}
			
			this._basesToShow        =                           ( (int)(haxe.lang.Runtime.getField_f(value, "basesToShow", 1769650426, true)) );
			// The flag is converted with the runtime's toBool rather than a cast, since getField
			// returns an untyped object.
			this._canBuyAttacks      =                                 (   haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "canBuyAttacks", 1109948725, true)) );
			{
				var value1 = ( (haxe.root.Array)(haxe.lang.Runtime.getField(value, "chests", 974865042, true)) );
				var len = value1.length;
				var res = new lanvetor.evtedor.defData.ClanHeadhuntingChestDef[len];
				while (--len > -1) {
					var val = value1.__get(len);
					var val1 = ( new ClanHeadhuntingChestDef(val) );
					res[len] = val1;
				}
				this._chests = res;
			}
			
			this._expirationPrizesDelay              =                                ( haxe.lang.Runtime.getField_f(value, "expirationPrizesDelay", 2000199475, true) );
			this._initializationDuration             =                                ( haxe.lang.Runtime.getField_f(value, "initializationDuration", 1050837140, true) );
			// This maximum delay and the minimum delay read below are stored independently, and
			// nothing here enforces an order between them.
			this._maxCalculateResultDelay            =                                ( haxe.lang.Runtime.getField_f(value, "maxCalculateResultDelay", 1893633636, true) );
			// This maximum level and the minimum level read a few lines below are stored
			// independently. Nothing in this class checks that the minimum is not above the
			// maximum.
			this._maxSelectebleBaseLeval             =                           ( (int)(haxe.lang.Runtime.getField_f(value, "maxSelectebleBaseLeval", 56589441, true)) );
			this._minBasesForReset                   =                           ( (int)(haxe.lang.Runtime.getField_f(value, "minBasesForReset", 877982326, true)) );
			this._minCalculateResultDelay            =                                ( haxe.lang.Runtime.getField_f(value, "minCalculateResultDelay", 580837458, true) );
			this._minSelectebleBaseLeval             =                           ( (int)(haxe.lang.Runtime.getField_f(value, "minSelectebleBaseLeval", 281821779, true)) );
			this._progressRatio                      =                                ( haxe.lang.Runtime.getField_f(value, "progressRatio", 717535774, true) );
			{
				// Built with the same reverse fill, so ranges[i] corresponds to the i-th element
				// of the source list.
				var value1 = ( (haxe.root.Array)(haxe.lang.Runtime.getField(value, "ranges", 932274198, true)) );
				var len = value1.length;
				var res = new lanvetor.evtedor.defData.ClanHeadhuntingSerchRange[len];
				while (--len > -1) {
					var val = value1.__get(len);
					var val1 = ( new ClanHeadhuntingSerchRange(val) );
					res[len] = val1;
				}
				this._ranges = res;
			}
			
			this._resetCost            =                           ( (int)(haxe.lang.Runtime.getField_f(value, "resetCost", 129025980, true)) );
			this._resetDuration        =                                ( haxe.lang.Runtime.getField_f(value, "resetDuration", 1160576067, true) );
			this._resetsCount          =                           ( (int)(haxe.lang.Runtime.getField_f(value, "resetsCount", 1142637163, true)) );
			{
				// rewards is an object, not an array. Its field names become dictionary keys, and
				// each field value is parsed into a HeadhuntingRewardDef.
				var value1 = haxe.lang.Runtime.getField(value, "rewards", 733865508, true);
				var res = new System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.HeadhuntingRewardDef>();
				var _g = 0;
				// The list of field names is taken once, and _g walks it forward from 0 to its
				// length. An object with no fields produces an empty dictionary.
				var _g1 = haxe.root.Reflect.fields(value1);
				while (_g < _g1.length) {
					var key = haxe.lang.Runtime.toString(_g1.__get(_g));
					++_g;
					// Dictionary.Add throws ArgumentException on a repeated key, which would abort
					// the whole constructor.
					res.Add(key, new lanvetor.evtedor.defData.HeadhuntingRewardDef(haxe.root.Reflect.field(value1, key)));
				}
				this._rewards = res;
			}
			
			{
				// Entries are converted with the runtime's toString, so the array holds the string
				// form of each raw element in source order.
				var value1 = ( (haxe.root.Array)(haxe.lang.Runtime.getField(value, "rewardsConcordance", 747221931, true)) );
				var len = value1.length;
				var res = new string[len];
				while (--len > -1) {
					var val = value1.__get(len);
					var val1 = ( haxe.lang.Runtime.toString(val) );
					res[len] = val1;
				}
				this._rewardsConcordance = res;
			}
			
			this._scrollMapScale      =  ( haxe.lang.Runtime.getField_f(value, "scrollMapScale", 2080515963, true) );
			this._speedupRealCost     =                           ( (int)(haxe.lang.Runtime.getField_f(value, "speedupRealCost", 1870698637, true)) );
			this._startTime    =                                ( haxe.lang.Runtime.getField_f(value, "startTime", 99632527, true) );
			this._stateCheckingInterval                            =  ( haxe.lang.Runtime.getField_f(value, "stateCheckingInterval", 1715094704, true) );
		}
		
		
		/// <summary>
		/// The backing fields are protected, so a subclass can read or reassign them. All other
		/// code sees them only through the read-only properties below.
		/// </summary>
		protected int _attacksCount;
		
		protected double _baseResetDuration;
		
		protected lanvetor.evtedor.defData.ClanHeadhuntingBaseCost[] _basesCost;
		
		protected int _basesToShow;
		
		protected bool _canBuyAttacks;
		
		protected lanvetor.evtedor.defData.ClanHeadhuntingChestDef[] _chests;
		
		protected double _expirationPrizesDelay;
		
		protected double _initializationDuration;
		
		protected double _maxCalculateResultDelay;
		
		protected int _maxSelectebleBaseLeval;
		
		protected int _minBasesForReset;
		
		protected double _minCalculateResultDelay;
		
		protected int _minSelectebleBaseLeval;
		
		protected double _progressRatio;
		
		protected lanvetor.evtedor.defData.ClanHeadhuntingSerchRange[] _ranges;
		
		protected int _resetCost;
		
		protected double _resetDuration;
		
		protected int _resetsCount;
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.HeadhuntingRewardDef> _rewards;
		
		protected string[] _rewardsConcordance;
		
		protected double _scrollMapScale;
		
		protected int _speedupRealCost;
		
		protected double _startTime;
		
		protected double _stateCheckingInterval;

		/// <summary>
		/// The properties have only a getter, so outside code cannot replace a value. The getter
		/// call adds one level of indirection and does no caching or computation.
		/// </summary>
		public double stateCheckingInterval {
			get {
				return this._get_stateCheckingInterval();
			}
			
		}
		
		
		public double startTime {
			get {
				return this._get_startTime();
			}
			
		}
		
		
		public int speedupRealCost {
			get {
				return this._get_speedupRealCost();
			}
			
		}
		
		
		public double scrollMapScale {
			get {
				return this._get_scrollMapScale();
			}
			
		}
		
		
		/// <summary>
		/// Returns the stored array itself, not a copy. A caller that changes an element changes it
		/// for every other reader of this definition.
		/// </summary>
		public string[] rewardsConcordance {
			get {
				return this._get_rewardsConcordance();
			}
			
		}
		
		
		/// <summary>
		/// The same holds for the dictionary: adding or removing entries through this property
		/// alters the shared instance.
		/// </summary>
		public System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.HeadhuntingRewardDef> rewards {
			get {
				return this._get_rewards();
			}
			
		}
		
		
		public int resetsCount {
			get {
				return this._get_resetsCount();
			}
			
		}
		
		
		public double resetDuration {
			get {
				return this._get_resetDuration();
			}
			
		}
		
		
		public int resetCost {
			get {
				return this._get_resetCost();
			}
			
		}
		
		
		public lanvetor.evtedor.defData.ClanHeadhuntingSerchRange[] ranges {
			get {
				return this._get_ranges();
			}
			
		}
		
		
		public double progressRatio {
			get {
				return this._get_progressRatio();
			}
			
		}
		
		
		public int minSelectebleBaseLeval {
			get {
				return this._get_minSelectebleBaseLeval();
			}
			
		}
		
		
		public double minCalculateResultDelay {
			get {
				return this._get_minCalculateResultDelay();
			}
			
		}
		
		
		public int minBasesForReset {
			get {
				return this._get_minBasesForReset();
			}
			
		}
		
		
		public int maxSelectebleBaseLeval {
			get {
				return this._get_maxSelectebleBaseLeval();
			}
			
		}
		
		
		public double maxCalculateResultDelay {
			get {
				return this._get_maxCalculateResultDelay();
			}
			
		}
		
		
		public double initializationDuration {
			get {
				return this._get_initializationDuration();
			}
			
		}
		
		
		public double expirationPrizesDelay {
			get {
				return this._get_expirationPrizesDelay();
			}
			
		}
		
		
		public lanvetor.evtedor.defData.ClanHeadhuntingChestDef[] chests {
			get {
				return this._get_chests();
			}
			
		}
		
		
		public bool canBuyAttacks {
			get {
				return this._get_canBuyAttacks();
			}
			
		}
		
		
		public int basesToShow {
			get {
				return this._get_basesToShow();
			}
			
		}
		
		
		public lanvetor.evtedor.defData.ClanHeadhuntingBaseCost[] basesCost {
			get {
				return this._get_basesCost();
			}
			
		}
		
		
		public double baseResetDuration {
			get {
				return this._get_baseResetDuration();
			}
			
		}
		
		
		public int attacksCount {
			get {
				return this._get_attacksCount();
			}
			
		}
		
		
		/// <summary>
		/// The protected getters are not virtual, so a subclass cannot override them to change what
		/// the public properties return. It can only assign the fields.
		/// </summary>
		protected int _get_attacksCount() {
			return this._attacksCount;
		}
		
		
		protected double _get_baseResetDuration() {
			return this._baseResetDuration;
		}
		
		
		protected lanvetor.evtedor.defData.ClanHeadhuntingBaseCost[] _get_basesCost() {
			return this._basesCost;
		}
		
		
		protected int _get_basesToShow() {
			return this._basesToShow;
		}
		
		
		protected bool _get_canBuyAttacks() {
			return this._canBuyAttacks;
		}
		
		
		protected lanvetor.evtedor.defData.ClanHeadhuntingChestDef[] _get_chests() {
			return this._chests;
		}
		
		
		protected double _get_expirationPrizesDelay() {
			return this._expirationPrizesDelay;
		}
		
		
		protected double _get_initializationDuration() {
			return this._initializationDuration;
		}
		
		
		protected double _get_maxCalculateResultDelay() {
			return this._maxCalculateResultDelay;
		}
		
		
		protected int _get_maxSelectebleBaseLeval() {
			return this._maxSelectebleBaseLeval;
		}
		
		
		protected int _get_minBasesForReset() {
			return this._minBasesForReset;
		}
		
		
		protected double _get_minCalculateResultDelay() {
			return this._minCalculateResultDelay;
		}
		
		
		protected int _get_minSelectebleBaseLeval() {
			return this._minSelectebleBaseLeval;
		}
		
		
		protected double _get_progressRatio() {
			return this._progressRatio;
		}
		
		
		protected lanvetor.evtedor.defData.ClanHeadhuntingSerchRange[] _get_ranges() {
			return this._ranges;
		}
		
		
		protected int _get_resetCost() {
			return this._resetCost;
		}
		
		
		protected double _get_resetDuration() {
			return this._resetDuration;
		}
		
		
		protected int _get_resetsCount() {
			return this._resetsCount;
		}
		
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.HeadhuntingRewardDef> _get_rewards() {
			return this._rewards;
		}
		
		
		protected string[] _get_rewardsConcordance() {
			return this._rewardsConcordance;
		}
		
		
		protected double _get_scrollMapScale() {
			return this._scrollMapScale;
		}
		
		
		protected int _get_speedupRealCost() {
			return this._speedupRealCost;
		}
		
		
		protected double _get_startTime() {
			return this._startTime;
		}
		
		
		protected double _get_stateCheckingInterval() {
			return this._stateCheckingInterval;
		}
		
	}
}
