/*
 * Holds one hero's state, read from a dynamic object, and keeps it current through path-based
 * change messages. The constructor copies each field from the source object. Nested arrays become
 * typed arrays of SlotSkillItem or string, and the ability map becomes a DispatchingDictionary
 * keyed by int. Dispatch then takes a stack of path segments, where the top segment picks a field.
 * If it is the last segment, that field is replaced and its matching event is raised; if more
 * follow, the rest of the path goes to abilitySlots or notAppliedSlotSkill. The four Function
 * classes after Hero supply that dictionary's key parser and value factory, each cached in a
 * static field and shared by all Hero instances.
 */
namespace lanvetor.evtedor.gameData {
	using haxe.lang;
	using System;
	using System.Collections.Generic;
	/// <summary>
	/// Public members are read-only properties and events, so after construction, code outside
	/// subclasses can change a field only through Dispatch, which keeps each field and its event in
	/// step.
	/// </summary>
	public class Hero   : IDispatcher {
		
		/// <summary>
		/// value is any object the haxe runtime can read fields from. Fields guarded by
		/// Reflect.hasField are optional and stay null when absent. defId, exp, fusionCounter,
		/// heroId, level and skillSlotRandomSeed are read unconditionally, so the source is
		/// expected to carry them. No events are raised here, since no handler can be attached
		/// before construction ends.
		/// </summary>
		public Hero(object value) {
			unchecked {
				// The dictionary receives a parser that turns each string key into an int (for
				// example "2" becomes 2 via Std.parseInt) and a factory that wraps each raw value
				// in a SlotAbilityItem.
				if (global::haxe.root.Reflect.hasField(value, "abilitySlots")) {
					global::lanvetor.evtedor.gameData.Hero_new_711__Fun_0 keyParser;
					// The parser object is created on first use and stored in the static
					// __hx_current, so later Hero instances reuse the same instance instead of
					// allocating a new one.
					if (global::lanvetor.evtedor.gameData.Hero_new_711__Fun_0.__hx_current != null) {
						keyParser = global::lanvetor.evtedor.gameData.Hero_new_711__Fun_0.__hx_current;
					}
					else {
						keyParser = new global::lanvetor.evtedor.gameData.Hero_new_711__Fun_0();
						global::lanvetor.evtedor.gameData.Hero_new_711__Fun_0.__hx_current = keyParser;
					}
					
					// The value factory follows the same lazy, shared caching as the parser.
					global::lanvetor.evtedor.gameData.Hero_new_711__Fun valueFactory;
					if (global::lanvetor.evtedor.gameData.Hero_new_711__Fun.__hx_current != null) {
						valueFactory = global::lanvetor.evtedor.gameData.Hero_new_711__Fun.__hx_current;
					}
					else {
						valueFactory = new global::lanvetor.evtedor.gameData.Hero_new_711__Fun();
						global::lanvetor.evtedor.gameData.Hero_new_711__Fun.__hx_current = valueFactory;
					}
					
					// The Delegate methods are bound as Func delegates, so the dictionary calls
					// plain C# methods rather than the haxe Function invoke path.
					this._abilitySlots = new DispatchingDictionary<int, SlotAbilityItem, SlotAbilityItem>(new global::System.Func<string, int>(keyParser.Delegate), new global::System.Func<object, SlotAbilityItem>(valueFactory.Delegate), global::haxe.lang.Runtime.getField(value, "abilitySlots", 1537484459, true));
				}
				// If the field is missing, _deathEndTime keeps its default null, which callers can
				// tell apart from a present zero.
				if (global::haxe.root.Reflect.hasField(value, "deathEndTime"))this._deathEndTime = ((global::System.Nullable<double>) (global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "deathEndTime", 823340212, true))) );
				this._defId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true));
				// Elements are copied into a new string[] of the same length, each converted with
				// Runtime.toString, so the hero holds a typed array rather than the source haxe
				// Array.
				if (global::haxe.root.Reflect.hasField(value, "droppedRareSkills")) {
					// The cast expects a haxe Array; any other type present under this name fails
					// with InvalidCastException.
					global::haxe.root.Array arr = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "droppedRareSkills", 1647885476, true)) );
					int len = arr.length;
					string[] tarr = new string[len];
					// The loop walks from the end. With length 3, len-- > 0 tests 3, 2 and 1,
					// giving indices 2, 1 and 0, and stops when len reaches 0. An empty array
					// skips the body and leaves a zero-length array.
					while ((len-- > 0)) {
						tarr[len] = global::haxe.lang.Runtime.toString(arr.__get(len));
					}
					this._droppedRareSkills = tarr;
				}
				// Each dropped slot skill is wrapped in a new SlotSkillItem built from its raw
				// element, filled back to front like the loop above.
				if (global::haxe.root.Reflect.hasField(value, "droppedSlotSkills")) {
					global::haxe.root.Array arr1 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "droppedSlotSkills", 1997362816, true)) );
					int len1 = arr1.length;
					global::lanvetor.evtedor.defData.SlotSkillItem[] tarr1 = new global::lanvetor.evtedor.defData.SlotSkillItem[len1];
					while ((len1-- > 0)) {
						tarr1[len1] = new global::lanvetor.evtedor.defData.SlotSkillItem(arr1.__get(len1));
					}
					this._droppedSlotSkills = tarr1;
				}
				// getField_f reads the field as a double and the cast truncates toward zero, so
				// 12.7 would become 12. Under unchecked, a double outside int range gives an
				// unspecified result rather than an exception.
				this._exp = ((int) (global::haxe.lang.Runtime.getField_f(value, "exp", 5049501, true)) );
				// Optional ints go through Runtime.toInt and are then lifted into int?, so a
				// present field is stored as a value and an absent one stays null.
				if (global::haxe.root.Reflect.hasField(value, "expertiseLevel"))this._expertiseLevel = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "expertiseLevel", 1578832691, true))) );
				if (global::haxe.root.Reflect.hasField(value, "expertisePoints"))this._expertisePoints = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "expertisePoints", 1282674068, true))) );
				this._fusionCounter = ((int) (global::haxe.lang.Runtime.getField_f(value, "fusionCounter", 245947224, true)) );
				this._heroId = ((int) (global::haxe.lang.Runtime.getField_f(value, "heroId", 138734197, true)) );
				// hobo, isNew and locked are optional flags converted with Runtime.toBool. When
				// absent they stay null, a third state distinct from false.
				if (global::haxe.root.Reflect.hasField(value, "hobo"))this._hobo = ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "hobo", 1158856852, true))) );
				if (global::haxe.root.Reflect.hasField(value, "isNew"))this._isNew = ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "isNew", 1095891606, true))) );
				this._level = ((int) (global::haxe.lang.Runtime.getField_f(value, "level", 1919096196, true)) );
				if (global::haxe.root.Reflect.hasField(value, "locked"))this._locked = ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "locked", 1506215178, true))) );
				// Optional strings such as mapId stay null when their field is missing.
				if (global::haxe.root.Reflect.hasField(value, "mapId"))this._mapId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "mapId", 52439447, true));
				if (global::haxe.root.Reflect.hasField(value, "mapItemId"))this._mapItemId = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "mapItemId", 1810434954, true))) );
				if (global::haxe.root.Reflect.hasField(value, "notAppliedRareSkill"))this._notAppliedRareSkill = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "notAppliedRareSkill", 2004517701, true));
				// notAppliedSlotSkill is a single SlotSkillItem, built from the raw field only
				// when present. Dispatch later forwards deeper paths to this same instance.
				if (global::haxe.root.Reflect.hasField(value, "notAppliedSlotSkill"))this._notAppliedSlotSkill = new global::lanvetor.evtedor.defData.SlotSkillItem(global::haxe.lang.Runtime.getField(value, "notAppliedSlotSkill", 1110497513, true));
				if (global::haxe.root.Reflect.hasField(value, "npcChainId"))this._npcChainId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "npcChainId", 519344987, true));
				if (global::haxe.root.Reflect.hasField(value, "placeTime"))this._placeTime = ((global::System.Nullable<double>) (global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "placeTime", 556489844, true))) );
				if (global::haxe.root.Reflect.hasField(value, "rareSkillChangeNumber"))this._rareSkillChangeNumber = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "rareSkillChangeNumber", 472367112, true))) );
				if (global::haxe.root.Reflect.hasField(value, "rareSkillId"))this._rareSkillId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "rareSkillId", 1075329738, true));
				if (global::haxe.root.Reflect.hasField(value, "skillSlotChangeNumber"))this._skillSlotChangeNumber = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "skillSlotChangeNumber", 1934742312, true))) );
				// The seed is kept as a double with no int cast, so a fractional value is stored
				// as read.
				this._skillSlotRandomSeed = global::haxe.lang.Runtime.getField_f(value, "skillSlotRandomSeed", 841318947, true);
				// skillSlots is copied the same way as droppedSlotSkills but into its own array.
				if (global::haxe.root.Reflect.hasField(value, "skillSlots")) {
					global::haxe.root.Array arr2 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "skillSlots", 1302228324, true)) );
					int len2 = arr2.length;
					global::lanvetor.evtedor.defData.SlotSkillItem[] tarr2 = new global::lanvetor.evtedor.defData.SlotSkillItem[len2];
					while ((len2-- > 0)) {
						tarr2[len2] = new global::lanvetor.evtedor.defData.SlotSkillItem(arr2.__get(len2));
					}
					this._skillSlots = tarr2;
				}
			}
		}
		
		
		/// <summary>
		/// Each event below is raised by Dispatch right after its field is replaced and carries the
		/// new value. None is raised by the constructor or by a nested dispatch into abilitySlots
		/// or notAppliedSlotSkill. A handler that reads the matching property inside the callback
		/// already sees the new state.
		/// </summary>
		public event global::System.Action<global::lanvetor.evtedor.defData.SlotSkillItem[]> skillSlotsChanged;
		
		public event global::System.Action<double> skillSlotRandomSeedChanged;
		
		public event global::System.Action<global::System.Nullable<int>> skillSlotChangeNumberChanged;
		
		public event global::System.Action<string> rareSkillIdChanged;
		
		public event global::System.Action<global::System.Nullable<int>> rareSkillChangeNumberChanged;
		
		public event global::System.Action<global::System.Nullable<double>> placeTimeChanged;
		
		public event global::System.Action<string> npcChainIdChanged;
		
		public event global::System.Action<global::lanvetor.evtedor.defData.SlotSkillItem> notAppliedSlotSkillChanged;
		
		public event global::System.Action<string> notAppliedRareSkillChanged;
		
		public event global::System.Action<global::System.Nullable<int>> mapItemIdChanged;
		
		public event global::System.Action<string> mapIdChanged;
		
		public event global::System.Action<global::System.Nullable<bool>> lockedChanged;
		
		public event global::System.Action<int> levelChanged;
		
		public event global::System.Action<global::System.Nullable<bool>> isNewChanged;
		
		public event global::System.Action<global::System.Nullable<bool>> hoboChanged;
		
		public event global::System.Action<int> heroIdChanged;
		
		public event global::System.Action<int> fusionCounterChanged;
		
		public event global::System.Action<global::System.Nullable<int>> expertisePointsChanged;
		
		public event global::System.Action<global::System.Nullable<int>> expertiseLevelChanged;
		
		public event global::System.Action<int> expChanged;
		
		public event global::System.Action<global::lanvetor.evtedor.defData.SlotSkillItem[]> droppedSlotSkillsChanged;
		
		public event global::System.Action<string[]> droppedRareSkillsChanged;
		
		public event global::System.Action<string> defIdChanged;
		
		public event global::System.Action<global::System.Nullable<double>> deathEndTimeChanged;
		
		/// <summary>
		/// Raised when the whole dictionary is replaced or cleared. Changes to entries inside it go
		/// through the dictionary's own Dispatch and do not raise this event.
		/// </summary>
		public event global::System.Action<DispatchingDictionary<int, SlotAbilityItem, SlotAbilityItem>> abilitySlotsChanged;
		
		/// <summary>
		/// Backing fields hold the current state. Null in a Nullable or reference field means the
		/// value was omitted by the source or cleared by a later dispatch.
		/// </summary>
		protected DispatchingDictionary<int, SlotAbilityItem, SlotAbilityItem> _abilitySlots;
		
		protected global::System.Nullable<double> _deathEndTime;
		
		protected string _defId;
		
		protected string[] _droppedRareSkills;
		
		protected global::lanvetor.evtedor.defData.SlotSkillItem[] _droppedSlotSkills;
		
		protected int _exp;
		
		protected global::System.Nullable<int> _expertiseLevel;
		
		protected global::System.Nullable<int> _expertisePoints;
		
		protected int _fusionCounter;
		
		protected int _heroId;
		
		protected global::System.Nullable<bool> _hobo;
		
		protected global::System.Nullable<bool> _isNew;
		
		protected int _level;
		
		protected global::System.Nullable<bool> _locked;
		
		protected string _mapId;
		
		protected global::System.Nullable<int> _mapItemId;
		
		protected string _notAppliedRareSkill;
		
		protected global::lanvetor.evtedor.defData.SlotSkillItem _notAppliedSlotSkill;
		
		protected string _npcChainId;
		
		protected global::System.Nullable<double> _placeTime;
		
		protected global::System.Nullable<int> _rareSkillChangeNumber;
		
		protected string _rareSkillId;
		
		protected global::System.Nullable<int> _skillSlotChangeNumber;
		
		protected double _skillSlotRandomSeed;
		
		protected global::lanvetor.evtedor.defData.SlotSkillItem[] _skillSlots;
		
		/// <summary>
		/// Array getters return the stored array itself, not a copy, so a caller that writes into
		/// it changes the hero's state without any event being raised.
		/// </summary>
		public global::lanvetor.evtedor.defData.SlotSkillItem[] skillSlots {
			get {
				return this._get_skillSlots();
			}
			
		}
		
		
		/// <summary>
		/// Each public getter in this class delegates to a protected _get_ accessor like this one,
		/// which returns the backing field unchanged.
		/// </summary>
		protected global::lanvetor.evtedor.defData.SlotSkillItem[] _get_skillSlots() {
			return this._skillSlots;
		}
		
		
		public double skillSlotRandomSeed {
			get {
				return this._get_skillSlotRandomSeed();
			}
			
		}
		
		
		protected double _get_skillSlotRandomSeed() {
			return this._skillSlotRandomSeed;
		}
		
		
		public global::System.Nullable<int> skillSlotChangeNumber {
			get {
				return this._get_skillSlotChangeNumber();
			}
			
		}
		
		
		protected global::System.Nullable<int> _get_skillSlotChangeNumber() {
			return this._skillSlotChangeNumber;
		}
		
		
		public string rareSkillId {
			get {
				return this._get_rareSkillId();
			}
			
		}
		
		
		protected string _get_rareSkillId() {
			return this._rareSkillId;
		}
		
		
		public global::System.Nullable<int> rareSkillChangeNumber {
			get {
				return this._get_rareSkillChangeNumber();
			}
			
		}
		
		
		protected global::System.Nullable<int> _get_rareSkillChangeNumber() {
			return this._rareSkillChangeNumber;
		}
		
		
		public global::System.Nullable<double> placeTime {
			get {
				return this._get_placeTime();
			}
			
		}
		
		
		protected global::System.Nullable<double> _get_placeTime() {
			return this._placeTime;
		}
		
		
		public string npcChainId {
			get {
				return this._get_npcChainId();
			}
			
		}
		
		
		protected string _get_npcChainId() {
			return this._npcChainId;
		}
		
		
		public global::lanvetor.evtedor.defData.SlotSkillItem notAppliedSlotSkill {
			get {
				return this._get_notAppliedSlotSkill();
			}
			
		}
		
		
		protected global::lanvetor.evtedor.defData.SlotSkillItem _get_notAppliedSlotSkill() {
			return this._notAppliedSlotSkill;
		}
		
		
		public string notAppliedRareSkill {
			get {
				return this._get_notAppliedRareSkill();
			}
			
		}
		
		
		protected string _get_notAppliedRareSkill() {
			return this._notAppliedRareSkill;
		}
		
		
		public global::System.Nullable<int> mapItemId {
			get {
				return this._get_mapItemId();
			}
			
		}
		
		
		protected global::System.Nullable<int> _get_mapItemId() {
			return this._mapItemId;
		}
		
		
		public string mapId {
			get {
				return this._get_mapId();
			}
			
		}
		
		
		protected string _get_mapId() {
			return this._mapId;
		}
		
		
		public global::System.Nullable<bool> locked {
			get {
				return this._get_locked();
			}
			
		}
		
		
		protected global::System.Nullable<bool> _get_locked() {
			return this._locked;
		}
		
		
		public int level {
			get {
				return this._get_level();
			}
			
		}
		
		
		protected int _get_level() {
			return this._level;
		}
		
		
		public global::System.Nullable<bool> isNew {
			get {
				return this._get_isNew();
			}
			
		}
		
		
		protected global::System.Nullable<bool> _get_isNew() {
			return this._isNew;
		}
		
		
		public global::System.Nullable<bool> hobo {
			get {
				return this._get_hobo();
			}
			
		}
		
		
		protected global::System.Nullable<bool> _get_hobo() {
			return this._hobo;
		}
		
		
		public int heroId {
			get {
				return this._get_heroId();
			}
			
		}
		
		
		protected int _get_heroId() {
			return this._heroId;
		}
		
		
		public int fusionCounter {
			get {
				return this._get_fusionCounter();
			}
			
		}
		
		
		protected int _get_fusionCounter() {
			return this._fusionCounter;
		}
		
		
		public global::System.Nullable<int> expertisePoints {
			get {
				return this._get_expertisePoints();
			}
			
		}
		
		
		protected global::System.Nullable<int> _get_expertisePoints() {
			return this._expertisePoints;
		}
		
		
		public global::System.Nullable<int> expertiseLevel {
			get {
				return this._get_expertiseLevel();
			}
			
		}
		
		
		protected global::System.Nullable<int> _get_expertiseLevel() {
			return this._expertiseLevel;
		}
		
		
		public int exp {
			get {
				return this._get_exp();
			}
			
		}
		
		
		protected int _get_exp() {
			return this._exp;
		}
		
		
		public global::lanvetor.evtedor.defData.SlotSkillItem[] droppedSlotSkills {
			get {
				return this._get_droppedSlotSkills();
			}
			
		}
		
		
		protected global::lanvetor.evtedor.defData.SlotSkillItem[] _get_droppedSlotSkills() {
			return this._droppedSlotSkills;
		}
		
		
		public string[] droppedRareSkills {
			get {
				return this._get_droppedRareSkills();
			}
			
		}
		
		
		protected string[] _get_droppedRareSkills() {
			return this._droppedRareSkills;
		}
		
		
		public string defId {
			get {
				return this._get_defId();
			}
			
		}
		
		
		protected string _get_defId() {
			return this._defId;
		}
		
		
		public global::System.Nullable<double> deathEndTime {
			get {
				return this._get_deathEndTime();
			}
			
		}
		
		
		protected global::System.Nullable<double> _get_deathEndTime() {
			return this._deathEndTime;
		}
		
		
		/// <summary>
		/// Returns the live dictionary. Dispatch also uses this getter to forward nested paths, so
		/// one instance serves reads and receives nested changes.
		/// </summary>
		public DispatchingDictionary<int, SlotAbilityItem, SlotAbilityItem> abilitySlots {
			get {
				return this._get_abilitySlots();
			}
			
		}
		
		
		protected DispatchingDictionary<int, SlotAbilityItem, SlotAbilityItem> _get_abilitySlots() {
			return this._abilitySlots;
		}
		
		
		/// <summary>
		/// path holds the field path with its first segment on top. Pop takes that segment, and
		/// subs is true when more segments remain. For example, a stack with "abilitySlots" on top
		/// and "3" below it pops "abilitySlots", sees one more segment and hands the stack to the
		/// dictionary with "3" on top. The method returns true when the key names a Hero field and
		/// false otherwise, and it throws when the path continues past a field that has no
		/// children.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			unchecked {
				// Stack.Pop throws InvalidOperationException on an empty stack, so callers must
				// pass at least one segment.
				string key = ((string) (path.Pop()) );
				bool subs = (path.Count > 0);
				switch (((string) (key) )){
					case "abilitySlots":
					{
						// When this is the last segment, the whole dictionary is replaced. Null
						// clears it, and any other value is wrapped in a new DispatchingDictionary
						// built the same way as in the constructor.
						if (( ! (subs) )) {
							if (value == null) {
								this._abilitySlots = null;
							}
							else {
								global::lanvetor.evtedor.gameData.Hero_Dispatch_711__Fun_0 keyParser;
								// These cached parser and factory objects are separate from the
								// ones the constructor uses, though they behave the same.
								if (global::lanvetor.evtedor.gameData.Hero_Dispatch_711__Fun_0.__hx_current != null) {
									keyParser = global::lanvetor.evtedor.gameData.Hero_Dispatch_711__Fun_0.__hx_current;
								}
								else {
									keyParser = new global::lanvetor.evtedor.gameData.Hero_Dispatch_711__Fun_0();
									global::lanvetor.evtedor.gameData.Hero_Dispatch_711__Fun_0.__hx_current = keyParser;
								}
								
								global::lanvetor.evtedor.gameData.Hero_Dispatch_711__Fun valueFactory;
								if (global::lanvetor.evtedor.gameData.Hero_Dispatch_711__Fun.__hx_current != null) {
									valueFactory = global::lanvetor.evtedor.gameData.Hero_Dispatch_711__Fun.__hx_current;
								}
								else {
									valueFactory = new global::lanvetor.evtedor.gameData.Hero_Dispatch_711__Fun();
									global::lanvetor.evtedor.gameData.Hero_Dispatch_711__Fun.__hx_current = valueFactory;
								}
								
								this._abilitySlots = new DispatchingDictionary<int, SlotAbilityItem, SlotAbilityItem>(new global::System.Func<string, int>(keyParser.Delegate), new global::System.Func<object, SlotAbilityItem>(valueFactory.Delegate), value);
							}
							
							// The event receives the new instance, or null after a clear, so
							// listeners that kept a reference to the old dictionary must rebind.
							if (this.abilitySlotsChanged != null) {
								this.abilitySlotsChanged(this._abilitySlots);
							}
							
						}
						else {
							// Deeper paths go to the existing dictionary through the getter. Its
							// return value is ignored, so this method still returns true.
							// abilitySlotsChanged is not raised because the instance itself is
							// unchanged.
							this.abilitySlots.Dispatch(path, value);
						}
						
						break;
					}
					
					
					case "deathEndTime":
					{
						if (( ! (subs) )) {
							this._deathEndTime = value == null ? ((global::System.Nullable<double>) (default(global::System.Nullable<double>)) ) : ((global::System.Nullable<double>) (global::haxe.lang.Runtime.toDouble(value)) );
							if (this.deathEndTimeChanged != null) {
								this.deathEndTimeChanged(this._deathEndTime);
							}
							
						}
						else {
							// Scalar fields have no children, so a path that continues past them
							// raises an exception instead of returning false. This separates a
							// malformed path from an unknown key.
							throw new global::System.Exception("Invalid change dispatch: deathEndTime");
						}
						
						break;
					}
					
					
					case "defId":
					{
						if (( ! (subs) )) {
							// defId passes value through Runtime.toString without the separate
							// null branch that mapId and the other optional strings have.
							this._defId = global::haxe.lang.Runtime.toString(value);
							if (this.defIdChanged != null) {
								this.defIdChanged(this._defId);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: defId");
						}
						
						break;
					}
					
					
					case "droppedRareSkills":
					{
						if (( ! (subs) )) {
							// The cast expects a haxe Array or null; a value of any other type
							// fails with InvalidCastException before the field is touched.
							global::haxe.root.Array arr2 = ((global::haxe.root.Array) (value) );
							if (arr2 == null) {
								this._droppedRareSkills = null;
							}
							else {
								int len2 = arr2.length;
								// A new array is built and swapped in, so a listener still holding
								// the previous array keeps seeing its old contents.
								string[] tarr2 = new string[len2];
								while ((len2-- > 0)) {
									tarr2[len2] = global::haxe.lang.Runtime.toString(arr2.__get(len2));
								}
								this._droppedRareSkills = tarr2;
							}
							
							// Listeners also hear a clear, in which case they receive null.
							if (this.droppedRareSkillsChanged != null) {
								this.droppedRareSkillsChanged(this._droppedRareSkills);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: droppedRareSkills");
						}
						
						break;
					}
					
					
					case "droppedSlotSkills":
					{
						if (( ! (subs) )) {
							// Null clears the list; otherwise each element becomes a new
							// SlotSkillItem, so earlier SlotSkillItem objects are not reused.
							global::haxe.root.Array arr = ((global::haxe.root.Array) (value) );
							if (arr == null) {
								this._droppedSlotSkills = null;
							}
							else {
								int len = arr.length;
								global::lanvetor.evtedor.defData.SlotSkillItem[] tarr = new global::lanvetor.evtedor.defData.SlotSkillItem[len];
								while ((len-- > 0)) {
									tarr[len] = new global::lanvetor.evtedor.defData.SlotSkillItem(arr.__get(len));
								}
								this._droppedSlotSkills = tarr;
							}
							
							if (this.droppedSlotSkillsChanged != null) {
								this.droppedSlotSkillsChanged(this._droppedSlotSkills);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: droppedSlotSkills");
						}
						
						break;
					}
					
					
					case "exp":
					{
						if (( ! (subs) )) {
							// exp is a plain int, so value goes straight to Runtime.toInt with no
							// null branch.
							this._exp = global::haxe.lang.Runtime.toInt(value);
							if (this.expChanged != null) {
								this.expChanged(this._exp);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: exp");
						}
						
						break;
					}
					
					
					case "expertiseLevel":
					{
						if (( ! (subs) )) {
							// The optional ints expertiseLevel, expertisePoints, mapItemId and
							// both change numbers map a null value to a null field rather than to
							// 0.
							this._expertiseLevel = value == null ? ((global::System.Nullable<int>) (default(global::System.Nullable<int>)) ) : ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(value)) );
							if (this.expertiseLevelChanged != null) {
								this.expertiseLevelChanged(this._expertiseLevel);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: expertiseLevel");
						}
						
						break;
					}
					
					
					case "expertisePoints":
					{
						if (( ! (subs) )) {
							this._expertisePoints = value == null ? ((global::System.Nullable<int>) (default(global::System.Nullable<int>)) ) : ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(value)) );
							if (this.expertisePointsChanged != null) {
								this.expertisePointsChanged(this._expertisePoints);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: expertisePoints");
						}
						
						break;
					}
					
					
					case "fusionCounter":
					{
						if (( ! (subs) )) {
							this._fusionCounter = global::haxe.lang.Runtime.toInt(value);
							if (this.fusionCounterChanged != null) {
								this.fusionCounterChanged(this._fusionCounter);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: fusionCounter");
						}
						
						break;
					}
					
					
					case "heroId":
					{
						if (( ! (subs) )) {
							this._heroId = global::haxe.lang.Runtime.toInt(value);
							if (this.heroIdChanged != null) {
								this.heroIdChanged(this._heroId);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: heroId");
						}
						
						break;
					}
					
					
					case "hobo":
					{
						if (( ! (subs) )) {
							// Flags keep three states: a null value stores null, and otherwise
							// Runtime.toBool decides between true and false.
							this._hobo = value == null ? ((global::System.Nullable<bool>) (default(global::System.Nullable<bool>)) ) : ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(value)) );
							if (this.hoboChanged != null) {
								this.hoboChanged(this._hobo);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: hobo");
						}
						
						break;
					}
					
					
					case "isNew":
					{
						if (( ! (subs) )) {
							this._isNew = value == null ? ((global::System.Nullable<bool>) (default(global::System.Nullable<bool>)) ) : ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(value)) );
							if (this.isNewChanged != null) {
								this.isNewChanged(this._isNew);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: isNew");
						}
						
						break;
					}
					
					
					case "level":
					{
						if (( ! (subs) )) {
							this._level = global::haxe.lang.Runtime.toInt(value);
							if (this.levelChanged != null) {
								this.levelChanged(this._level);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: level");
						}
						
						break;
					}
					
					
					case "locked":
					{
						if (( ! (subs) )) {
							this._locked = value == null ? ((global::System.Nullable<bool>) (default(global::System.Nullable<bool>)) ) : ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(value)) );
							if (this.lockedChanged != null) {
								this.lockedChanged(this._locked);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: locked");
						}
						
						break;
					}
					
					
					case "mapId":
					{
						if (( ! (subs) )) {
							// The optional strings mapId, notAppliedRareSkill, npcChainId and
							// rareSkillId store null for a null value and call Runtime.toString
							// otherwise.
							this._mapId = value == null ? ((string) (null) ) : global::haxe.lang.Runtime.toString(value);
							if (this.mapIdChanged != null) {
								this.mapIdChanged(this._mapId);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: mapId");
						}
						
						break;
					}
					
					
					case "mapItemId":
					{
						if (( ! (subs) )) {
							this._mapItemId = value == null ? ((global::System.Nullable<int>) (default(global::System.Nullable<int>)) ) : ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(value)) );
							if (this.mapItemIdChanged != null) {
								this.mapItemIdChanged(this._mapItemId);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: mapItemId");
						}
						
						break;
					}
					
					
					case "notAppliedRareSkill":
					{
						if (( ! (subs) )) {
							this._notAppliedRareSkill = value == null ? ((string) (null) ) : global::haxe.lang.Runtime.toString(value);
							if (this.notAppliedRareSkillChanged != null) {
								this.notAppliedRareSkillChanged(this._notAppliedRareSkill);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: notAppliedRareSkill");
						}
						
						break;
					}
					
					
					case "notAppliedSlotSkill":
					{
						if (( ! (subs) )) {
							// A whole-object update builds a fresh SlotSkillItem from value, or
							// stores null. Listeners get the new object, not the previous one.
							this._notAppliedSlotSkill = value == null ? ((global::lanvetor.evtedor.defData.SlotSkillItem) (null) ) : new global::lanvetor.evtedor.defData.SlotSkillItem(value);
							if (this.notAppliedSlotSkillChanged != null) {
								this.notAppliedSlotSkillChanged(this._notAppliedSlotSkill);
							}
							
						}
						else {
							// A deeper path updates the existing SlotSkillItem in place through
							// its own Dispatch. The result of that call is ignored and
							// notAppliedSlotSkillChanged is not raised.
							this.notAppliedSlotSkill.Dispatch(path, value);
						}
						
						break;
					}
					
					
					case "npcChainId":
					{
						if (( ! (subs) )) {
							this._npcChainId = value == null ? ((string) (null) ) : global::haxe.lang.Runtime.toString(value);
							if (this.npcChainIdChanged != null) {
								this.npcChainIdChanged(this._npcChainId);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: npcChainId");
						}
						
						break;
					}
					
					
					case "placeTime":
					{
						if (( ! (subs) )) {
							this._placeTime = value == null ? ((global::System.Nullable<double>) (default(global::System.Nullable<double>)) ) : ((global::System.Nullable<double>) (global::haxe.lang.Runtime.toDouble(value)) );
							if (this.placeTimeChanged != null) {
								this.placeTimeChanged(this._placeTime);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: placeTime");
						}
						
						break;
					}
					
					
					case "rareSkillChangeNumber":
					{
						if (( ! (subs) )) {
							this._rareSkillChangeNumber = value == null ? ((global::System.Nullable<int>) (default(global::System.Nullable<int>)) ) : ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(value)) );
							if (this.rareSkillChangeNumberChanged != null) {
								this.rareSkillChangeNumberChanged(this._rareSkillChangeNumber);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: rareSkillChangeNumber");
						}
						
						break;
					}
					
					
					case "rareSkillId":
					{
						if (( ! (subs) )) {
							this._rareSkillId = value == null ? ((string) (null) ) : global::haxe.lang.Runtime.toString(value);
							if (this.rareSkillIdChanged != null) {
								this.rareSkillIdChanged(this._rareSkillId);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: rareSkillId");
						}
						
						break;
					}
					
					
					case "skillSlotChangeNumber":
					{
						if (( ! (subs) )) {
							this._skillSlotChangeNumber = value == null ? ((global::System.Nullable<int>) (default(global::System.Nullable<int>)) ) : ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(value)) );
							if (this.skillSlotChangeNumberChanged != null) {
								this.skillSlotChangeNumberChanged(this._skillSlotChangeNumber);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: skillSlotChangeNumber");
						}
						
						break;
					}
					
					
					case "skillSlotRandomSeed":
					{
						if (( ! (subs) )) {
							this._skillSlotRandomSeed = global::haxe.lang.Runtime.toDouble(value);
							if (this.skillSlotRandomSeedChanged != null) {
								this.skillSlotRandomSeedChanged(this._skillSlotRandomSeed);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: skillSlotRandomSeed");
						}
						
						break;
					}
					
					
					case "skillSlots":
					{
						if (( ! (subs) )) {
							// This follows the same null-or-rebuild rule as droppedSlotSkills,
							// writing into _skillSlots.
							global::haxe.root.Array arr1 = ((global::haxe.root.Array) (value) );
							if (arr1 == null) {
								this._skillSlots = null;
							}
							else {
								int len1 = arr1.length;
								global::lanvetor.evtedor.defData.SlotSkillItem[] tarr1 = new global::lanvetor.evtedor.defData.SlotSkillItem[len1];
								while ((len1-- > 0)) {
									tarr1[len1] = new global::lanvetor.evtedor.defData.SlotSkillItem(arr1.__get(len1));
								}
								this._skillSlots = tarr1;
							}
							
							if (this.skillSlotsChanged != null) {
								this.skillSlotsChanged(this._skillSlots);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: skillSlots");
						}
						
						break;
					}
					
					
					default:
					{
						// An unknown key is pushed back, so the stack is unchanged when false is
						// returned and the caller can try another receiver with the same path.
						path.Push(key);
						return false;
					}
					
				}
				
				// Reached after any handled key, including nested forwards whose own result was
				// not checked.
				return true;
			}
		}
		
	}

	/// <summary>
	/// Key parser for dictionaries rebuilt by Dispatch. It turns a string key into an int with
	/// Std.parseInt and Runtime.toInt, so "12" gives 12.
	/// </summary>
	public class Hero_Dispatch_711__Fun_0 : global::haxe.lang.Function {
		
		/// <summary>
		/// Shared instance, set lazily by Hero.Dispatch the first time it needs a parser.
		/// </summary>
		public static Hero_Dispatch_711__Fun_0 __hx_current;
		public Hero_Dispatch_711__Fun_0() : base(1, 1){
		}
		/// <summary>
		/// Entry point for dynamic calls. When the object slot holds Runtime.undefined, the
		/// argument came in the float slot, so that number is turned into a string before parsing.
		/// The int result is widened to double for the return.
		/// </summary>
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			string k = ((string) (__fn_dyn1 == global::haxe.lang.Runtime.undefined ? global::haxe.lang.Runtime.toString(__fn_float1) : global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return this.Delegate(k);
		}
		
		public int Delegate(string k){
			return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k));
		}
		
	}


	/// <summary>
	/// Value factory paired with the parser above; it wraps each raw dictionary value in a new
	/// SlotAbilityItem.
	/// </summary>
	public class Hero_Dispatch_711__Fun : global::haxe.lang.Function {
		
		public static Hero_Dispatch_711__Fun __hx_current;
		public Hero_Dispatch_711__Fun() : base(1, 0){
		}
		/// <summary>
		/// Same calling convention as above: an undefined object slot means the argument is the
		/// boxed number from the float slot, which is passed on as the raw value.
		/// </summary>
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object v = ((object) (__fn_dyn1 == global::haxe.lang.Runtime.undefined ? ((object) (__fn_float1) ) : __fn_dyn1) );
			return this.Delegate(v);
		}
		
		public SlotAbilityItem Delegate(object v){
			return new SlotAbilityItem(v);
		}
		
	}


	/// <summary>
	/// Same parser and lazy caching as Hero_Dispatch_711__Fun_0, but used by the Hero constructor
	/// and held in its own static instance.
	/// </summary>
	public class Hero_new_711__Fun_0 : global::haxe.lang.Function {
		
		public static Hero_new_711__Fun_0 __hx_current;
		public Hero_new_711__Fun_0() : base(1, 1){
		}
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			string k = ((string) (__fn_dyn1 == global::haxe.lang.Runtime.undefined ? global::haxe.lang.Runtime.toString(__fn_float1) : global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return this.Delegate(k);
		}
		
		public int Delegate(string k){
			return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k));
		}
		
	}


	/// <summary>
	/// Constructor-side value factory, with the same behaviour as Hero_Dispatch_711__Fun.
	/// </summary>
	public class Hero_new_711__Fun : global::haxe.lang.Function {
		
		public static Hero_new_711__Fun __hx_current;
		public Hero_new_711__Fun() : base(1, 0){
		}
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object v = ((object) (__fn_dyn1 == global::haxe.lang.Runtime.undefined ? ((object) (__fn_float1) ) : __fn_dyn1) );
			return this.Delegate(v);
		}
		
		public SlotAbilityItem Delegate(object v){
			return new SlotAbilityItem(v);
		}
		
	}


}
