/*
 * Holds one battle report as a typed object built from a loosely typed Haxe object, and keeps it
 * current by applying changes addressed by a field path. The constructor reads each known field
 * once: optional fields only when `Reflect.hasField` finds them, and the rest without a presence
 * check. Nested values are wrapped in `DispatchingDictionary`, `BattleRewardAtStake`,
 * `ClanWarInfoData` or `SquadReport`. Later, `Dispatch` pops the top name from a path stack. With
 * no names left below it, it replaces that field and raises the matching `...Changed` event.
 * Otherwise it forwards the remaining path to the nested object that owns the field. Read-only
 * properties expose the current values through protected getters, so outside code sees changes
 * only through construction or `Dispatch`.
 */
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.battleReport {
    /// <summary>
    /// Implements `IDispatcher` so a parent object can forward a path into it through `Dispatch`.
    /// The protected fields and getters let a subclass read the raw state, but only the constructor
    /// and `Dispatch` write it.
    /// </summary>
    public class BattleReport : IDispatcher {
        /// <summary>
        /// Resource amounts keyed by string, with int values and `int?` as the third type argument.
        /// It stays null when the source object has no `achieveResources` field, or after a
        /// dispatch sets it to null.
        /// </summary>
        protected DispatchingDictionary<string, int, int?> _achieveResources;
        /// <summary>
        /// A dictionary of dictionaries: each string key maps to an inner string-to-int dictionary
        /// built by its own value function. Paths deeper than one name are forwarded into it by
        /// `Dispatch`.
        /// </summary>
        protected DispatchingDictionary<string, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>> _achieveResourcesOverhead;
        /// <summary>
        /// Optional string, left null when the source lacks `aggressorClanId`.
        /// </summary>
        protected string _aggressorClanId;
        /// <summary>
        /// Nullable so a missing `aggressorExp` stays distinguishable from zero.
        /// </summary>
        protected int? _aggressorExp;
        protected string _aggressorId;
        /// <summary>
        /// Non-nullable and read without a presence check, so the constructor expects
        /// `aggressorLevel` to be present in the source.
        /// </summary>
        protected int _aggressorLevel;
        protected int? _aggressorLogo;
        protected string _aggressorMapId;
        protected int? _aggressorMembersCount;
        protected string _aggressorName;
        /// <summary>
        /// Read like `_aggressorLevel`, through `getField_f` with an int cast and no presence
        /// check.
        /// </summary>
        protected int _aggressorRating;
        protected string _battleId;
        /// <summary>
        /// Wrapped object that can take nested dispatches of its own; null if the source lacks
        /// `battleReward`.
        /// </summary>
        protected lanvetor.evtedor.gameData.BattleRewardAtStake _battleReward;
        /// <summary>
        /// Plain bool read unconditionally in the constructor; it has no null state, unlike
        /// `_shieldSave` or `_unfinished`.
        /// </summary>
        protected bool _canRevenge;
        protected DispatchingDictionary<string, int, int?> _clanAchieveResources;
        /// <summary>
        /// `_clanWarInfo1` and `_clanWarInfo2` are read from separate source fields and dispatched
        /// separately; nothing here links the two.
        /// </summary>
        protected lanvetor.evtedor.clanData.ClanWarInfoData _clanWarInfo1;
        protected lanvetor.evtedor.clanData.ClanWarInfoData _clanWarInfo2;
        protected int? _damage;
        /// <summary>
        /// Copied element by element into a fresh `int[]`, so it does not share storage with the
        /// source Haxe array.
        /// </summary>
        protected int[] _freeSpeedUps;
        /// <summary>
        /// Nullable; null when the source has no `id`.
        /// </summary>
        protected int? _id;
        protected int? _lostRating;
        protected DispatchingDictionary<string, int, int?> _lostResources;
        protected int? _points;
        protected bool? _shieldSave;
        /// <summary>
        /// Required list of squads. Each element of the source array is wrapped in its own
        /// `SquadReport` at the same index.
        /// </summary>
        protected SquadReport[] _squads;
        protected bool _success;
        /// <summary>
        /// Nullable bool: null means the source omitted the field, which is different from false.
        /// </summary>
        protected bool? _successfullRevenge;
        protected string _targetCellId;
        protected string _targetClanId;
        protected string _targetId;
        protected int _targetLevel;
        protected string _targetMapId;
        protected string _targetType;
        /// <summary>
        /// Kept as a double; both the constructor and `Dispatch` read it as a floating value, with
        /// no int conversion.
        /// </summary>
        protected double _time;
        protected string _type;
        /// <summary>
        /// Optional flag; null when absent.
        /// </summary>
        protected bool? _unfinished;
        protected string _victimName;
        /// <summary>
        /// Required bool read unconditionally in the constructor, and replaceable later through a
        /// `viewed` dispatch.
        /// </summary>
        protected bool _viewed;
        private static System.Collections.Generic.Dictionary<string, int> ep;
        /// <summary>
        /// Builds the report from a Haxe dynamic object. Each optional field is guarded by
        /// `Reflect.hasField`, so an absent key leaves the C# default (null for references and
        /// nullables). Unguarded fields are read directly with `getField` or `getField_f`. No
        /// change events are raised here; only `Dispatch` raises them.
        /// </summary>
        public BattleReport(object value) {
            // The dictionary receives a key function and a value function. Each comes from a
            // static `__hx_current` slot that is filled on first use through `??` and reused
            // afterwards, so every report shares one instance of each helper.
            if (global::haxe.root.Reflect.hasField(value, "achieveResources")) {
                this._achieveResources = new DispatchingDictionary<string, int, int?>(new System.Func<string, string>((BattleReport_new_711__Fun_8.__hx_current ?? (BattleReport_new_711__Fun_8.__hx_current = new BattleReport_new_711__Fun_8())).Delegate), new System.Func<object, int>((BattleReport_new_711__Fun_7.__hx_current ?? (BattleReport_new_711__Fun_7.__hx_current = new BattleReport_new_711__Fun_7())).Delegate), global::haxe.lang.Runtime.getField(value, "achieveResources", 1490839380, true));
            }
            if (global::haxe.root.Reflect.hasField(value, "achieveResourcesOverhead")) {
                // The value function here produces the inner `DispatchingDictionary` for each key,
                // so the whole two-level structure is built in one pass from the raw object.
                this._achieveResourcesOverhead = new DispatchingDictionary<string, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>>(new System.Func<string, string>((BattleReport_new_711__Fun_6.__hx_current ?? (BattleReport_new_711__Fun_6.__hx_current = new BattleReport_new_711__Fun_6())).Delegate), new System.Func<object, DispatchingDictionary<string, int, int?>>((BattleReport_new_711__Fun_3.__hx_current ?? (BattleReport_new_711__Fun_3.__hx_current = new BattleReport_new_711__Fun_3())).Delegate), global::haxe.lang.Runtime.getField(value, "achieveResourcesOverhead", 160205800, true));
            }
            if (global::haxe.root.Reflect.hasField(value, "aggressorClanId")) {
                // The raw value goes through `Runtime.toString` to become a C# string.
                this._aggressorClanId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "aggressorClanId", 628839208, true));
            }
            if (global::haxe.root.Reflect.hasField(value, "aggressorExp")) {
                // The value is converted with `Runtime.toInt` and then widened to `int?`. Inside
                // this guard the result is a number, never null.
                this._aggressorExp = ((int?) (((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "aggressorExp", 2140931686, true))) )) );
            }
            {
                // No `hasField` guard, so the field is read whether or not the source declares it.
                this._aggressorId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "aggressorId", 1839296050, true));
            }
            {
                // `getField_f` reads the field as a number, and the cast to int stores it in the
                // non-nullable field.
                this._aggressorLevel = ((int) (global::haxe.lang.Runtime.getField_f(value, "aggressorLevel", 515560333, true)) );
            }
            if (global::haxe.root.Reflect.hasField(value, "aggressorLogo")) {
                // Same optional-int pattern as `aggressorExp`: present means converted, absent
                // means null.
                this._aggressorLogo = ((int?) (((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "aggressorLogo", 763573634, true))) )) );
            }
            {
                // Required string, read without a guard like `aggressorId`.
                this._aggressorMapId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "aggressorMapId", 796387232, true));
            }
            if (global::haxe.root.Reflect.hasField(value, "aggressorMembersCount")) {
                // Optional count, converted with `toInt` only when present.
                this._aggressorMembersCount = ((int?) (((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "aggressorMembersCount", 1953782349, true))) )) );
            }
            {
                this._aggressorName = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "aggressorName", 785057890, true));
            }
            {
                // Numeric read without a guard, cast to int like `aggressorLevel`.
                this._aggressorRating = ((int) (global::haxe.lang.Runtime.getField_f(value, "aggressorRating", 1543028212, true)) );
            }
            if (global::haxe.root.Reflect.hasField(value, "battleId")) {
                // Optional identifier; absent leaves `_battleId` null.
                this._battleId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "battleId", 444777267, true));
            }
            if (global::haxe.root.Reflect.hasField(value, "battleReward")) {
                // The raw sub-object is handed to `BattleRewardAtStake`, which builds its own
                // state from it.
                this._battleReward = new lanvetor.evtedor.gameData.BattleRewardAtStake(global::haxe.lang.Runtime.getField(value, "battleReward", 2141130439, true));
            }
            {
                // `toBool` converts the raw value, and the result is cast to a plain bool because
                // the field is not nullable.
                this._canRevenge = ((bool) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "canRevenge", 1178368890, true))) );
            }
            if (global::haxe.root.Reflect.hasField(value, "clanAchieveResources")) {
                // Built like `achieveResources`, with its own pair of cached key and value
                // functions.
                this._clanAchieveResources = new DispatchingDictionary<string, int, int?>(new System.Func<string, string>((BattleReport_new_711__Fun_2.__hx_current ?? (BattleReport_new_711__Fun_2.__hx_current = new BattleReport_new_711__Fun_2())).Delegate), new System.Func<object, int>((BattleReport_new_711__Fun_1.__hx_current ?? (BattleReport_new_711__Fun_1.__hx_current = new BattleReport_new_711__Fun_1())).Delegate), global::haxe.lang.Runtime.getField(value, "clanAchieveResources", 1776891722, true));
            }
            if (global::haxe.root.Reflect.hasField(value, "clanWarInfo1")) {
                // Each clan war info is built from its own raw sub-object, only when that key
                // exists.
                this._clanWarInfo1 = new lanvetor.evtedor.clanData.ClanWarInfoData(global::haxe.lang.Runtime.getField(value, "clanWarInfo1", 1653125041, true));
            }
            if (global::haxe.root.Reflect.hasField(value, "clanWarInfo2")) {
                // Mirrors `clanWarInfo1`, using the source key with the trailing 2.
                this._clanWarInfo2 = new lanvetor.evtedor.clanData.ClanWarInfoData(global::haxe.lang.Runtime.getField(value, "clanWarInfo2", 1653125042, true));
            }
            if (global::haxe.root.Reflect.hasField(value, "damage")) {
                // Optional int: converted when present, otherwise left null.
                this._damage = ((int?) (((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "damage", 501518447, true))) )) );
            }
            if (global::haxe.root.Reflect.hasField(value, "freeSpeedUps")) {
                // The raw value is cast to a Haxe `Array` so its `length` and `__get` can be used.
                global::haxe.root.Array source = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "freeSpeedUps", 881745213, true)) );
                int count = source.length;
                // The target array has exactly the source length. A zero-length source gives an
                // empty, non-null array.
                int[] speedUps = new int[count];
                // Post-decrement walks the indices from last to first. For length 3 the body runs
                // with count 2, 1, 0 and then stops, so every slot is filled at its own index with
                // no reordering.
                while (count-- > 0) {
                    speedUps[count] = global::haxe.lang.Runtime.toInt(source.__get(count));
                }
                // Assigned only after the loop finishes, so the field never holds a partly filled
                // array.
                this._freeSpeedUps = speedUps;
            }
            if (global::haxe.root.Reflect.hasField(value, "id")) {
                // Optional numeric id, stored as `int?`.
                this._id = ((int?) (((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "id", 23515, true))) )) );
            }
            if (global::haxe.root.Reflect.hasField(value, "lostRating")) {
                this._lostRating = ((int?) (((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "lostRating", 261674273, true))) )) );
            }
            if (global::haxe.root.Reflect.hasField(value, "lostResources")) {
                // Lost resources use the same dictionary shape and helper pattern as the other
                // resource maps.
                this._lostResources = new DispatchingDictionary<string, int, int?>(new System.Func<string, string>((BattleReport_new_711__Fun_0.__hx_current ?? (BattleReport_new_711__Fun_0.__hx_current = new BattleReport_new_711__Fun_0())).Delegate), new System.Func<object, int>((BattleReport_new_711__Fun.__hx_current ?? (BattleReport_new_711__Fun.__hx_current = new BattleReport_new_711__Fun())).Delegate), global::haxe.lang.Runtime.getField(value, "lostResources", 1348579681, true));
            }
            if (global::haxe.root.Reflect.hasField(value, "points")) {
                this._points = ((int?) (((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "points", 1999508003, true))) )) );
            }
            if (global::haxe.root.Reflect.hasField(value, "shieldSave")) {
                // `toBool` gives a bool here, and the assignment widens it to `bool?`.
                this._shieldSave = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "shieldSave", 1794300998, true));
            }
            {
                // Squads are read without a `hasField` guard and cast straight to a Haxe `Array`.
                global::haxe.root.Array source = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "squads", 1492251769, true)) );
                int count = source.length;
                SquadReport[] squads = new SquadReport[count];
                // Same reverse walk as `freeSpeedUps`. Index i of the result wraps source element
                // i, so the order matches the source.
                while (count-- > 0) {
                    squads[count] = new SquadReport(source.__get(count));
                }
                this._squads = squads;
            }
            {
                // Required outcome flag, converted with `toBool`.
                this._success = ((bool) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "success", 944645571, true))) );
            }
            if (global::haxe.root.Reflect.hasField(value, "successfullRevenge")) {
                // Optional flag; null when the source omits it.
                this._successfullRevenge = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "successfullRevenge", 808238840, true));
            }
            if (global::haxe.root.Reflect.hasField(value, "targetCellId")) {
                // The three target id strings that follow are each optional and independently
                // guarded.
                this._targetCellId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "targetCellId", 1090963534, true));
            }
            if (global::haxe.root.Reflect.hasField(value, "targetClanId")) {
                this._targetClanId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "targetClanId", 1100022658, true));
            }
            if (global::haxe.root.Reflect.hasField(value, "targetId")) {
                this._targetId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "targetId", 1384999308, true));
            }
            {
                // Required numeric level, read with `getField_f` and cast to int.
                this._targetLevel = ((int) (global::haxe.lang.Runtime.getField_f(value, "targetLevel", 45804659, true)) );
            }
            {
                // Required string read without a guard, like `aggressorMapId` on the attacking
                // side.
                this._targetMapId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "targetMapId", 326631558, true));
            }
            {
                this._targetType = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "targetType", 658083499, true));
            }
            {
                // Read as a number and kept as a double, so fractional values survive.
                this._time = ((double) (global::haxe.lang.Runtime.getField_f(value, "time", 1291635725, true)) );
            }
            {
                // Required `type` string.
                this._type = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true));
            }
            if (global::haxe.root.Reflect.hasField(value, "unfinished")) {
                // Optional flag; null if absent.
                this._unfinished = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "unfinished", 450001611, true));
            }
            if (global::haxe.root.Reflect.hasField(value, "victimName")) {
                this._victimName = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "victimName", 261226483, true));
            }
            {
                // Last required field. Every field is set before the constructor returns, and no
                // event has fired yet.
                this._viewed = ((bool) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "viewed", 1716301316, true))) );
            }
        }
        
        /// <summary>
        /// Each event below is raised only from `Dispatch`, right after its field is replaced, with
        /// the new value as the argument. Nested dispatches that go into a child object do not
        /// raise the parent's event.
        /// </summary>
        public event Action<bool> viewedChanged;
        
        public event Action<string> victimNameChanged;
        
        public event Action<bool?> unfinishedChanged;
        
        public event Action<string> typeChanged;
        
        public event Action<double> timeChanged;
        
        public event Action<string> targetTypeChanged;
        
        public event Action<string> targetMapIdChanged;
        
        public event Action<int> targetLevelChanged;
        
        public event Action<string> targetIdChanged;
        
        public event Action<string> targetClanIdChanged;
        
        public event Action<string> targetCellIdChanged;
        
        public event Action<bool?> successfullRevengeChanged;
        
        public event Action<bool> successChanged;
        
        /// <summary>
        /// Raised with the whole new array after a `squads` dispatch rebuilds it.
        /// </summary>
        public event Action<SquadReport[]> squadsChanged;
        
        public event Action<bool?> shieldSaveChanged;
        
        public event Action<int?> pointsChanged;
        
        /// <summary>
        /// Raised only when the whole `lostResources` dictionary is replaced or cleared. Updates to
        /// individual keys go to the dictionary and do not raise this event.
        /// </summary>
        public event Action<DispatchingDictionary<string, int, int?>> lostResourcesChanged;
        
        public event Action<int?> lostRatingChanged;
        
        public event Action<int?> idChanged;
        
        public event Action<int[]> freeSpeedUpsChanged;
        
        public event Action<int?> damageChanged;
        
        public event Action<lanvetor.evtedor.clanData.ClanWarInfoData> clanWarInfo2Changed;
        
        public event Action<lanvetor.evtedor.clanData.ClanWarInfoData> clanWarInfo1Changed;
        
        public event Action<DispatchingDictionary<string, int, int?>> clanAchieveResourcesChanged;
        
        public event Action<bool> canRevengeChanged;
        
        /// <summary>
        /// Raised when the reward object is replaced or set to null, not when a nested path reaches
        /// inside it.
        /// </summary>
        public event Action<lanvetor.evtedor.gameData.BattleRewardAtStake> battleRewardChanged;
        
        public event Action<string> battleIdChanged;
        
        public event Action<int> aggressorRatingChanged;
        
        public event Action<string> aggressorNameChanged;
        
        public event Action<int?> aggressorMembersCountChanged;
        
        public event Action<string> aggressorMapIdChanged;
        
        public event Action<int?> aggressorLogoChanged;
        
        public event Action<int> aggressorLevelChanged;
        
        public event Action<string> aggressorIdChanged;
        
        public event Action<int?> aggressorExpChanged;
        
        public event Action<string> aggressorClanIdChanged;
        
        /// <summary>
        /// The argument is the new outer dictionary, or null if the dispatch cleared it.
        /// </summary>
        public event Action<DispatchingDictionary<string, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>>> achieveResourcesOverheadChanged;
        
        public event Action<DispatchingDictionary<string, int, int?>> achieveResourcesChanged;
        
        /// <summary>
        /// Read-only; it delegates to `_get_viewed`, so a change made by `Dispatch` is visible here
        /// at once.
        /// </summary>
        public bool viewed {
            get {
                return this._get_viewed();
            }
        }
        public string victimName {
            get {
                return this._get_victimName();
            }
        }
        public bool? unfinished {
            get {
                return this._get_unfinished();
            }
        }
        public string type {
            get {
                return this._get_type();
            }
        }
        public double time {
            get {
                return this._get_time();
            }
        }
        public string targetType {
            get {
                return this._get_targetType();
            }
        }
        public string targetMapId {
            get {
                return this._get_targetMapId();
            }
        }
        public int targetLevel {
            get {
                return this._get_targetLevel();
            }
        }
        public string targetId {
            get {
                return this._get_targetId();
            }
        }
        public string targetClanId {
            get {
                return this._get_targetClanId();
            }
        }
        public string targetCellId {
            get {
                return this._get_targetCellId();
            }
        }
        public bool? successfullRevenge {
            get {
                return this._get_successfullRevenge();
            }
        }
        public bool success {
            get {
                return this._get_success();
            }
        }
        /// <summary>
        /// Returns the stored array itself, so callers see the same instance that `Dispatch` later
        /// replaces; they do not get a copy.
        /// </summary>
        public SquadReport[] squads {
            get {
                return this._get_squads();
            }
        }
        public bool? shieldSave {
            get {
                return this._get_shieldSave();
            }
        }
        public int? points {
            get {
                return this._get_points();
            }
        }
        /// <summary>
        /// Returns the live dictionary. `Dispatch` either forwards into this same instance or swaps
        /// in a new one.
        /// </summary>
        public DispatchingDictionary<string, int, int?> lostResources {
            get {
                return this._get_lostResources();
            }
        }
        public int? lostRating {
            get {
                return this._get_lostRating();
            }
        }
        public int? id {
            get {
                return this._get_id();
            }
        }
        /// <summary>
        /// Returns the internal `int[]` directly; a later dispatch assigns a new array and leaves
        /// the old one untouched.
        /// </summary>
        public int[] freeSpeedUps {
            get {
                return this._get_freeSpeedUps();
            }
        }
        public int? damage {
            get {
                return this._get_damage();
            }
        }
        /// <summary>
        /// The nested object that `clanWarInfo2` dispatch paths are forwarded to.
        /// </summary>
        public lanvetor.evtedor.clanData.ClanWarInfoData clanWarInfo2 {
            get {
                return this._get_clanWarInfo2();
            }
        }
        public lanvetor.evtedor.clanData.ClanWarInfoData clanWarInfo1 {
            get {
                return this._get_clanWarInfo1();
            }
        }
        public DispatchingDictionary<string, int, int?> clanAchieveResources {
            get {
                return this._get_clanAchieveResources();
            }
        }
        public bool canRevenge {
            get {
                return this._get_canRevenge();
            }
        }
        /// <summary>
        /// The object that nested `battleReward` paths reach; `Dispatch` calls `Dispatch` on it
        /// through this getter.
        /// </summary>
        public lanvetor.evtedor.gameData.BattleRewardAtStake battleReward {
            get {
                return this._get_battleReward();
            }
        }
        public string battleId {
            get {
                return this._get_battleId();
            }
        }
        public int aggressorRating {
            get {
                return this._get_aggressorRating();
            }
        }
        public string aggressorName {
            get {
                return this._get_aggressorName();
            }
        }
        public int? aggressorMembersCount {
            get {
                return this._get_aggressorMembersCount();
            }
        }
        public string aggressorMapId {
            get {
                return this._get_aggressorMapId();
            }
        }
        public int? aggressorLogo {
            get {
                return this._get_aggressorLogo();
            }
        }
        public int aggressorLevel {
            get {
                return this._get_aggressorLevel();
            }
        }
        public string aggressorId {
            get {
                return this._get_aggressorId();
            }
        }
        public int? aggressorExp {
            get {
                return this._get_aggressorExp();
            }
        }
        public string aggressorClanId {
            get {
                return this._get_aggressorClanId();
            }
        }
        /// <summary>
        /// The getter `Dispatch` uses when a path goes below `achieveResourcesOverhead`.
        /// </summary>
        public DispatchingDictionary<string, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>> achieveResourcesOverhead {
            get {
                return this._get_achieveResourcesOverhead();
            }
        }
        /// <summary>
        /// `Dispatch` reads this property, rather than the field, when it forwards deeper paths.
        /// </summary>
        public DispatchingDictionary<string, int, int?> achieveResources {
            get {
                return this._get_achieveResources();
            }
        }
        
        /// <summary>
        /// Protected getters return the backing fields unchanged. Each public property above goes
        /// through one of them.
        /// </summary>
        protected DispatchingDictionary<string, int, int?> _get_achieveResources() {
            return this._achieveResources;
        }
        
        protected DispatchingDictionary<string, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>> _get_achieveResourcesOverhead() {
            return this._achieveResourcesOverhead;
        }
        
        protected string _get_aggressorClanId() {
            return this._aggressorClanId;
        }
        
        protected int? _get_aggressorExp() {
            return this._aggressorExp;
        }
        
        protected string _get_aggressorId() {
            return this._aggressorId;
        }
        
        protected int _get_aggressorLevel() {
            return this._aggressorLevel;
        }
        
        protected int? _get_aggressorLogo() {
            return this._aggressorLogo;
        }
        
        protected string _get_aggressorMapId() {
            return this._aggressorMapId;
        }
        
        protected int? _get_aggressorMembersCount() {
            return this._aggressorMembersCount;
        }
        
        protected string _get_aggressorName() {
            return this._aggressorName;
        }
        
        protected int _get_aggressorRating() {
            return this._aggressorRating;
        }
        
        protected string _get_battleId() {
            return this._battleId;
        }
        
        /// <summary>
        /// Returns the current reward object, or null if it was absent or cleared.
        /// </summary>
        protected lanvetor.evtedor.gameData.BattleRewardAtStake _get_battleReward() {
            return this._battleReward;
        }
        
        protected bool _get_canRevenge() {
            return this._canRevenge;
        }
        
        protected DispatchingDictionary<string, int, int?> _get_clanAchieveResources() {
            return this._clanAchieveResources;
        }
        
        protected lanvetor.evtedor.clanData.ClanWarInfoData _get_clanWarInfo1() {
            return this._clanWarInfo1;
        }
        
        protected lanvetor.evtedor.clanData.ClanWarInfoData _get_clanWarInfo2() {
            return this._clanWarInfo2;
        }
        
        protected int? _get_damage() {
            return this._damage;
        }
        
        /// <summary>
        /// Returns the array reference as stored, with no copy.
        /// </summary>
        protected int[] _get_freeSpeedUps() {
            return this._freeSpeedUps;
        }
        
        protected int? _get_id() {
            return this._id;
        }
        
        protected int? _get_lostRating() {
            return this._lostRating;
        }
        
        protected DispatchingDictionary<string, int, int?> _get_lostResources() {
            return this._lostResources;
        }
        
        protected int? _get_points() {
            return this._points;
        }
        
        protected bool? _get_shieldSave() {
            return this._shieldSave;
        }
        
        /// <summary>
        /// Returns the squads array held in the field.
        /// </summary>
        protected SquadReport[] _get_squads() {
            return this._squads;
        }
        
        protected bool _get_success() {
            return this._success;
        }
        
        protected bool? _get_successfullRevenge() {
            return this._successfullRevenge;
        }
        
        protected string _get_targetCellId() {
            return this._targetCellId;
        }
        
        protected string _get_targetClanId() {
            return this._targetClanId;
        }
        
        protected string _get_targetId() {
            return this._targetId;
        }
        
        protected int _get_targetLevel() {
            return this._targetLevel;
        }
        
        protected string _get_targetMapId() {
            return this._targetMapId;
        }
        
        protected string _get_targetType() {
            return this._targetType;
        }
        
        /// <summary>
        /// Returns the stored time as a double.
        /// </summary>
        protected double _get_time() {
            return this._time;
        }
        
        protected string _get_type() {
            return this._type;
        }
        
        protected bool? _get_unfinished() {
            return this._unfinished;
        }
        
        protected string _get_victimName() {
            return this._victimName;
        }
        
        /// <summary>
        /// Last getter; it returns the `viewed` flag as stored.
        /// </summary>
        protected bool _get_viewed() {
            return this._viewed;
        }
        
        /// <summary>
        /// Applies one change addressed by a path stack whose top is a field name of this report.
        /// It pops that name. If nothing is left below it, the value replaces the field and the
        /// field's event fires. Otherwise the rest of the stack goes to the nested object for
        /// wrapped fields, and scalar fields throw. It returns true when the name matched a known
        /// field and false otherwise. For example, with "lostResources" on top and "someKey"
        /// beneath, it pops, sees `hasNext` is true, and passes a stack holding only "someKey" to
        /// `lostResources.Dispatch`.
        /// </summary>
        public virtual bool Dispatch(Stack<string> path, object value) {
            // The name is removed before the switch, so any nested `Dispatch` receives only the
            // names below it.
            string this1 = path.Pop();
            // Computed after the pop: true means this name is an intermediate step and the value
            // is meant for a deeper object.
            bool hasNext = path.Count > 0;
            switch (( this1 )) {
                // Dictionary fields accept both a whole replacement and a deeper path forwarded to
                // the existing dictionary.
                case "achieveResources":
                {
                    if (!hasNext) {
                        // A null value clears the field, and the event below still fires with
                        // null. Any other value builds a new dictionary, so subscribers to the old
                        // one are not notified of later changes.
                        this._achieveResources = ((value) == null ? ((DispatchingDictionary<string, int, int?>) (null) ) : new DispatchingDictionary<string, int, int?>(new System.Func<string, string>((BattleReport_Dispatch_711__Fun_8.__hx_current ?? (BattleReport_Dispatch_711__Fun_8.__hx_current = new BattleReport_Dispatch_711__Fun_8())).Delegate), new System.Func<object, int>((BattleReport_Dispatch_711__Fun_7.__hx_current ?? (BattleReport_Dispatch_711__Fun_7.__hx_current = new BattleReport_Dispatch_711__Fun_7())).Delegate), value));
                        // The event fires only after the field is assigned, so a handler that
                        // reads the property sees the new value.
                        if (this.achieveResourcesChanged != null) {
                            this.achieveResourcesChanged(this._achieveResources);
                        }
                    } else {
                        // Goes through the public property, so the change reaches the dictionary
                        // instance held now. The nested call's return value is not used, and this
                        // case returns true.
                        this.achieveResources.Dispatch(path, value);
                    }
                    break;
                }
                
                
                case "achieveResourcesOverhead":
                {
                    if (!hasNext) {
                        // A whole replacement rebuilds both levels through the cached key function
                        // and the inner-dictionary value function.
                        this._achieveResourcesOverhead = ((value) == null ? ((DispatchingDictionary<string, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>>) (null) ) : new DispatchingDictionary<string, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>>(new System.Func<string, string>((BattleReport_Dispatch_711__Fun_6.__hx_current ?? (BattleReport_Dispatch_711__Fun_6.__hx_current = new BattleReport_Dispatch_711__Fun_6())).Delegate), new System.Func<object, DispatchingDictionary<string, int, int?>>((BattleReport_Dispatch_711__Fun_3.__hx_current ?? (BattleReport_Dispatch_711__Fun_3.__hx_current = new BattleReport_Dispatch_711__Fun_3())).Delegate), value));
                        if (this.achieveResourcesOverheadChanged != null) {
                            this.achieveResourcesOverheadChanged(this._achieveResourcesOverhead);
                        }
                    } else {
                        // Paths below this name go to the outer dictionary, which routes them
                        // further by its own key.
                        this.achieveResourcesOverhead.Dispatch(path, value);
                    }
                    break;
                }
                
                
                case "aggressorClanId":
                {
                    if (!hasNext) {
                        // Optional string fields map null to null and convert anything else with
                        // `toString`.
                        this._aggressorClanId = ((value) == null ? ((string) (null) ) : global::haxe.lang.Runtime.toString(value));
                        if (this.aggressorClanIdChanged != null) {
                            this.aggressorClanIdChanged(this._aggressorClanId);
                        }
                    } else {
                        // A scalar field has no children, so a path that continues past it is
                        // rejected with an exception that names the field.
                        throw new System.Exception("Invalid change dispatch: aggressorClanId");
                    }
                    break;
                }
                
                
                case "aggressorExp":
                {
                    if (!hasNext) {
                        // A null value gives a null `int?`; any other value is converted with
                        // `toInt`.
                        this._aggressorExp = ((value) == null ? ((int?) (null) ) : ((int?) (((int) (global::haxe.lang.Runtime.toInt(value))) )));
                        if (this.aggressorExpChanged != null) {
                            this.aggressorExpChanged(this._aggressorExp);
                        }
                    } else {
                        throw new System.Exception("Invalid change dispatch: aggressorExp");
                    }
                    break;
                }
                
                
                case "aggressorId":
                {
                    if (!hasNext) {
                        // Required strings have no null branch here, so the value goes straight to
                        // `toString`.
                        this._aggressorId = global::haxe.lang.Runtime.toString(value);
                        if (this.aggressorIdChanged != null) {
                            this.aggressorIdChanged(this._aggressorId);
                        }
                    } else {
                        throw new System.Exception("Invalid change dispatch: aggressorId");
                    }
                    break;
                }
                
                
                case "aggressorLevel":
                {
                    if (!hasNext) {
                        // Non-nullable ints have no null branch; the value goes straight to
                        // `toInt`.
                        this._aggressorLevel = global::haxe.lang.Runtime.toInt(value);
                        if (this.aggressorLevelChanged != null) {
                            this.aggressorLevelChanged(this._aggressorLevel);
                        }
                    } else {
                        throw new System.Exception("Invalid change dispatch: aggressorLevel");
                    }
                    break;
                }
                
                
                case "aggressorLogo":
                {
                    if (!hasNext) {
                        // Same null-or-convert rule as the other optional ints.
                        this._aggressorLogo = ((value) == null ? ((int?) (null) ) : ((int?) (((int) (global::haxe.lang.Runtime.toInt(value))) )));
                        if (this.aggressorLogoChanged != null) {
                            this.aggressorLogoChanged(this._aggressorLogo);
                        }
                    } else {
                        throw new System.Exception("Invalid change dispatch: aggressorLogo");
                    }
                    break;
                }
                
                
                case "aggressorMapId":
                {
                    if (!hasNext) {
                        // Handled like `aggressorId`: converted with no null check.
                        this._aggressorMapId = global::haxe.lang.Runtime.toString(value);
                        if (this.aggressorMapIdChanged != null) {
                            this.aggressorMapIdChanged(this._aggressorMapId);
                        }
                    } else {
                        throw new System.Exception("Invalid change dispatch: aggressorMapId");
                    }
                    break;
                }
                
                
                case "aggressorMembersCount":
                {
                    if (!hasNext) {
                        // An optional count; null clears it.
                        this._aggressorMembersCount = ((value) == null ? ((int?) (null) ) : ((int?) (((int) (global::haxe.lang.Runtime.toInt(value))) )));
                        if (this.aggressorMembersCountChanged != null) {
                            this.aggressorMembersCountChanged(this._aggressorMembersCount);
                        }
                    } else {
                        throw new System.Exception("Invalid change dispatch: aggressorMembersCount");
                    }
                    break;
                }
                
                
                case "aggressorName":
                {
                    if (!hasNext) {
                        // Required string; no null branch before conversion.
                        this._aggressorName = global::haxe.lang.Runtime.toString(value);
                        if (this.aggressorNameChanged != null) {
                            this.aggressorNameChanged(this._aggressorName);
                        }
                    } else {
                        throw new System.Exception("Invalid change dispatch: aggressorName");
                    }
                    break;
                }
                
                
                case "aggressorRating":
                {
                    if (!hasNext) {
                        // Converted with `toInt` into the non-nullable int field.
                        this._aggressorRating = global::haxe.lang.Runtime.toInt(value);
                        if (this.aggressorRatingChanged != null) {
                            this.aggressorRatingChanged(this._aggressorRating);
                        }
                    } else {
                        throw new System.Exception("Invalid change dispatch: aggressorRating");
                    }
                    break;
                }
                
                
                case "battleId":
                {
                    if (!hasNext) {
                        // A null value clears the optional id.
                        this._battleId = ((value) == null ? ((string) (null) ) : global::haxe.lang.Runtime.toString(value));
                        if (this.battleIdChanged != null) {
                            this.battleIdChanged(this._battleId);
                        }
                    } else {
                        throw new System.Exception("Invalid change dispatch: battleId");
                    }
                    break;
                }
                
                
                case "battleReward":
                {
                    if (!hasNext) {
                        // A new `BattleRewardAtStake` is built from the raw value. Handlers on the
                        // old reward object stay attached to that old instance.
                        this._battleReward = ((value) == null ? ((lanvetor.evtedor.gameData.BattleRewardAtStake) (null) ) : new lanvetor.evtedor.gameData.BattleRewardAtStake(value));
                        if (this.battleRewardChanged != null) {
                            this.battleRewardChanged(this._battleReward);
                        }
                    } else {
                        // The rest of the path is handled by the reward object itself, through its
                        // own `Dispatch`.
                        this.battleReward.Dispatch(path, value);
                    }
                    break;
                }
                
                
                case "canRevenge":
                {
                    if (!hasNext) {
                        // `toBool` result stored in the plain bool field.
                        this._canRevenge = global::haxe.lang.Runtime.toBool(value);
                        if (this.canRevengeChanged != null) {
                            this.canRevengeChanged(this._canRevenge);
                        }
                    } else {
                        throw new System.Exception("Invalid change dispatch: canRevenge");
                    }
                    break;
                }
                
                
                case "clanAchieveResources":
                {
                    if (!hasNext) {
                        // Cleared on null; otherwise rebuilt with this dispatch's own cached key
                        // and value functions.
                        this._clanAchieveResources = ((value) == null ? ((DispatchingDictionary<string, int, int?>) (null) ) : new DispatchingDictionary<string, int, int?>(new System.Func<string, string>((BattleReport_Dispatch_711__Fun_2.__hx_current ?? (BattleReport_Dispatch_711__Fun_2.__hx_current = new BattleReport_Dispatch_711__Fun_2())).Delegate), new System.Func<object, int>((BattleReport_Dispatch_711__Fun_1.__hx_current ?? (BattleReport_Dispatch_711__Fun_1.__hx_current = new BattleReport_Dispatch_711__Fun_1())).Delegate), value));
                        if (this.clanAchieveResourcesChanged != null) {
                            this.clanAchieveResourcesChanged(this._clanAchieveResources);
                        }
                    } else {
                        // Deeper paths update entries of the existing clan resource dictionary in
                        // place.
                        this.clanAchieveResources.Dispatch(path, value);
                    }
                    break;
                }
                
                
                case "clanWarInfo1":
                {
                    if (!hasNext) {
                        // Replacing `clanWarInfo1` leaves `clanWarInfo2` untouched; the two cases
                        // are independent.
                        this._clanWarInfo1 = ((value) == null ? ((lanvetor.evtedor.clanData.ClanWarInfoData) (null) ) : new lanvetor.evtedor.clanData.ClanWarInfoData(value));
                        if (this.clanWarInfo1Changed != null) {
                            this.clanWarInfo1Changed(this._clanWarInfo1);
                        }
                    } else {
                        // The nested info object applies the remaining path itself.
                        this.clanWarInfo1.Dispatch(path, value);
                    }
                    break;
                }
                
                
                case "clanWarInfo2":
                {
                    if (!hasNext) {
                        this._clanWarInfo2 = ((value) == null ? ((lanvetor.evtedor.clanData.ClanWarInfoData) (null) ) : new lanvetor.evtedor.clanData.ClanWarInfoData(value));
                        if (this.clanWarInfo2Changed != null) {
                            this.clanWarInfo2Changed(this._clanWarInfo2);
                        }
                    } else {
                        // Forwarded like `clanWarInfo1`, but into the second info object.
                        this.clanWarInfo2.Dispatch(path, value);
                    }
                    break;
                }
                
                
                case "damage":
                {
                    if (!hasNext) {
                        // Optional damage: null clears it, otherwise it is converted.
                        this._damage = ((value) == null ? ((int?) (null) ) : ((int?) (((int) (global::haxe.lang.Runtime.toInt(value))) )));
                        if (this.damageChanged != null) {
                            this.damageChanged(this._damage);
                        }
                    } else {
                        throw new System.Exception("Invalid change dispatch: damage");
                    }
                    break;
                }
                
                
                case "freeSpeedUps":
                {
                    if (!hasNext) {
                        // Starts as null, so a null value clears the array and the event fires
                        // with null.
                        int[] speedUps = null;
                        if (value != null) {
                            global::haxe.root.Array source = ((global::haxe.root.Array) (value) );
                            int count = source.length;
                            speedUps = new int[count];
                            // Same last-to-first copy as the constructor. For a 2-element source
                            // it writes index 1 and then index 0.
                            while (count-- > 0) {
                                speedUps[count] = global::haxe.lang.Runtime.toInt(source.__get(count));
                            }
                        }
                        // The field is replaced with a new array only after the copy finishes.
                        this._freeSpeedUps = speedUps;
                        if (this.freeSpeedUpsChanged != null) {
                            this.freeSpeedUpsChanged(this._freeSpeedUps);
                        }
                    } else {
                        throw new System.Exception("Invalid change dispatch: freeSpeedUps");
                    }
                    break;
                }
                
                
                case "id":
                {
                    if (!hasNext) {
                        // A null value clears the optional id.
                        this._id = ((value) == null ? ((int?) (null) ) : ((int?) (((int) (global::haxe.lang.Runtime.toInt(value))) )));
                        if (this.idChanged != null) {
                            this.idChanged(this._id);
                        }
                    } else {
                        throw new System.Exception("Invalid change dispatch: id");
                    }
                    break;
                }
                
                
                case "lostRating":
                {
                    if (!hasNext) {
                        // Null-or-convert, as for the other optional ints.
                        this._lostRating = ((value) == null ? ((int?) (null) ) : ((int?) (((int) (global::haxe.lang.Runtime.toInt(value))) )));
                        if (this.lostRatingChanged != null) {
                            this.lostRatingChanged(this._lostRating);
                        }
                    } else {
                        throw new System.Exception("Invalid change dispatch: lostRating");
                    }
                    break;
                }
                
                
                case "lostResources":
                {
                    if (!hasNext) {
                        // The same construction as at startup, but with the dispatch-side cached
                        // helper pair.
                        this._lostResources = ((value) == null ? ((DispatchingDictionary<string, int, int?>) (null) ) : new DispatchingDictionary<string, int, int?>(new System.Func<string, string>((BattleReport_Dispatch_711__Fun_0.__hx_current ?? (BattleReport_Dispatch_711__Fun_0.__hx_current = new BattleReport_Dispatch_711__Fun_0())).Delegate), new System.Func<object, int>((BattleReport_Dispatch_711__Fun.__hx_current ?? (BattleReport_Dispatch_711__Fun.__hx_current = new BattleReport_Dispatch_711__Fun())).Delegate), value));
                        if (this.lostResourcesChanged != null) {
                            this.lostResourcesChanged(this._lostResources);
                        }
                    } else {
                        // Per-key updates go into the existing lost-resources dictionary.
                        this.lostResources.Dispatch(path, value);
                    }
                    break;
                }
                
                
                case "points":
                {
                    if (!hasNext) {
                        // Optional points; null clears them.
                        this._points = ((value) == null ? ((int?) (null) ) : ((int?) (((int) (global::haxe.lang.Runtime.toInt(value))) )));
                        if (this.pointsChanged != null) {
                            this.pointsChanged(this._points);
                        }
                    } else {
                        throw new System.Exception("Invalid change dispatch: points");
                    }
                    break;
                }
                
                
                case "shieldSave":
                {
                    if (!hasNext) {
                        // Optional bools map null to null and convert anything else with `toBool`.
                        this._shieldSave = ((value) == null ? ((bool?) (null) ) : global::haxe.lang.Runtime.toBool(value));
                        if (this.shieldSaveChanged != null) {
                            this.shieldSaveChanged(this._shieldSave);
                        }
                    } else {
                        throw new System.Exception("Invalid change dispatch: shieldSave");
                    }
                    break;
                }
                
                
                case "squads":
                {
                    if (!hasNext) {
                        // The new value is treated as a Haxe array and fully rebuilt into new
                        // `SquadReport` objects.
                        global::haxe.root.Array source = ((global::haxe.root.Array) (value) );
                        int count = source.length;
                        SquadReport[] squads = new SquadReport[count];
                        // Each index is filled from the matching source element, walking from the
                        // end as in the constructor.
                        while (count-- > 0) {
                            squads[count] = new SquadReport(source.__get(count));
                        }
                        // Replaces the whole array; the old `SquadReport` objects are no longer
                        // referenced by this report.
                        this._squads = squads;
                        if (this.squadsChanged != null) {
                            this.squadsChanged(this._squads);
                        }
                    } else {
                        throw new System.Exception("Invalid change dispatch: squads");
                    }
                    break;
                }
                
                
                case "success":
                {
                    if (!hasNext) {
                        // Required flag converted with `toBool`; there is no null branch.
                        this._success = global::haxe.lang.Runtime.toBool(value);
                        if (this.successChanged != null) {
                            this.successChanged(this._success);
                        }
                    } else {
                        throw new System.Exception("Invalid change dispatch: success");
                    }
                    break;
                }
                
                
                case "successfullRevenge":
                {
                    if (!hasNext) {
                        // Null clears the flag; any other value is converted.
                        this._successfullRevenge = ((value) == null ? ((bool?) (null) ) : global::haxe.lang.Runtime.toBool(value));
                        if (this.successfullRevengeChanged != null) {
                            this.successfullRevengeChanged(this._successfullRevenge);
                        }
                    } else {
                        throw new System.Exception("Invalid change dispatch: successfullRevenge");
                    }
                    break;
                }
                
                
                case "targetCellId":
                {
                    if (!hasNext) {
                        // The optional target strings from here to `targetId` share the
                        // null-or-`toString` rule.
                        this._targetCellId = ((value) == null ? ((string) (null) ) : global::haxe.lang.Runtime.toString(value));
                        if (this.targetCellIdChanged != null) {
                            this.targetCellIdChanged(this._targetCellId);
                        }
                    } else {
                        throw new System.Exception("Invalid change dispatch: targetCellId");
                    }
                    break;
                }
                
                
                case "targetClanId":
                {
                    if (!hasNext) {
                        this._targetClanId = ((value) == null ? ((string) (null) ) : global::haxe.lang.Runtime.toString(value));
                        if (this.targetClanIdChanged != null) {
                            this.targetClanIdChanged(this._targetClanId);
                        }
                    } else {
                        throw new System.Exception("Invalid change dispatch: targetClanId");
                    }
                    break;
                }
                
                
                case "targetId":
                {
                    if (!hasNext) {
                        this._targetId = ((value) == null ? ((string) (null) ) : global::haxe.lang.Runtime.toString(value));
                        if (this.targetIdChanged != null) {
                            this.targetIdChanged(this._targetId);
                        }
                    } else {
                        throw new System.Exception("Invalid change dispatch: targetId");
                    }
                    break;
                }
                
                
                case "targetLevel":
                {
                    if (!hasNext) {
                        // Required int; converted with `toInt` and no null check.
                        this._targetLevel = global::haxe.lang.Runtime.toInt(value);
                        if (this.targetLevelChanged != null) {
                            this.targetLevelChanged(this._targetLevel);
                        }
                    } else {
                        throw new System.Exception("Invalid change dispatch: targetLevel");
                    }
                    break;
                }
                
                
                case "targetMapId":
                {
                    if (!hasNext) {
                        // Required string with no null branch.
                        this._targetMapId = global::haxe.lang.Runtime.toString(value);
                        if (this.targetMapIdChanged != null) {
                            this.targetMapIdChanged(this._targetMapId);
                        }
                    } else {
                        throw new System.Exception("Invalid change dispatch: targetMapId");
                    }
                    break;
                }
                
                
                case "targetType":
                {
                    if (!hasNext) {
                        // Required string, converted directly.
                        this._targetType = global::haxe.lang.Runtime.toString(value);
                        if (this.targetTypeChanged != null) {
                            this.targetTypeChanged(this._targetType);
                        }
                    } else {
                        throw new System.Exception("Invalid change dispatch: targetType");
                    }
                    break;
                }
                
                
                case "time":
                {
                    if (!hasNext) {
                        this._time = global::haxe.lang.Runtime.toDouble(value);
                        if (this.timeChanged != null) {
                            this.timeChanged(this._time);
                        }
                    } else {
                        throw new System.Exception("Invalid change dispatch: time");
                    }
                    break;
                }
                
                
                case "type":
                {
                    if (!hasNext) {
                        // Required `type` string, converted directly.
                        this._type = global::haxe.lang.Runtime.toString(value);
                        if (this.typeChanged != null) {
                            this.typeChanged(this._type);
                        }
                    } else {
                        throw new System.Exception("Invalid change dispatch: type");
                    }
                    break;
                }
                
                
                case "unfinished":
                {
                    if (!hasNext) {
                        // An optional flag that can be cleared back to null.
                        this._unfinished = ((value) == null ? ((bool?) (null) ) : global::haxe.lang.Runtime.toBool(value));
                        if (this.unfinishedChanged != null) {
                            this.unfinishedChanged(this._unfinished);
                        }
                    } else {
                        throw new System.Exception("Invalid change dispatch: unfinished");
                    }
                    break;
                }
                
                
                case "victimName":
                {
                    if (!hasNext) {
                        // An optional name that can be cleared back to null.
                        this._victimName = ((value) == null ? ((string) (null) ) : global::haxe.lang.Runtime.toString(value));
                        if (this.victimNameChanged != null) {
                            this.victimNameChanged(this._victimName);
                        }
                    } else {
                        throw new System.Exception("Invalid change dispatch: victimName");
                    }
                    break;
                }
                
                
                case "viewed":
                {
                    if (!hasNext) {
                        // Updates the required `viewed` flag and notifies subscribers with the new
                        // value.
                        this._viewed = global::haxe.lang.Runtime.toBool(value);
                        if (this.viewedChanged != null) {
                            this.viewedChanged(this._viewed);
                        }
                    } else {
                        throw new System.Exception("Invalid change dispatch: viewed");
                    }
                    break;
                }
                
                
                // The name is not a field of this report.
                default:
                {
                    // The popped name goes back on the stack so the caller finds the path as it
                    // was and can try it elsewhere.
                    path.Push(this1);
                    return false;
                }
            }
            // Reached after any matched case, whether the change was stored here, forwarded to a
            // child, or cleared.
            return true;
        }
        
    }
    
    
}
