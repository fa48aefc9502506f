/*
 * Holds one chain event's data as typed fields, builds them from a dynamic record and keeps them
 * current from change messages addressed by key paths. The constructor reads each field from the
 * record. Fields it checks with Reflect.hasField are optional and keep their C# default when
 * absent, while the other fields must be present. Map-like fields become DispatchingDictionary
 * instances, built with delegates that convert their keys and values. Dispatch pops one key from a
 * path stack and either replaces that field and raises its Changed event, or passes the rest of
 * the path to the nested dictionary or record. The Fun classes at the end are cached converter
 * objects whose Delegate methods Dispatch hands to those dictionaries.
 */
using System;
using haxe.lang;
namespace lanvetor.evtedor.gameData{
	/// <summary>
	/// In this class the fields are written only by the constructor and by Dispatch, and the public
	/// properties have getters only, so outside code sees changes only through Dispatch and the
	/// Changed events.
	/// </summary>
	public class ChainEvent : global::lanvetor.IDispatcher {
		
		/// <summary>
		/// A two-level map from string outer keys to inner maps of int to int. When built in
		/// Dispatch, outer keys pass through unchanged, inner keys are parsed with Std.parseInt and
		/// inner values go through Runtime.toInt. It stays null when the record has no
		/// actionCastCount.
		/// </summary>
		protected global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<int, int, global::System.Nullable<int>>, global::lanvetor.DispatchingDictionary<int, int, global::System.Nullable<int>>> _actionCastCount;
		
		/// <summary>
		/// Nullable, so an absent beginTime stays null rather than 0. Dispatch also stores null
		/// when it is sent null.
		/// </summary>
		protected global::System.Nullable<double> _beginTime;
		
		/// <summary>
		/// The constructor reads this without a presence check, so every record it is given must
		/// carry a completedCells array.
		/// </summary>
		protected string[] _completedCells;
		
		/// <summary>
		/// Always built in the constructor. Paths with more than one key under consumables are
		/// forwarded to this record's own Dispatch.
		/// </summary>
		protected global::lanvetor.evtedor.gameData.NpcChainsConsumableRecord _consumables;
		
		/// <summary>
		/// Null when the record has no difficulty, or after Dispatch is sent null.
		/// </summary>
		protected string _difficulty;
		
		/// <summary>
		/// Read with getField_f, which returns a double directly, and with no presence check, so it
		/// is required.
		/// </summary>
		protected double _endTime;
		
		/// <summary>
		/// Nullable, so a missing energy can be told apart from an energy of 0.
		/// </summary>
		protected global::System.Nullable<int> _energy;
		
		/// <summary>
		/// A required string. Dispatch converts whatever it is sent with Runtime.toString and has
		/// no null branch for it.
		/// </summary>
		protected string _eventDefId;
		
		/// <summary>
		/// In Dispatch this is built with string keys kept as they are (Fun_4) and values converted
		/// with Runtime.toInt (Fun_3).
		/// </summary>
		protected global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> _heroDamage;
		
		/// <summary>
		/// In Dispatch this is built with keys that start as strings and are parsed to ints
		/// (Fun_2), and values converted with Runtime.toInt (Fun_1).
		/// </summary>
		protected global::lanvetor.DispatchingDictionary<int, int, global::System.Nullable<int>> _mapItemDamage;
		
		/// <summary>
		/// Optional and nullable, while minPlayerLevel below is a required plain int. Code that
		/// compares the two must handle a null maximum.
		/// </summary>
		protected global::System.Nullable<int> _maxPlayerLevel;
		
		/// <summary>
		/// Read as a double and cast to int, which truncates toward zero: a stored 7.9 becomes 7.
		/// </summary>
		protected int _minPlayerLevel;
		
		/// <summary>
		/// Null when the record has no opponents. Otherwise it is a new string array with one
		/// converted entry per source element.
		/// </summary>
		protected string[] _opponents;
		
		/// <summary>
		/// Nullable for the same reason as energy: absent stays null instead of 0.
		/// </summary>
		protected global::System.Nullable<int> _playerLevelAtSpawn;
		
		/// <summary>
		/// A required double, read with getField_f like endTime.
		/// </summary>
		protected double _spoilTime;
		
		/// <summary>
		/// Squads keyed by int. Dispatch builds this with keys parsed from strings (Fun_0) and
		/// Squad values made through ChildClassFactory (Fun).
		/// </summary>
		protected global::lanvetor.DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Squad, global::lanvetor.evtedor.gameData.Squad> _squads;
		
		/// <summary>
		/// The state of a running event: the rules keep 0 before it starts, 1 while it runs and 3
		/// while it is locked.
		/// </summary>
		public const int ON = 1;
		
		/// <summary>
		/// A required int, read as a double and truncated like minPlayerLevel.
		/// </summary>
		protected int _state;
		
		/// <summary>
		/// A required int, read as a double and truncated.
		/// </summary>
		protected int _streakCount;
		
		/// <summary>
		/// A required double.
		/// </summary>
		protected double _streakExpires;
		
