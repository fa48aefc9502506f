/*
 * Holds ten values read from a dynamic object: three strings, three flags, two doubles, an int and
 * an optional BattleSavedDamage. Dispatch pops one field name from a path stack. If no deeper keys
 * remain, it replaces that field with a converted value and raises the field's Changed event.
 * Deeper paths are forwarded only for savedDamage; every other field throws on them. An unknown
 * name is pushed back and reported with false.
 */
using haxe.lang;
using System;
using System.Collections.Generic;
namespace lanvetor.evtedor.gameData{
	
	public class InformersData : global::lanvetor.IDispatcher {
		/// <summary>
		/// Only baseCellId and savedDamage are guarded by hasField. The other eight fields are read
		/// directly, and a missing one is converted from whatever the runtime returns rather than
		/// skipped.
		/// </summary>
		public InformersData(object value) {
			if (global::haxe.root.Reflect.hasField(value, "baseCellId")) {
				this._baseCellId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "baseCellId", 1555221774, true));
			}
			
			// Runtime.toBool converts each flag from its dynamic value. The result is stored as
			// is, with no default chosen here.
			this._baseFirstShown = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "baseFirstShown", 96394738, true));
			// Both times are read as doubles with getField_f and stored unchanged; no unit or
			// clock conversion is applied.
			this._cooldownEnd = global::haxe.lang.Runtime.getField_f(value, "cooldownEnd", 1004195056, true);
			this._endTime = global::haxe.lang.Runtime.getField_f(value, "endTime", 790726024, true);
			this._eventFirstShown = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "eventFirstShown", 1574732603, true));
			this._gotReward = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "gotReward", 1130961371, true));
			this._luckyUnit = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "luckyUnit", 1658987660, true));
			this._optionId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "optionId", 510565040, true));
			if (global::haxe.root.Reflect.hasField(value, "savedDamage")) {
				this._savedDamage = new lanvetor.evtedor.gameData.BattleSavedDamage(global::haxe.lang.Runtime.getField(value, "savedDamage", 489320022, true));
			}
			
			// The double from getField_f is cast to int, which truncates toward zero, so 4.9 is
			// stored as 4.
			this._startHeadQuarterLevel = ((int) (global::haxe.lang.Runtime.getField_f(value, "startHeadQuarterLevel", 1648174970, true)) );
		}
		
		
		/// <summary>
		/// Each Changed event fires only from Dispatch, right after its field is set, and carries
		/// the new value. Nested savedDamage updates do not raise savedDamageChanged.
		/// </summary>
		public event Action<int> startHeadQuarterLevelChanged;
		
		public event Action<global::lanvetor.evtedor.gameData.BattleSavedDamage> savedDamageChanged;
		
		public event Action<string> optionIdChanged;
		
		public event Action<string> luckyUnitChanged;
		
		public event Action<bool> gotRewardChanged;
		
		public event Action<bool> eventFirstShownChanged;
		
		public event Action<double> endTimeChanged;
		
		public event Action<double> cooldownEndChanged;
		
		public event Action<bool> baseFirstShownChanged;
		
		public event Action<string> baseCellIdChanged;
		
		/// <summary>
		/// The getters return the backing fields through the protected _get_ methods, unchanged.
		/// </summary>
		public int startHeadQuarterLevel {
			get {
				return this._get_startHeadQuarterLevel();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.BattleSavedDamage savedDamage {
			get {
				return this._get_savedDamage();
			}
		}
		
		
		public string optionId {
			get {
				return this._get_optionId();
			}
		}
		
		
		public string luckyUnit {
			get {
				return this._get_luckyUnit();
			}
		}
		
		
		public bool gotReward {
			get {
				return this._get_gotReward();
			}
		}
		
		
		public bool eventFirstShown {
			get {
				return this._get_eventFirstShown();
			}
		}
		
		
		public double endTime {
			get {
				return this._get_endTime();
			}
		}
		
		
		public double cooldownEnd {
			get {
				return this._get_cooldownEnd();
			}
		}
		
		
		public bool baseFirstShown {
			get {
				return this._get_baseFirstShown();
			}
		}
		
		
		public string baseCellId {
			get {
				return this._get_baseCellId();
			}
		}
		
		
		/// <summary>
		/// baseCellId and savedDamage stay null when their source field is absent. The other fields
		/// always hold whatever the constructor converted.
		/// </summary>
		protected string _baseCellId;
		
		protected bool _baseFirstShown;
		
		protected double _cooldownEnd;
		
		protected double _endTime;
		
		protected bool _eventFirstShown;
		
		protected bool _gotReward;
		
		protected string _luckyUnit;
		
		protected string _optionId;
		
		protected lanvetor.evtedor.gameData.BattleSavedDamage _savedDamage;
		
		protected int _startHeadQuarterLevel;
		
		
		protected string _get_baseCellId() {
			return this._baseCellId;
		}
		
		
		protected bool _get_baseFirstShown() {
			return this._baseFirstShown;
		}
		
		
		protected double _get_cooldownEnd() {
			return this._cooldownEnd;
		}
		
		
		protected double _get_endTime() {
			return this._endTime;
		}
		
		
		protected bool _get_eventFirstShown() {
			return this._eventFirstShown;
		}
		
		
		protected bool _get_gotReward() {
			return this._gotReward;
		}
		
		
		protected string _get_luckyUnit() {
			return this._luckyUnit;
		}
		
		
		protected string _get_optionId() {
			return this._optionId;
		}
		
		
		protected global::lanvetor.evtedor.gameData.BattleSavedDamage _get_savedDamage() {
			return this._savedDamage;
		}
		
		
		protected int _get_startHeadQuarterLevel() {
			return this._startHeadQuarterLevel;
		}
		
		
		/// <summary>
		/// Follows the same path protocol as the other dispatchers. It pops one key, handles it and
		/// returns true, or pushes the key back and returns false. Every field except savedDamage
		/// accepts only a path that ends at its own name.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value) {
			string key = ((string) (path.Pop()) );
			bool hasNext = ( path.Count > 0 );
			switch (global::haxe.lang.Runtime.toString(key)) {
				case "baseCellId":
				{
					if ( ! (hasNext) ) {
						// A null value stores null directly for baseCellId instead of going
						// through Runtime.toString.
						this._baseCellId = (( value == null ) ? null : global::haxe.lang.Runtime.toString(value));
						if ( this.baseCellIdChanged != null ) {
							this.baseCellIdChanged(this._baseCellId);
						}
						
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: baseCellId");
					}
					
					break;
				}
				
				
				case "baseFirstShown":
				{
					if ( ! (hasNext) ) {
						// Runtime.toBool converts the dynamic value; the event then carries the
						// stored bool.
						this._baseFirstShown = global::haxe.lang.Runtime.toBool(value);
						if ( this.baseFirstShownChanged != null ) {
							this.baseFirstShownChanged(this._baseFirstShown);
						}
						
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: baseFirstShown");
					}
					
					break;
				}
				
				
				case "cooldownEnd":
				{
					if ( ! (hasNext) ) {
						this._cooldownEnd = ((double) (global::haxe.lang.Runtime.toDouble(value)) );
						if ( this.cooldownEndChanged != null ) {
							this.cooldownEndChanged(this._cooldownEnd);
						}
						
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: cooldownEnd");
					}
					
					break;
				}
				
				
				case "endTime":
				{
					if ( ! (hasNext) ) {
						this._endTime = ((double) (global::haxe.lang.Runtime.toDouble(value)) );
						if ( this.endTimeChanged != null ) {
							this.endTimeChanged(this._endTime);
						}
						
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: endTime");
					}
					
					break;
				}
				
				
				case "eventFirstShown":
				{
					if ( ! (hasNext) ) {
						this._eventFirstShown = global::haxe.lang.Runtime.toBool(value);
						if ( this.eventFirstShownChanged != null ) {
							this.eventFirstShownChanged(this._eventFirstShown);
						}
						
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: eventFirstShown");
					}
					
					break;
				}
				
				
				case "gotReward":
				{
					if ( ! (hasNext) ) {
						this._gotReward = global::haxe.lang.Runtime.toBool(value);
						if ( this.gotRewardChanged != null ) {
							this.gotRewardChanged(this._gotReward);
						}
						
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: gotReward");
					}
					
					break;
				}
				
				
				case "luckyUnit":
				{
					if ( ! (hasNext) ) {
						// luckyUnit and optionId pass value straight to Runtime.toString, with no
						// separate null branch.
						this._luckyUnit = global::haxe.lang.Runtime.toString(value);
						if ( this.luckyUnitChanged != null ) {
							this.luckyUnitChanged(this._luckyUnit);
						}
						
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: luckyUnit");
					}
					
					break;
				}
				
				
				case "optionId":
				{
					if ( ! (hasNext) ) {
						this._optionId = global::haxe.lang.Runtime.toString(value);
						if ( this.optionIdChanged != null ) {
							this.optionIdChanged(this._optionId);
						}
						
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: optionId");
					}
					
					break;
				}
				
				
				case "savedDamage":
				{
					if ( ! (hasNext) ) {
						// A null value clears the saved damage. Any other value builds a new
						// BattleSavedDamage, replacing the previous object rather than merging
						// into it.
						this._savedDamage = (( value == null ) ? (( lanvetor.evtedor.gameData.BattleSavedDamage ) (null) ) : new lanvetor.evtedor.gameData.BattleSavedDamage(value));
						if ( this.savedDamageChanged != null ) {
							this.savedDamageChanged(this._savedDamage);
						}
						
					}
					else {
						// Deeper paths edit the existing BattleSavedDamage in place and do not
						// raise savedDamageChanged.
						this.savedDamage.Dispatch(path, value);
					}
					
					break;
				}
				
				
				case "startHeadQuarterLevel":
				{
					if ( ! (hasNext) ) {
						// Runtime.toInt converts the value, and the result is stored as the level.
						this._startHeadQuarterLevel = ((int) (global::haxe.lang.Runtime.toInt(value)) );
						if ( this.startHeadQuarterLevelChanged != null ) {
							this.startHeadQuarterLevelChanged(this._startHeadQuarterLevel);
						}
						
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: startHeadQuarterLevel");
					}
					
					break;
				}
				
				
				default:
				{
					// Pushes the key back so the caller sees the stack as it was before this call.
					path.Push(key);
					return false;
				}
				
			}
			
			return true;
		}
		
	}
}
