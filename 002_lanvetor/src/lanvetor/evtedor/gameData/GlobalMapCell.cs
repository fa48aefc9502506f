/*
 * Holds one cell of a global map as a set of optional values read from a loosely typed object, and
 * keeps those values current through path-addressed change messages. The constructor fills each
 * field from the source object. Dispatch later replaces single fields, or forwards deeper paths
 * into the two nested objects, then raises the event for that field. Outside code can only read
 * the values, because the public properties have getters only and the fields are protected. Two
 * small classes at the end build map items from the same kind of object through their MapItem
 * base.
 */
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData {
  /// <summary>
  /// Implements IDispatcher so that path-addressed changes can be routed into this cell through
  /// Dispatch.
  /// </summary>
  public class GlobalMapCell : global::lanvetor.IDispatcher {
    /// <summary>
    /// value is accessed only by field name through Reflect and Runtime, so no particular class is
    /// required of it; every field except cellId is optional.
    /// </summary>
    public GlobalMapCell(object value) {
      if (global::haxe.root.Reflect.hasField(value, "attackAttemptCounter")) {
        this._attackAttemptCounter = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "attackAttemptCounter", 18388823, true))) );
      }
      
      if (global::haxe.root.Reflect.hasField(value, "battleReward")) {
        // Each nested object gets its own instance built from the sub-object, and Dispatch later
        // forwards deeper paths into that instance.
        this._battleReward = new global::lanvetor.evtedor.gameData.BattleRewardAtStake(global::haxe.lang.Runtime.getField(value, "battleReward", 2141130439, true));
      }
      
      // cellId is the one field read without a Reflect.hasField check, so the constructor always
      // assigns it, whatever getField returns for a missing name.
      this._cellId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "cellId", 75664925, true));
      if (global::haxe.root.Reflect.hasField(value, "lastHeroPlaceData")) {
        this._lastHeroPlaceData = new global::lanvetor.evtedor.gameData.LastHeroPlaceData(global::haxe.lang.Runtime.getField(value, "lastHeroPlaceData", 1712506625, true));
      }
      
      if (global::haxe.root.Reflect.hasField(value, "lastTributeTime")) {
        this._lastTributeTime = ((global::System.Nullable<double>) (global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "lastTributeTime", 1418071462, true))) );
      }
      
      if (global::haxe.root.Reflect.hasField(value, "level")) {
        this._level = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "level", 1919096196, true))) );
      }
      
      if (global::haxe.root.Reflect.hasField(value, "name")) {
        this._name = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "name", 1224700491, true));
      }
      
      if (global::haxe.root.Reflect.hasField(value, "npcMapHard")) {
        // npcMapHard is the only field converted with toBool; like the others, it stays null when
        // the key is absent.
        this._npcMapHard = ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "npcMapHard", 2138349510, true))) );
      }
      
      if (global::haxe.root.Reflect.hasField(value, "npcMapId")) {
        this._npcMapId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "npcMapId", 1890799606, true));
      }
      
      if (global::haxe.root.Reflect.hasField(value, "playerClanId")) {
        this._playerClanId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "playerClanId", 16672658, true));
      }
      
      if (global::haxe.root.Reflect.hasField(value, "playerId")) {
        this._playerId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "playerId", 1213433244, true));
      }
      
      if (global::haxe.root.Reflect.hasField(value, "playerMapId")) {
        this._playerMapId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "playerMapId", 167693942, true));
      }
      
      if (global::haxe.root.Reflect.hasField(value, "takenCount")) {
        this._takenCount = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "takenCount", 941034760, true))) );
      }
      
      if (global::haxe.root.Reflect.hasField(value, "takeoverTime")) {
        this._takeoverTime = ((global::System.Nullable<double>) (global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "takeoverTime", 1823906504, true))) );
      }
      
      if (global::haxe.root.Reflect.hasField(value, "time")) {
        this._time = ((global::System.Nullable<double>) (global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "time", 1291635725, true))) );
      }
      
    }
    
    /// <summary>
    /// Each field has one event, which Dispatch raises after the new value is stored, passing that
    /// stored value. The constructor raises none, so initial values must be read from the
    /// properties.
    /// </summary>
    public event global::System.Action<global::System.Nullable<int>> attackAttemptCounterChanged;
    
    public event global::System.Action<global::lanvetor.evtedor.gameData.BattleRewardAtStake> battleRewardChanged;
    
    public event global::System.Action<string> cellIdChanged;
    
    public event global::System.Action<global::lanvetor.evtedor.gameData.LastHeroPlaceData> lastHeroPlaceDataChanged;
    
    public event global::System.Action<global::System.Nullable<double>> lastTributeTimeChanged;
    
    public event global::System.Action<global::System.Nullable<int>> levelChanged;
    
    public event global::System.Action<string> nameChanged;
    
    public event global::System.Action<global::System.Nullable<bool>> npcMapHardChanged;
    
    public event global::System.Action<string> npcMapIdChanged;
    
    public event global::System.Action<string> playerClanIdChanged;
    
    public event global::System.Action<string> playerIdChanged;
    
    public event global::System.Action<string> playerMapIdChanged;
    
    public event global::System.Action<global::System.Nullable<int>> takenCountChanged;
    
    public event global::System.Action<global::System.Nullable<double>> takeoverTimeChanged;
    
    public event global::System.Action<global::System.Nullable<double>> timeChanged;
    
    /// <summary>
    /// All fields are protected. Outside code reads them through the getter-only properties, and
    /// each property calls its protected _get_ method.
    /// </summary>
    protected global::System.Nullable<int> _attackAttemptCounter;
    
    /// <summary>
    /// Returns the stored value unchanged; null means the field was absent, or was cleared by a
    /// null change.
    /// </summary>
    protected global::System.Nullable<int> _get_attackAttemptCounter() {
      return this._attackAttemptCounter;
    }
    
    public global::System.Nullable<int> attackAttemptCounter {
      get {
        return this._get_attackAttemptCounter();
      }
      
    }
    
    /// <summary>
    /// Owned nested object; it is replaced, never mutated, when a change targets the field as a
    /// whole.
    /// </summary>
    protected global::lanvetor.evtedor.gameData.BattleRewardAtStake _battleReward;
    
    protected global::lanvetor.evtedor.gameData.BattleRewardAtStake _get_battleReward() {
      return this._battleReward;
    }
    
    public global::lanvetor.evtedor.gameData.BattleRewardAtStake battleReward {
      get {
        return this._get_battleReward();
      }
      
    }
    
    protected string _cellId;
    
    protected string _get_cellId() {
      return this._cellId;
    }
    
    public string cellId {
      get {
        return this._get_cellId();
      }
      
    }
    
    protected global::lanvetor.evtedor.gameData.LastHeroPlaceData _lastHeroPlaceData;
    
    protected global::lanvetor.evtedor.gameData.LastHeroPlaceData _get_lastHeroPlaceData() {
      return this._lastHeroPlaceData;
    }
    
    public global::lanvetor.evtedor.gameData.LastHeroPlaceData lastHeroPlaceData {
      get {
        return this._get_lastHeroPlaceData();
      }
      
    }
    
    protected global::System.Nullable<double> _lastTributeTime;
    
    protected global::System.Nullable<double> _get_lastTributeTime() {
      return this._lastTributeTime;
    }
    
    public global::System.Nullable<double> lastTributeTime {
      get {
        return this._get_lastTributeTime();
      }
      
    }
    
    protected global::System.Nullable<int> _level;
    
    protected global::System.Nullable<int> _get_level() {
      return this._level;
    }
    
    public global::System.Nullable<int> level {
      get {
        return this._get_level();
      }
      
    }
    
    protected string _name;
    
    protected string _get_name() {
      return this._name;
    }
    
    public string name {
      get {
        return this._get_name();
      }
      
    }
    
    protected global::System.Nullable<bool> _npcMapHard;
    
    protected global::System.Nullable<bool> _get_npcMapHard() {
      return this._npcMapHard;
    }
    
    public global::System.Nullable<bool> npcMapHard {
      get {
        return this._get_npcMapHard();
      }
      
    }
    
    protected string _npcMapId;
    
    protected string _get_npcMapId() {
      return this._npcMapId;
    }
    
    public string npcMapId {
      get {
        return this._get_npcMapId();
      }
      
    }
    
    protected string _playerClanId;
    
    protected string _get_playerClanId() {
      return this._playerClanId;
    }
    
    public string playerClanId {
      get {
        return this._get_playerClanId();
      }
      
    }
    
    protected string _playerId;
    
    protected string _get_playerId() {
      return this._playerId;
    }
    
    public string playerId {
      get {
        return this._get_playerId();
      }
      
    }
    
    protected string _playerMapId;
    
    protected string _get_playerMapId() {
      return this._playerMapId;
    }
    
    public string playerMapId {
      get {
        return this._get_playerMapId();
      }
      
    }
    
    protected global::System.Nullable<int> _takenCount;
    
    protected global::System.Nullable<int> _get_takenCount() {
      return this._takenCount;
    }
    
    public global::System.Nullable<int> takenCount {
      get {
        return this._get_takenCount();
      }
      
    }
    
    protected global::System.Nullable<double> _takeoverTime;
    
    protected global::System.Nullable<double> _get_takeoverTime() {
      return this._takeoverTime;
    }
    
    public global::System.Nullable<double> takeoverTime {
      get {
        return this._get_takeoverTime();
      }
      
    }
    
    protected global::System.Nullable<double> _time;
    
    protected global::System.Nullable<double> _get_time() {
      return this._time;
    }
    
    public global::System.Nullable<double> time {
      get {
        return this._get_time();
      }
      
    }
    
    /// <summary>
    /// Applies one change addressed by a stack of field names, with the outermost name on top, so a
    /// caller building a path pushes the innermost name first. Returns true when this cell handled
    /// the name, and false, with the stack restored, when the name is not one of its fields.
    /// Example: a stack holding only "level" with value 5 pops "level", finds no sub-path, stores 5
    /// and raises levelChanged with 5.
    /// </summary>
    public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
      // Pop consumes the name, and Stack.Pop throws InvalidOperationException on an empty stack,
      // so callers must pass at least one name.
      string fieldName = path.Pop();
      // Any name left after the pop means the change targets something inside this field, and only
      // the two nested objects accept that.
      bool hasSubPath = ((path.Count) > 0);
      switch (fieldName) {
        case "attackAttemptCounter":
        {
          if (hasSubPath) {
            // Scalar fields have no inner parts, so a longer path is rejected with an exception
            // naming the field rather than ignored.
            throw new global::System.Exception("Invalid change dispatch: attackAttemptCounter");
          }
          else {
            // A null value clears the field to null instead of being converted, so removal stays
            // distinct from zero.
            this._attackAttemptCounter = ((global::System.Nullable<int>) (value == default(global::System.Object) ? ((global::System.Nullable<int>) (default(global::System.Nullable<int>)) ) : ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(value)) )) );
            if ((this.attackAttemptCounterChanged != null)) {
              this.attackAttemptCounterChanged(this._attackAttemptCounter);
            }
            
          }
          
          break;
        }
        
        
        case "battleReward":
        {
          if (hasSubPath) {
            // Forwards the rest of the path, already one name shorter, to the nested reward
            // object. battleRewardChanged is not raised here, and this method returns true
            // whatever the nested call returns.
            this.battleReward.Dispatch(path, value);
          }
          else {
            // Without a sub-path the whole nested object is replaced by a new instance built from
            // value, or by null. Later forwarded changes go to the new instance, not to one held
            // from before.
            this._battleReward = (value == default(object)) ? ((global::lanvetor.evtedor.gameData.BattleRewardAtStake) (default(global::lanvetor.evtedor.gameData.BattleRewardAtStake)) ) : ((global::lanvetor.evtedor.gameData.BattleRewardAtStake) (new global::lanvetor.evtedor.gameData.BattleRewardAtStake(value)) );
            if ((this.battleRewardChanged != null)) {
              this.battleRewardChanged(this._battleReward);
            }
            
          }
          
          break;
        }
        
        
        case "cellId":
        {
          if (hasSubPath) {
            throw new global::System.Exception("Invalid change dispatch: cellId");
          }
          else {
            // Unlike the other string fields, cellId has no null branch: value goes straight to
            // the runtime's toString, matching the constructor, which reads it unconditionally.
            this._cellId = global::haxe.lang.Runtime.toString(value);
            if ((this.cellIdChanged != null)) {
              this.cellIdChanged(this._cellId);
            }
            
          }
          
          break;
        }
        
        
        case "lastHeroPlaceData":
        {
          if (hasSubPath) {
            // Same forwarding rule as battleReward: the remaining names are handled by the nested
            // object, and lastHeroPlaceDataChanged is not raised.
            this.lastHeroPlaceData.Dispatch(path, value);
          }
          else {
            // Same replace-or-clear rule as battleReward; subscribers receive either the new
            // instance or null.
            this._lastHeroPlaceData = (value == default(object)) ? ((global::lanvetor.evtedor.gameData.LastHeroPlaceData) (default(global::lanvetor.evtedor.gameData.LastHeroPlaceData)) ) : ((global::lanvetor.evtedor.gameData.LastHeroPlaceData) (new global::lanvetor.evtedor.gameData.LastHeroPlaceData(value)) );
            if ((this.lastHeroPlaceDataChanged != null)) {
              this.lastHeroPlaceDataChanged(this._lastHeroPlaceData);
            }
            
          }
          
          break;
        }
        
        
        case "lastTributeTime":
        {
          if (hasSubPath) {
            throw new global::System.Exception("Invalid change dispatch: lastTributeTime");
          }
          else {
            this._lastTributeTime = ((global::System.Nullable<double>) (value == default(global::System.Object) ? ((global::System.Nullable<double>) (default(global::System.Nullable<double>)) ) : ((global::System.Nullable<double>) (global::haxe.lang.Runtime.toDouble(value)) )) );
            if ((this.lastTributeTimeChanged != null)) {
              this.lastTributeTimeChanged(this._lastTributeTime);
            }
            
          }
          
          break;
        }
        
        
        case "level":
        {
          if (hasSubPath) {
            throw new global::System.Exception("Invalid change dispatch: level");
          }
          else {
            this._level = ((global::System.Nullable<int>) (value == default(global::System.Object) ? ((global::System.Nullable<int>) (default(global::System.Nullable<int>)) ) : ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(value)) )) );
            if ((this.levelChanged != null)) {
              this.levelChanged(this._level);
            }
            
          }
          
          break;
        }
        
        
        case "name":
        {
          if (hasSubPath) {
            throw new global::System.Exception("Invalid change dispatch: name");
          }
          else {
            // Strings follow the scalar pattern: null stays null, and anything else goes through
            // the runtime's toString before it is stored.
            this._name = ((string) (value == default(object) ? ((string) (default(string)) ) : ((string) (global::haxe.lang.Runtime.toString(value)) )) );
            if ((this.nameChanged != null)) {
              this.nameChanged(this._name);
            }
            
          }
          
          break;
        }
        
        
        case "npcMapHard":
        {
          if (hasSubPath) {
            throw new global::System.Exception("Invalid change dispatch: npcMapHard");
          }
          else {
            // Any non-null value goes through toBool, so the stored flag is null only when value
            // itself is null.
            this._npcMapHard = ((global::System.Nullable<bool>) (value == default(global::System.Object) ? ((global::System.Nullable<bool>) (default(global::System.Nullable<bool>)) ) : ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(value)) )) );
            if ((this.npcMapHardChanged != null)) {
              this.npcMapHardChanged(this._npcMapHard);
            }
            
          }
          
          break;
        }
        
        
        case "npcMapId":
        {
          if (hasSubPath) {
            throw new global::System.Exception("Invalid change dispatch: npcMapId");
          }
          else {
            this._npcMapId = ((string) (value == default(object) ? ((string) (default(string)) ) : ((string) (global::haxe.lang.Runtime.toString(value)) )) );
            if ((this.npcMapIdChanged != null)) {
              this.npcMapIdChanged(this._npcMapId);
            }
            
          }
          
          break;
        }
        
        
        case "playerClanId":
        {
          if (hasSubPath) {
            throw new global::System.Exception("Invalid change dispatch: playerClanId");
          }
          else {
            this._playerClanId = ((string) (value == default(object) ? ((string) (default(string)) ) : ((string) (global::haxe.lang.Runtime.toString(value)) )) );
            if ((this.playerClanIdChanged != null)) {
              this.playerClanIdChanged(this._playerClanId);
            }
            
          }
          
          break;
        }
        
        
        case "playerId":
        {
          if (hasSubPath) {
            throw new global::System.Exception("Invalid change dispatch: playerId");
          }
          else {
            this._playerId = ((string) (value == default(object) ? ((string) (default(string)) ) : ((string) (global::haxe.lang.Runtime.toString(value)) )) );
            if ((this.playerIdChanged != null)) {
              this.playerIdChanged(this._playerId);
            }
            
          }
          
          break;
        }
        
        
        case "playerMapId":
        {
          if (hasSubPath) {
            throw new global::System.Exception("Invalid change dispatch: playerMapId");
          }
          else {
            this._playerMapId = ((string) (value == default(object) ? ((string) (default(string)) ) : ((string) (global::haxe.lang.Runtime.toString(value)) )) );
            if ((this.playerMapIdChanged != null)) {
              this.playerMapIdChanged(this._playerMapId);
            }
            
          }
          
          break;
        }
        
        
        case "takenCount":
        {
          if (hasSubPath) {
            throw new global::System.Exception("Invalid change dispatch: takenCount");
          }
          else {
            // takenCount follows the same integer rule as level and attackAttemptCounter: toInt
            // for a non-null value, null otherwise.
            this._takenCount = ((global::System.Nullable<int>) (value == default(global::System.Object) ? ((global::System.Nullable<int>) (default(global::System.Nullable<int>)) ) : ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(value)) )) );
            if ((this.takenCountChanged != null)) {
              this.takenCountChanged(this._takenCount);
            }
            
          }
          
          break;
        }
        
        
        case "takeoverTime":
        {
          if (hasSubPath) {
            throw new global::System.Exception("Invalid change dispatch: takeoverTime");
          }
          else {
            this._takeoverTime = ((global::System.Nullable<double>) (value == default(global::System.Object) ? ((global::System.Nullable<double>) (default(global::System.Nullable<double>)) ) : ((global::System.Nullable<double>) (global::haxe.lang.Runtime.toDouble(value)) )) );
            if ((this.takeoverTimeChanged != null)) {
              this.takeoverTimeChanged(this._takeoverTime);
            }
            
          }
          
          break;
        }
        
        
        case "time":
        {
          if (hasSubPath) {
            throw new global::System.Exception("Invalid change dispatch: time");
          }
          else {
            this._time = ((global::System.Nullable<double>) (value == default(global::System.Object) ? ((global::System.Nullable<double>) (default(global::System.Nullable<double>)) ) : ((global::System.Nullable<double>) (global::haxe.lang.Runtime.toDouble(value)) )) );
            if ((this.timeChanged != null)) {
              this.timeChanged(this._time);
            }
            
          }
          
          break;
        }
        
        
        default:
        {
          // Pushing the name back leaves the stack exactly as it arrived, so a caller that
          // receives false can offer the same path to another dispatcher.
          path.Push(fieldName);
          return false;
        }
        
      }
      
      // Every handled case reaches this line, including a forwarded nested change; the throwing
      // cases never do.
      return true;
    }
    
    
  }
}

namespace lanvetor.evtedor.gameData {
  /// <summary>
  /// Declares no members of its own and passes the constructor's object straight to MapItem, so its
  /// data and any IDispatcher members come from that base.
  /// </summary>
  public  class GuerillaFacility : global::lanvetor.evtedor.gameData.MapItem, global::lanvetor.IDispatcher {
    public GuerillaFacility(object value) : base(value) {
    }
    
    
  }
}

namespace lanvetor.evtedor.gameData {
  /// <summary>
  /// Like GuerillaFacility, this is a MapItem subclass with no members of its own, whose
  /// constructor only forwards value to the base.
  /// </summary>
  public  class Headquarters : global::lanvetor.evtedor.gameData.MapItem, global::lanvetor.IDispatcher {
    public Headquarters(object value) : base(value) {
    }
    
    
  }
}