		/// <summary>
		/// Fills every field from value, a dynamic object read through the haxe runtime. Blocks
		/// guarded by Reflect.hasField are optional and leave the field null when the key is
		/// missing. The unguarded reads expect the key to exist. No Changed event is raised here,
		/// because handlers can only subscribe after construction.
		/// </summary>
		public ChainEvent(object value) {
			// Only when the key is present is a dictionary built; otherwise _actionCastCount keeps
			// its null default.
			if (global::haxe.root.Reflect.hasField(value, "actionCastCount")) {
				global::lanvetor.evtedor.gameData.ChainEvent target = this;
				global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_8 keyFun;
				// Takes the converter object cached in the static __hx_current, creating and
				// caching it on first use. Later constructions reuse the same instance. Every
				// converter below is fetched the same way.
				if (global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_8.__hx_current != null) keyFun = global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_8.__hx_current; else {
					global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_8.__hx_current = new global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_8();
					keyFun = global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_8.__hx_current;
				}
				// Binds the converter's Delegate method as the key function the dictionary
				// expects.
				global::System.Func<string, string> keyConverter = new global::System.Func<string, string>(keyFun.Delegate);
				global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_5 valueFun;
				if (global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_5.__hx_current != null) valueFun = global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_5.__hx_current; else {
					global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_5.__hx_current = new global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_5();
					valueFun = global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_5.__hx_current;
				}
				// The dictionary gets the key converter, the value converter and the raw
				// actionCastCount value to fill itself from.
				target._actionCastCount = new global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<int, int, global::System.Nullable<int>>, global::lanvetor.DispatchingDictionary<int, int, global::System.Nullable<int>>>(keyConverter, new global::System.Func<object, global::lanvetor.DispatchingDictionary<int, int, global::System.Nullable<int>>>(valueFun.Delegate), global::haxe.lang.Runtime.getField(value, "actionCastCount", 502415098, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "beginTime")) {
				this._beginTime = ((global::System.Nullable<double>) (global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "beginTime", 366389974, true))) );
			}
			
			// No hasField guard comes first, so completedCells must be present and must be an
			// array here.
			global::haxe.root.Array cellList = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "completedCells", 1701356294, true)) );
			// The result is sized from the source length and filled from the last index down. For
			// a length of 3 the loop tests 3, 2 and 1 and writes indices 2, 1 and 0, then stops
			// when the post-decremented counter test sees 0. A length of 0 skips the loop and
			// leaves an empty array.
			int cellIndex = cellList.length;
			string[] cells = new string[cellIndex];
			while (((int) (cellIndex--) ) > 0) {
				// Each element goes through Runtime.toString, so elements that are not strings are
				// stored as their string form.
				cells[cellIndex] = global::haxe.lang.Runtime.toString(cellList.__get(cellIndex));
			}
			this._completedCells = ((string[]) (cells) );
			// Built every time, with the consumables field passed as is to the record's
			// constructor.
			this._consumables = new global::lanvetor.evtedor.gameData.NpcChainsConsumableRecord(global::haxe.lang.Runtime.getField(value, "consumables", 1021241968, true));
			if (global::haxe.root.Reflect.hasField(value, "difficulty")) {
				this._difficulty = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "difficulty", 1200508475, true));
			}
			
			// getField_f returns the field as a double with no separate conversion step.
			this._endTime = global::haxe.lang.Runtime.getField_f(value, "endTime", 790726024, true);
			if (global::haxe.root.Reflect.hasField(value, "energy")) {
				// The same optional Nullable read as beginTime, but converted with Runtime.toInt.
				this._energy = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "energy", 2067310792, true))) );
			}
			
			// No presence check, and the value is passed through Runtime.toString.
			this._eventDefId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "eventDefId", 1400716934, true));
			if (global::haxe.root.Reflect.hasField(value, "heroDamage")) {
				global::lanvetor.evtedor.gameData.ChainEvent target = this;
				global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_4 keyFun;
				if (global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_4.__hx_current != null) keyFun = global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_4.__hx_current; else {
					global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_4.__hx_current = new global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_4();
					keyFun = global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_4.__hx_current;
				}
				global::System.Func<string, string> keyConverter = new global::System.Func<string, string>(keyFun.Delegate);
				global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_3 valueFun;
				if (global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_3.__hx_current != null) valueFun = global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_3.__hx_current; else {
					global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_3.__hx_current = new global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_3();
					valueFun = global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_3.__hx_current;
				}
				// The value converter returns a plain int, while the dictionary's third type
				// argument is Nullable<int>.
				target._heroDamage = new global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>(keyConverter, new global::System.Func<object, int>(valueFun.Delegate), global::haxe.lang.Runtime.getField(value, "heroDamage", 708670473, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "mapItemDamage")) {
				global::lanvetor.evtedor.gameData.ChainEvent target = this;
				global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_2 keyFun;
				if (global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_2.__hx_current != null) keyFun = global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_2.__hx_current; else {
					global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_2.__hx_current = new global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_2();
					keyFun = global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_2.__hx_current;
				}
				global::System.Func<string, int> keyConverter = new global::System.Func<string, int>(keyFun.Delegate);
				global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_1 valueFun;
				if (global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_1.__hx_current != null) valueFun = global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_1.__hx_current; else {
					global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_1.__hx_current = new global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_1();
					valueFun = global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_1.__hx_current;
				}
				// The keys here are converted from string to int, unlike heroDamage, whose keys
				// stay strings.
				target._mapItemDamage = new global::lanvetor.DispatchingDictionary<int, int, global::System.Nullable<int>>(keyConverter, new global::System.Func<object, int>(valueFun.Delegate), global::haxe.lang.Runtime.getField(value, "mapItemDamage", 7357342, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "maxPlayerLevel")) {
				this._maxPlayerLevel = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "maxPlayerLevel", 15450655, true))) );
			}
			
			// The double from getField_f is cast straight to int, which truncates the fraction.
			this._minPlayerLevel = ((int) (global::haxe.lang.Runtime.getField_f(value, "minPlayerLevel", 494233073, true)) );
			// Unlike completedCells, opponents is optional. When it is absent the field stays null
			// rather than becoming an empty array.
			if (global::haxe.root.Reflect.hasField(value, "opponents")) {
				global::haxe.root.Array opponentList = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "opponents", 686403638, true)) );
				int opponentIndex = opponentList.length;
				string[] opponentIds = new string[opponentIndex];
				// The same backwards fill as completedCells: the loop writes indices from length-1
				// down to 0.
				while (((int) (opponentIndex--) ) > 0) {
					opponentIds[opponentIndex] = global::haxe.lang.Runtime.toString(opponentList.__get(opponentIndex));
				}
				this._opponents = ((string[]) (opponentIds) );
			}
			
			if (global::haxe.root.Reflect.hasField(value, "playerLevelAtSpawn")) {
				this._playerLevelAtSpawn = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "playerLevelAtSpawn", 1798879269, true))) );
			}
			
			// A required double, read directly.
			this._spoilTime = global::haxe.lang.Runtime.getField_f(value, "spoilTime", 854071362, true);
			// The squads dictionary is built without a hasField guard, so squads is expected in
			// every record.
			global::lanvetor.evtedor.gameData.ChainEvent squadTarget = this;
			global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_0 squadKeyFun;
			if (global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_0.__hx_current != null) squadKeyFun = global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_0.__hx_current; else {
				global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_0.__hx_current = new global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_0();
				squadKeyFun = global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_0.__hx_current;
			}
			global::System.Func<string, int> squadKeyConverter = new global::System.Func<string, int>(squadKeyFun.Delegate);
			global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun squadValueFun;
			if (global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun.__hx_current != null) squadValueFun = global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun.__hx_current; else {
				global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun.__hx_current = new global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun();
				squadValueFun = global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun.__hx_current;
			}
			// Each raw squad entry is turned into a Squad by the value converter while the
			// dictionary is filled.
			squadTarget._squads = new global::lanvetor.DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Squad, global::lanvetor.evtedor.gameData.Squad>(squadKeyConverter, new global::System.Func<object, global::lanvetor.evtedor.gameData.Squad>(squadValueFun.Delegate), global::haxe.lang.Runtime.getField(value, "squads", 1492251769, true));
			// state, streakCount and streakExpires are all required. The two counters are read as
			// doubles and truncated to int.
			this._state = ((int) (global::haxe.lang.Runtime.getField_f(value, "state", 67859985, true)) );
			this._streakCount = ((int) (global::haxe.lang.Runtime.getField_f(value, "streakCount", 1836226417, true)) );
			this._streakExpires = global::haxe.lang.Runtime.getField_f(value, "streakExpires", 686628566, true);
		}
		
		
		/// <summary>
		/// There is one event per field. Dispatch raises it with the field's new value after
		/// storing it, and only when the last key of the path names that field.
		/// </summary>
		public event global::System.Action<double> streakExpiresChanged;
		
		public event global::System.Action<int> streakCountChanged;
		
		public event global::System.Action<int> stateChanged;
		
		public event global::System.Action<global::lanvetor.DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Squad, global::lanvetor.evtedor.gameData.Squad>> squadsChanged;
		
		public event global::System.Action<double> spoilTimeChanged;
		
		public event global::System.Action<global::System.Nullable<int>> playerLevelAtSpawnChanged;
		
		public event global::System.Action<string[]> opponentsChanged;
		
		public event global::System.Action<int> minPlayerLevelChanged;
		
		public event global::System.Action<global::System.Nullable<int>> maxPlayerLevelChanged;
		
		public event global::System.Action<global::lanvetor.DispatchingDictionary<int, int, global::System.Nullable<int>>> mapItemDamageChanged;
		
		public event global::System.Action<global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>> heroDamageChanged;
		
		public event global::System.Action<string> eventDefIdChanged;
		
		public event global::System.Action<global::System.Nullable<int>> energyChanged;
		
		public event global::System.Action<double> endTimeChanged;
		
		public event global::System.Action<string> difficultyChanged;
		
		public event global::System.Action<global::lanvetor.evtedor.gameData.NpcChainsConsumableRecord> consumablesChanged;
		
		public event global::System.Action<string[]> completedCellsChanged;
		
		public event global::System.Action<global::System.Nullable<double>> beginTimeChanged;
		
		public event global::System.Action<global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<int, int, global::System.Nullable<int>>, global::lanvetor.DispatchingDictionary<int, int, global::System.Nullable<int>>>> actionCastCountChanged;
		
		/// <summary>
		/// Each property returns its field through the matching protected _get_ method. None has a
		/// setter, so changes arrive only through Dispatch.
		/// </summary>
		public double streakExpires {
			get {
				return this._get_streakExpires();
			}
		}
		
		
		public int streakCount {
			get {
				return this._get_streakCount();
			}
		}
		
		
		public int state {
			get {
				return this._get_state();
			}
		}
		
		
		public global::lanvetor.DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Squad, global::lanvetor.evtedor.gameData.Squad> squads {
			get {
				return this._get_squads();
			}
		}
		
		
		public double spoilTime {
			get {
				return this._get_spoilTime();
			}
		}
		
		
		public global::System.Nullable<int> playerLevelAtSpawn {
			get {
				return this._get_playerLevelAtSpawn();
			}
		}
		
		
		public string[] opponents {
			get {
				return this._get_opponents();
			}
		}
		
		
		public int minPlayerLevel {
			get {
				return this._get_minPlayerLevel();
			}
		}
		
		
		public global::System.Nullable<int> maxPlayerLevel {
			get {
				return this._get_maxPlayerLevel();
			}
		}
		
		
		public global::lanvetor.DispatchingDictionary<int, int, global::System.Nullable<int>> mapItemDamage {
			get {
				return this._get_mapItemDamage();
			}
		}
		
		
		public global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> heroDamage {
			get {
				return this._get_heroDamage();
			}
		}
		
		
		public string eventDefId {
			get {
				return this._get_eventDefId();
			}
		}
		
		
		public global::System.Nullable<int> energy {
			get {
				return this._get_energy();
			}
		}
		
		
		public double endTime {
			get {
				return this._get_endTime();
			}
		}
		
		
		public string difficulty {
			get {
				return this._get_difficulty();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.NpcChainsConsumableRecord consumables {
			get {
				return this._get_consumables();
			}
		}
		
		
		public string[] completedCells {
			get {
				return this._get_completedCells();
			}
		}
		
		
		public global::System.Nullable<double> beginTime {
			get {
				return this._get_beginTime();
			}
		}
		
		
		public global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<int, int, global::System.Nullable<int>>, global::lanvetor.DispatchingDictionary<int, int, global::System.Nullable<int>>> actionCastCount {
			get {
				return this._get_actionCastCount();
			}
		}
		
		
		/// <summary>
		/// The _get_ methods return the stored reference itself. For the arrays and dictionaries,
		/// callers share and can change the same instances this object holds.
		/// </summary>
		protected global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<int, int, global::System.Nullable<int>>, global::lanvetor.DispatchingDictionary<int, int, global::System.Nullable<int>>> _get_actionCastCount() {
			return this._actionCastCount;
		}
		
		
		protected global::System.Nullable<double> _get_beginTime() {
			return this._beginTime;
		}
		
		
		protected string[] _get_completedCells() {
			return this._completedCells;
		}
		
		
		protected global::lanvetor.evtedor.gameData.NpcChainsConsumableRecord _get_consumables() {
			return this._consumables;
		}
		
		
		protected string _get_difficulty() {
			return this._difficulty;
		}
		
		
		protected double _get_endTime() {
			return this._endTime;
		}
		
		
		protected global::System.Nullable<int> _get_energy() {
			return this._energy;
		}
		
		
		protected string _get_eventDefId() {
			return this._eventDefId;
		}
		
		
		protected global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> _get_heroDamage() {
			return this._heroDamage;
		}
		
		
		protected global::lanvetor.DispatchingDictionary<int, int, global::System.Nullable<int>> _get_mapItemDamage() {
			return this._mapItemDamage;
		}
		
		
		protected global::System.Nullable<int> _get_maxPlayerLevel() {
			return this._maxPlayerLevel;
		}
		
		
		protected int _get_minPlayerLevel() {
			return this._minPlayerLevel;
		}
		
		
		protected string[] _get_opponents() {
			return this._opponents;
		}
		
		
		protected global::System.Nullable<int> _get_playerLevelAtSpawn() {
			return this._playerLevelAtSpawn;
		}
		
		
		protected double _get_spoilTime() {
			return this._spoilTime;
		}
		
		
		protected global::lanvetor.DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Squad, global::lanvetor.evtedor.gameData.Squad> _get_squads() {
			return this._squads;
		}
		
		
		protected int _get_state() {
			return this._state;
		}
		
		
		protected int _get_streakCount() {
			return this._streakCount;
		}
		
		
		protected double _get_streakExpires() {
			return this._streakExpires;
		}
		
		
		/// <summary>
		/// Applies one change to this event. It pops the top key from path. If that leaves the
		/// stack empty, the key names a field of this class: the field is replaced from value and
		/// its Changed event fires. If keys remain, the dictionary fields and consumables pass the
		/// remaining path to their own Dispatch, and scalar fields throw. An unknown key is pushed
		/// back so the stack is as it was, and false is returned. Every handled key returns true.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			// The stack must hold at least one key, because Stack.Pop throws
			// InvalidOperationException on an empty stack.
			string key1 = path.Pop();
			// Example: a stack holding heroDamage on top of one hero key has one key left after
			// the pop. isFinal is then false and the hero key is forwarded to heroDamage.Dispatch.
			bool isFinal = ( ( path.Count ) <= 0 );
			switch (key1) {
				case "actionCastCount":
				{
					if (isFinal) {
						global::lanvetor.evtedor.gameData.ChainEvent target = this;
						global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<int, int, global::System.Nullable<int>>, global::lanvetor.DispatchingDictionary<int, int, global::System.Nullable<int>>> newCounts;
						// A null value sets the field to null instead of building an empty
						// dictionary.
						if (value == null) newCounts = default(global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<int, int, global::System.Nullable<int>>, global::lanvetor.DispatchingDictionary<int, int, global::System.Nullable<int>>>); else {
							global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_8 keyFun;
							if (global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_8.__hx_current != null) keyFun = global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_8.__hx_current; else {
								global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_8.__hx_current = new global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_8();
								keyFun = global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_8.__hx_current;
							}
							global::System.Func<string, string> keyConverter = new global::System.Func<string, string>(keyFun.Delegate);
							global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_5 valueFun;
							if (global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_5.__hx_current != null) valueFun = global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_5.__hx_current; else {
								global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_5.__hx_current = new global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_5();
								valueFun = global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_5.__hx_current;
							}
							// The new dictionary keeps outer keys as they are (Fun_8) and turns
							// each outer value into its own inner dictionary (Fun_5).
							newCounts = new global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<int, int, global::System.Nullable<int>>, global::lanvetor.DispatchingDictionary<int, int, global::System.Nullable<int>>>(keyConverter, new global::System.Func<object, global::lanvetor.DispatchingDictionary<int, int, global::System.Nullable<int>>>(valueFun.Delegate), value);
						}
						
						// The field is stored before the event fires, so handlers that read the
						// property see the new value.
						target._actionCastCount = newCounts;
						// The null check is needed because invoking an event with no subscribers
						// would throw NullReferenceException.
						if (this.actionCastCountChanged != null) {
							this.actionCastCountChanged(this._actionCastCount);
						}
						
					}
					 else {
						// Forwards the rest of the path to the current dictionary. This requires
						// actionCastCount to already hold a dictionary and not null.
						this.actionCastCount.Dispatch(path, value);
					}
					
					break;
				}
				
				
				case "beginTime":
				{
					if (isFinal) {
						this._beginTime = ((value == null) ? ((global::System.Nullable<double>) (default(global::System.Nullable<double>)) ) : ((global::System.Nullable<double>) (global::haxe.lang.Runtime.toDouble(value)) ));
						if (this.beginTimeChanged != null) {
							this.beginTimeChanged(this._beginTime);
						}
						
					}
					 else {
						// Scalar fields take no deeper path. The popped key is not pushed back
						// before the throw, so the caller's stack is left one key shorter.
						throw new global::System.Exception("Invalid change dispatch: beginTime");
					}
					
					break;
				}
				
				
				case "completedCells":
				{
					if (isFinal) {
						// There is no null branch here, so value must be an array. The copy then
						// fills backwards as in the constructor.
						global::haxe.root.Array cellList = ((global::haxe.root.Array) (value) );
						int cellIndex = cellList.length;
						string[] cells = new string[cellIndex];
						while (((int) (cellIndex--) ) > 0) {
							cells[cellIndex] = global::haxe.lang.Runtime.toString(cellList.__get(cellIndex));
						}
						
						this._completedCells = ((string[]) (cells) );
						if (this.completedCellsChanged != null) {
							this.completedCellsChanged(this._completedCells);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: completedCells");
					}
					
					break;
				}
				
				
				case "consumables":
				{
					if (isFinal) {
						// A new record replaces the old one. value is passed to the record's
						// constructor without a null check.
						this._consumables = new global::lanvetor.evtedor.gameData.NpcChainsConsumableRecord(value);
						if (this.consumablesChanged != null) {
							this.consumablesChanged(this._consumables);
						}
						
					}
					 else {
						// Lets the current consumables record handle the remaining keys itself. No
						// consumablesChanged event is raised for such a nested change.
						this.consumables.Dispatch(path, value);
					}
					
					break;
				}
				
				
				case "difficulty":
				{
					if (isFinal) {
						// null stays null. Anything else is converted with Runtime.toString.
						this._difficulty = ((value == null) ? ((string) (null) ) : global::haxe.lang.Runtime.toString(value));
						if (this.difficultyChanged != null) {
							this.difficultyChanged(this._difficulty);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: difficulty");
					}
					
					break;
				}
				
				
				case "endTime":
				{
					if (isFinal) {
						this._endTime = global::haxe.lang.Runtime.toDouble(value);
						if (this.endTimeChanged != null) {
							this.endTimeChanged(this._endTime);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: endTime");
					}
					
					break;
				}
				
				
				case "energy":
				{
					if (isFinal) {
						// The same pattern as beginTime: null clears the field, and other values
						// are converted with Runtime.toInt.
						this._energy = ((value == null) ? ((global::System.Nullable<int>) (default(global::System.Nullable<int>)) ) : ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(value)) ));
						if (this.energyChanged != null) {
							this.energyChanged(this._energy);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: energy");
					}
					
					break;
				}
				
				
				case "eventDefId":
				{
					if (isFinal) {
						// The field is not nullable in intent, so no null branch is written.
						// Runtime.toString decides what a null value becomes.
						this._eventDefId = global::haxe.lang.Runtime.toString(value);
						if (this.eventDefIdChanged != null) {
							this.eventDefIdChanged(this._eventDefId);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: eventDefId");
					}
					
					break;
				}
				
				
				case "heroDamage":
				{
					if (isFinal) {
						global::lanvetor.evtedor.gameData.ChainEvent target = this;
						global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> newDamage;
						// A null value clears heroDamage to null.
						if (value == null) newDamage = default(global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>); else {
							global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_4 keyFun;
							if (global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_4.__hx_current != null) keyFun = global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_4.__hx_current; else {
								global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_4.__hx_current = new global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_4();
								keyFun = global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_4.__hx_current;
							}
							global::System.Func<string, string> keyConverter = new global::System.Func<string, string>(keyFun.Delegate);
							global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_3 valueFun;
							if (global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_3.__hx_current != null) valueFun = global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_3.__hx_current; else {
								global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_3.__hx_current = new global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_3();
								valueFun = global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_3.__hx_current;
							}
							// The keys stay strings (Fun_4) and the values are converted to int
							// (Fun_3).
							newDamage = new global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>(keyConverter, new global::System.Func<object, int>(valueFun.Delegate), value);
						}
						
						target._heroDamage = newDamage;
						if (this.heroDamageChanged != null) {
							this.heroDamageChanged(this._heroDamage);
						}
						
					}
					 else {
						// Nested paths go to the current heroDamage dictionary, which must not be
						// null at this point.
						this.heroDamage.Dispatch(path, value);
					}
					
					break;
				}
				
				
				case "mapItemDamage":
				{
					if (isFinal) {
						global::lanvetor.evtedor.gameData.ChainEvent target = this;
						global::lanvetor.DispatchingDictionary<int, int, global::System.Nullable<int>> newDamage;
						// A null value clears mapItemDamage to null.
						if (value == null) newDamage = default(global::lanvetor.DispatchingDictionary<int, int, global::System.Nullable<int>>); else {
							global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_2 keyFun;
							if (global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_2.__hx_current != null) keyFun = global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_2.__hx_current; else {
								global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_2.__hx_current = new global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_2();
								keyFun = global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_2.__hx_current;
							}
							global::System.Func<string, int> keyConverter = new global::System.Func<string, int>(keyFun.Delegate);
							global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_1 valueFun;
							if (global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_1.__hx_current != null) valueFun = global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_1.__hx_current; else {
								global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_1.__hx_current = new global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_1();
								valueFun = global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_1.__hx_current;
							}
							// Keys are parsed from strings to int (Fun_2) and values converted
							// with toInt (Fun_1). A source key "4" becomes 4.
							newDamage = new global::lanvetor.DispatchingDictionary<int, int, global::System.Nullable<int>>(keyConverter, new global::System.Func<object, int>(valueFun.Delegate), value);
						}
						
						target._mapItemDamage = newDamage;
						if (this.mapItemDamageChanged != null) {
							this.mapItemDamageChanged(this._mapItemDamage);
						}
						
					}
					 else {
						// Forwards into the existing dictionary. No mapItemDamageChanged event is
						// raised for this nested change.
						this.mapItemDamage.Dispatch(path, value);
					}
					
					break;
				}
				
				
				case "maxPlayerLevel":
				{
					if (isFinal) {
						// null clears the optional maximum. Other values go through Runtime.toInt.
						this._maxPlayerLevel = ((value == null) ? ((global::System.Nullable<int>) (default(global::System.Nullable<int>)) ) : ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(value)) ));
						if (this.maxPlayerLevelChanged != null) {
							this.maxPlayerLevelChanged(this._maxPlayerLevel);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: maxPlayerLevel");
					}
					
					break;
				}
				
				
				case "minPlayerLevel":
				{
					if (isFinal) {
						// minPlayerLevel is a plain int, so value is always converted and never
						// stored as null.
						this._minPlayerLevel = global::haxe.lang.Runtime.toInt(value);
						if (this.minPlayerLevelChanged != null) {
							this.minPlayerLevelChanged(this._minPlayerLevel);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: minPlayerLevel");
					}
					
					break;
				}
				
				
				case "opponents":
				{
					if (isFinal) {
						string[] newOpponents = default(string[]);
						// null clears opponents to null, unlike completedCells, which has no null
						// branch.
						if (value == null) newOpponents = ((string[]) (null) ); else {
							global::haxe.root.Array opponentList = ((global::haxe.root.Array) (value) );
							int opponentIndex = opponentList.length;
							string[] opponentIds = new string[opponentIndex];
							// The same backwards copy as in the constructor, converting each
							// element with Runtime.toString.
							while (((int) (opponentIndex--) ) > 0) {
								opponentIds[opponentIndex] = global::haxe.lang.Runtime.toString(opponentList.__get(opponentIndex));
							}
							
							newOpponents = ((string[]) (opponentIds) );
						}
						
						this._opponents = newOpponents;
						if (this.opponentsChanged != null) {
							this.opponentsChanged(this._opponents);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: opponents");
					}
					
					break;
				}
				
				
				case "playerLevelAtSpawn":
				{
					if (isFinal) {
						// null clears the field. Other values go through Runtime.toInt.
						this._playerLevelAtSpawn = ((value == null) ? ((global::System.Nullable<int>) (default(global::System.Nullable<int>)) ) : ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(value)) ));
						if (this.playerLevelAtSpawnChanged != null) {
							this.playerLevelAtSpawnChanged(this._playerLevelAtSpawn);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: playerLevelAtSpawn");
					}
					
					break;
				}
				
				
				case "spoilTime":
				{
					if (isFinal) {
						// A plain double, converted without a null branch.
						this._spoilTime = global::haxe.lang.Runtime.toDouble(value);
						if (this.spoilTimeChanged != null) {
							this.spoilTimeChanged(this._spoilTime);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: spoilTime");
					}
					
					break;
				}
				
				
				case "squads":
				{
					if (isFinal) {
						// squads has no null branch. A new dictionary is always built and the raw
						// value is passed to it.
						global::lanvetor.evtedor.gameData.ChainEvent target = this;
						global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_0 keyFun;
						if (global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_0.__hx_current != null) keyFun = global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_0.__hx_current; else {
							global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_0.__hx_current = new global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_0();
							keyFun = global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_0.__hx_current;
						}
						global::System.Func<string, int> keyConverter = new global::System.Func<string, int>(keyFun.Delegate);
						global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun valueFun;
						if (global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun.__hx_current != null) valueFun = global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun.__hx_current; else {
							global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun.__hx_current = new global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun();
							valueFun = global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun.__hx_current;
						}
						// Keys are parsed to int by Fun_0 and each value becomes a Squad through
						// Fun.
						target._squads = new global::lanvetor.DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Squad, global::lanvetor.evtedor.gameData.Squad>(keyConverter, new global::System.Func<object, global::lanvetor.evtedor.gameData.Squad>(valueFun.Delegate), value);
						if (this.squadsChanged != null) {
							this.squadsChanged(this._squads);
						}
						
					}
					 else {
						// A nested path under squads goes to the current dictionary. No
						// squadsChanged event is raised for it.
						this.squads.Dispatch(path, value);
					}
					
					break;
				}
				
				
				case "state":
				{
					if (isFinal) {
						// The new state is converted with Runtime.toInt before it is stored and
						// announced.
						this._state = global::haxe.lang.Runtime.toInt(value);
						if (this.stateChanged != null) {
							this.stateChanged(this._state);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: state");
					}
					
					break;
				}
				
				
				case "streakCount":
				{
					if (isFinal) {
						// Converted with Runtime.toInt and announced through streakCountChanged.
						this._streakCount = global::haxe.lang.Runtime.toInt(value);
						if (this.streakCountChanged != null) {
							this.streakCountChanged(this._streakCount);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: streakCount");
					}
					
					break;
				}
				
				
				case "streakExpires":
				{
					if (isFinal) {
						this._streakExpires = global::haxe.lang.Runtime.toDouble(value);
						if (this.streakExpiresChanged != null) {
							this.streakExpiresChanged(this._streakExpires);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: streakExpires");
					}
					
					break;
				}
				
				
				default:
				{
					// The key is pushed back so the caller gets the path unchanged. The false
					// result lets it try another handler.
					path.Push(key1);
					return  false ;
				}
				
			}
			
			// Reached by every case that breaks, whether it replaced a field or forwarded into a
			// nested object.
			return  true ;
		}
		
		
	}
	
	/// <summary>
	/// The outer key converter for actionCastCount in Dispatch. Its Delegate returns the key
	/// unchanged.
	/// </summary>
	public class ChainEvent_Dispatch_711__Fun_8 : global::haxe.lang.Function {
		
		public ChainEvent_Dispatch_711__Fun_8() : base(1, 0) {
		}
		
		
		/// <summary>
		/// The one shared instance. The class has no instance fields, so a single object can serve
		/// every dictionary built in Dispatch.
		/// </summary>
		public static global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_8 __hx_current;
		
		/// <summary>
		/// The dynamic entry point. When the object argument is Runtime.undefined, the argument
		/// arrived as the number in __fn_float1, so that number is converted to a string. Either
		/// way the call ends in Delegate.
		/// </summary>
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			string k = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(__fn_float1)) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return this.Delegate(k);
		}
		
		
		public string Delegate(string k) {
			return k;
		}
		
		
	}
	
	/// <summary>
	/// The inner key converter used by Fun_5: it turns a string key into an int.
	/// </summary>
	public class ChainEvent_Dispatch_711__Fun_7 : global::haxe.lang.Function {
		
		public ChainEvent_Dispatch_711__Fun_7() : base(1, 1) {
		}
		
		
		public static global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_7 __hx_current;
		
		/// <summary>
		/// The numeric-result entry point. It picks the argument the same way as Fun_8 and returns
		/// the int from Delegate widened to double.
		/// </summary>
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			string k1 = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(__fn_float1)) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return ((double) (this.Delegate(k1)) );
		}
		
		
		public int Delegate(string k1) {
			// Std.parseInt parses the text and Runtime.toInt turns its result into an int, so "12"
			// becomes 12.
			return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k1));
		}
		
		
	}
	
	/// <summary>
	/// The inner value converter used by Fun_5: it converts each value with Runtime.toInt.
	/// </summary>
	public class ChainEvent_Dispatch_711__Fun_6 : global::haxe.lang.Function {
		
		public ChainEvent_Dispatch_711__Fun_6() : base(1, 1) {
		}
		
		
		public static global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_6 __hx_current;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// When the object argument is undefined, the number in __fn_float1 is boxed and used
			// instead.
			object v1 = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : (__fn_dyn1) );
			return ((double) (this.Delegate(v1)) );
		}
		
		
		public int Delegate(object v1) {
			return global::haxe.lang.Runtime.toInt(v1);
		}
		
		
	}
	
	/// <summary>
	/// The outer value converter for actionCastCount. It turns each outer value into its own inner
	/// dictionary.
	/// </summary>
	public class ChainEvent_Dispatch_711__Fun_5 : global::haxe.lang.Function {
		
		public ChainEvent_Dispatch_711__Fun_5() : base(1, 0) {
		}
		
		
		public static global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_5 __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object v = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : (__fn_dyn1) );
			return this.Delegate(v);
		}
		
		
		/// <summary>
		/// Builds a new inner dictionary for each outer entry, using Fun_7 for keys and Fun_6 for
		/// values. A source key "3" with value 5 converts to key 3 with value 5.
		/// </summary>
		public global::lanvetor.DispatchingDictionary<int, int, global::System.Nullable<int>> Delegate(object v) {
			global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_7 keyFun;
			// The inner converters are cached through __hx_current in the same way as the outer
			// ones.
			if (global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_7.__hx_current != null) keyFun = global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_7.__hx_current; else {
				global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_7.__hx_current = new global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_7();
				keyFun = global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_7.__hx_current;
			}
			global::System.Func<string, int> keyConverter = new global::System.Func<string, int>(keyFun.Delegate);
			global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_6 valueFun;
			if (global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_6.__hx_current != null) valueFun = global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_6.__hx_current; else {
				global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_6.__hx_current = new global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_6();
				valueFun = global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_6.__hx_current;
			}
			return new global::lanvetor.DispatchingDictionary<int, int, global::System.Nullable<int>>(keyConverter, new global::System.Func<object, int>(valueFun.Delegate), v);
		}
		
		
	}
	
	/// <summary>
	/// The heroDamage key converter: keys stay strings and are returned unchanged.
	/// </summary>
	public class ChainEvent_Dispatch_711__Fun_4 : global::haxe.lang.Function {
		
		public ChainEvent_Dispatch_711__Fun_4() : base(1, 0) {
		}
		
		
		public static global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_4 __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			string k2 = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(__fn_float1)) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return this.Delegate(k2);
		}
		
		
		public string Delegate(string k2) {
			return k2;
		}
		
		
	}
	
	/// <summary>
	/// The heroDamage value converter: each value goes through Runtime.toInt.
	/// </summary>
	public class ChainEvent_Dispatch_711__Fun_3 : global::haxe.lang.Function {
		
		public ChainEvent_Dispatch_711__Fun_3() : base(1, 1) {
		}
		
		
		public static global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_3 __hx_current;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v2 = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : (__fn_dyn1) );
			return ((double) (this.Delegate(v2)) );
		}
		
		
		public int Delegate(object v2) {
			return global::haxe.lang.Runtime.toInt(v2);
		}
		
		
	}
	
	/// <summary>
	/// The mapItemDamage key converter: string keys are parsed to int.
	/// </summary>
	public class ChainEvent_Dispatch_711__Fun_2 : global::haxe.lang.Function {
		
		public ChainEvent_Dispatch_711__Fun_2() : base(1, 1) {
		}
		
		
		public static global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_2 __hx_current;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			string k3 = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(__fn_float1)) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return ((double) (this.Delegate(k3)) );
		}
		
		
		public int Delegate(string k3) {
			// As in Fun_7, the text is parsed with Std.parseInt and the result is turned into an
			// int.
			return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k3));
		}
		
		
	}
	
	/// <summary>
	/// The mapItemDamage value converter: each value goes through Runtime.toInt.
	/// </summary>
	public class ChainEvent_Dispatch_711__Fun_1 : global::haxe.lang.Function {
		
		public ChainEvent_Dispatch_711__Fun_1() : base(1, 1) {
		}
		
		
		public static global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_1 __hx_current;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v3 = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : (__fn_dyn1) );
			return ((double) (this.Delegate(v3)) );
		}
		
		
		public int Delegate(object v3) {
			return global::haxe.lang.Runtime.toInt(v3);
		}
		
		
	}
	
	/// <summary>
	/// The squads key converter: string keys are parsed to int, so "2" becomes 2.
	/// </summary>
	public class ChainEvent_Dispatch_711__Fun_0 : global::haxe.lang.Function {
		
		public ChainEvent_Dispatch_711__Fun_0() : base(1, 1) {
		}
		
		
		public static global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun_0 __hx_current;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			string k4 = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(__fn_float1)) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return ((double) (this.Delegate(k4)) );
		}
		
		
		public int Delegate(string k4) {
			return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k4));
		}
		
		
	}
	
	/// <summary>
	/// The squads value converter: it builds a Squad object from each raw entry.
	/// </summary>
	public class ChainEvent_Dispatch_711__Fun : global::haxe.lang.Function {
		
		public ChainEvent_Dispatch_711__Fun() : base(1, 0) {
		}
		
		
		public static global::lanvetor.evtedor.gameData.ChainEvent_Dispatch_711__Fun __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object v4 = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : (__fn_dyn1) );
			return this.Delegate(v4);
		}
		
		
		public global::lanvetor.evtedor.gameData.Squad Delegate(object v4) {
			// ChildClassFactory.create is given the Squad type by its full name together with the
			// raw value. The result is then cast to Squad, and that cast throws
			// InvalidCastException if another type comes back.
			return ((global::lanvetor.evtedor.gameData.Squad) (ChildClassFactory.create<object>("lanvetor.evtedor.gameData.Squad", v4)) );
		}
		
		
	}
}
