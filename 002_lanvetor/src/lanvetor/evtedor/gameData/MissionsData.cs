/*
 * Keeps the missions state tree. MissionsData holds two string-keyed DispatchingDictionary
 * collections, one of MissionState and one of ProcessedMissionState, along with scalar scheduling
 * fields. MissionState holds an array whose elements are dictionaries of MissionQuestState. Each
 * type is built from a dynamic object and updated afterwards by Dispatch, which pops a field name
 * from a path stack and then either replaces that field and raises its event, or, for
 * MissionsData's two dictionaries, passes the rest of the path down. The small Function subclasses
 * supply the converters those dictionaries take: the key converters return the key unchanged and
 * the value converters construct state objects, each held as a lazily created instance in its
 * static __hx_current field.
 */
using System;
using System.Collections.Generic;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Root of the missions state. Its two dictionaries are the only fields in this file that
	/// accept changes addressed deeper than one name.
	/// </summary>
	public class MissionsData : IDispatcher {
		public MissionsData(object value) {
			unchecked {
				// The converter instances must exist before their Delegate methods are bound
				// below; binding through a null __hx_current would have no instance to call. Once
				// created, an instance is reused by every later MissionsData.
				if (global::lanvetor.evtedor.gameData.MissionsData_new_711__Fun_2.__hx_current == null) {
					global::lanvetor.evtedor.gameData.MissionsData_new_711__Fun_2.__hx_current = new global::lanvetor.evtedor.gameData.MissionsData_new_711__Fun_2();
				}
				
				if (global::lanvetor.evtedor.gameData.MissionsData_new_711__Fun_1.__hx_current == null) {
					global::lanvetor.evtedor.gameData.MissionsData_new_711__Fun_1.__hx_current = new global::lanvetor.evtedor.gameData.MissionsData_new_711__Fun_1();
				}
				
				// The dictionary receives the raw currentMissions object together with an identity
				// key converter and a converter that builds a MissionState from each value.
				this._currentMissions = new global::lanvetor.DispatchingDictionary<string, lanvetor.evtedor.gameData.MissionState,lanvetor.evtedor.gameData.MissionState>(new global::System.Func<string,string>(global::lanvetor.evtedor.gameData.MissionsData_new_711__Fun_2.__hx_current.Delegate), new global::System.Func<object,lanvetor.evtedor.gameData.MissionState>(global::lanvetor.evtedor.gameData.MissionsData_new_711__Fun_1.__hx_current.Delegate), global::haxe.lang.Runtime.getField(value, "currentMissions", 888486912, true));
				this._missionsEnabled = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "missionsEnabled", 52124826, true));
				// nextMission is optional and stays null when the key is absent. The two times
				// below it are required.
				if (global::haxe.root.Reflect.hasField(value, "nextMission")) {
					this._nextMission = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "nextMission", 164509593, true));
				}
				
				this._nextRegularMissionTime = global::haxe.lang.Runtime.getField_f(value, "nextRegularMissionTime", 1856084816, true);
				this._nextTemporaryMissionTime = global::haxe.lang.Runtime.getField_f(value, "nextTemporaryMissionTime", 52826363, true);
				// These two converters are set up only now because processedMissions is the last
				// field built.
				if (global::lanvetor.evtedor.gameData.MissionsData_new_711__Fun_0.__hx_current == null) {
					global::lanvetor.evtedor.gameData.MissionsData_new_711__Fun_0.__hx_current = new global::lanvetor.evtedor.gameData.MissionsData_new_711__Fun_0();
				}
				
				if (global::lanvetor.evtedor.gameData.MissionsData_new_711__Fun.__hx_current == null) {
					global::lanvetor.evtedor.gameData.MissionsData_new_711__Fun.__hx_current = new global::lanvetor.evtedor.gameData.MissionsData_new_711__Fun();
				}
				
				// Same construction as currentMissions, except that values become
				// ProcessedMissionState objects.
				this._processedMissions = new global::lanvetor.DispatchingDictionary<string, lanvetor.evtedor.gameData.ProcessedMissionState,lanvetor.evtedor.gameData.ProcessedMissionState>(new global::System.Func<string,string>(global::lanvetor.evtedor.gameData.MissionsData_new_711__Fun_0.__hx_current.Delegate), new global::System.Func<object,lanvetor.evtedor.gameData.ProcessedMissionState>(global::lanvetor.evtedor.gameData.MissionsData_new_711__Fun.__hx_current.Delegate), global::haxe.lang.Runtime.getField(value, "processedMissions", 1344090453, true));
			}
		}
		
		
		/// <summary>
		/// The two dictionary events fire only when the whole dictionary is replaced. Changes
		/// forwarded into a dictionary do not raise them.
		/// </summary>
		public event Action<global::lanvetor.DispatchingDictionary<string,lanvetor.evtedor.gameData.MissionState,lanvetor.evtedor.gameData.MissionState>> currentMissionsChanged;
		
		public event Action<bool> missionsEnabledChanged;
		
		public event Action<string> nextMissionChanged;
		
		public event Action<double> nextRegularMissionTimeChanged;
		
		public event Action<double> nextTemporaryMissionTimeChanged;
		
		public event Action<global::lanvetor.DispatchingDictionary<string,lanvetor.evtedor.gameData.ProcessedMissionState,lanvetor.evtedor.gameData.ProcessedMissionState>> processedMissionsChanged;
		
		/// <summary>
		/// Routes one change by popping the top field name. Example: a stack with "currentMissions"
		/// above "m1" pops "currentMissions", sees that "m1" remains and hands the stack and value
		/// to the dictionary. A stack holding only "missionsEnabled" sets that flag and raises its
		/// event.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value) {
			unchecked {
				string fieldName = path.Pop();
				// isLeaf is true when names remain below the popped one, meaning that the change
				// targets something inside this field.
				bool isLeaf = path.Count > 0;
				switch (fieldName) {
					case "currentMissions": {
						if (isLeaf) {
							// The dictionary's own Dispatch consumes the remaining names. Its
							// return value is not examined, and this branch still reaches the
							// return true below.
							this.currentMissions.Dispatch(path, value);
						} else {
							// The Dispatch path uses its own pair of converter classes. They
							// behave the same as the ones used in the constructor.
							if (global::lanvetor.evtedor.gameData.MissionsData_Dispatch_711__Fun_2.__hx_current == null) {
								global::lanvetor.evtedor.gameData.MissionsData_Dispatch_711__Fun_2.__hx_current = new global::lanvetor.evtedor.gameData.MissionsData_Dispatch_711__Fun_2();
							}
							
							if (global::lanvetor.evtedor.gameData.MissionsData_Dispatch_711__Fun_1.__hx_current == null) {
								global::lanvetor.evtedor.gameData.MissionsData_Dispatch_711__Fun_1.__hx_current = new global::lanvetor.evtedor.gameData.MissionsData_Dispatch_711__Fun_1();
							}
							
							// A change that targets currentMissions itself rebuilds the dictionary
							// from value, dropping the previous instance and everything in it.
							this._currentMissions = new global::lanvetor.DispatchingDictionary<string, lanvetor.evtedor.gameData.MissionState,lanvetor.evtedor.gameData.MissionState>(new global::System.Func<string,string>(global::lanvetor.evtedor.gameData.MissionsData_Dispatch_711__Fun_2.__hx_current.Delegate), new global::System.Func<object,lanvetor.evtedor.gameData.MissionState>(global::lanvetor.evtedor.gameData.MissionsData_Dispatch_711__Fun_1.__hx_current.Delegate), value);
							if ((this.currentMissionsChanged != null)) {
								this.currentMissionsChanged(this._currentMissions);
							}
							
						}
						
						// Reached by both branches, so a forwarded change also reports true.
						return true;
					}
					
					
					case "missionsEnabled": {
						if (isLeaf) {
							throw new global::System.Exception("Invalid change dispatch: missionsEnabled");
						} else {
							// missionsEnabled is not nullable, so the value is always passed
							// through Runtime.toBool.
							this._missionsEnabled = global::haxe.lang.Runtime.toBool(value);
							if ((this.missionsEnabledChanged != null)) {
								this.missionsEnabledChanged(this._missionsEnabled);
							}
							
							return true;
						}
					}
					
					
					case "nextMission": {
						if (isLeaf) {
							throw new global::System.Exception("Invalid change dispatch: nextMission");
						} else {
							// A null value clears nextMission to null; otherwise the value is
							// turned into a string.
							this._nextMission = (value == null ? ((string) (null) ) : global::haxe.lang.Runtime.toString(value));
							if ((this.nextMissionChanged != null)) {
								this.nextMissionChanged(this._nextMission);
							}
							
							return true;
						}
					}
					
					
					case "nextRegularMissionTime": {
						if (isLeaf) {
							throw new global::System.Exception("Invalid change dispatch: nextRegularMissionTime");
						} else {
							// The times are held as doubles; no unit or clock is applied here.
							this._nextRegularMissionTime = global::haxe.lang.Runtime.toDouble(value);
							if ((this.nextRegularMissionTimeChanged != null)) {
								this.nextRegularMissionTimeChanged(this._nextRegularMissionTime);
							}
							
							return true;
						}
					}
					
					
					case "nextTemporaryMissionTime": {
						if (isLeaf) {
							throw new global::System.Exception("Invalid change dispatch: nextTemporaryMissionTime");
						} else {
							this._nextTemporaryMissionTime = global::haxe.lang.Runtime.toDouble(value);
							if ((this.nextTemporaryMissionTimeChanged != null)) {
								this.nextTemporaryMissionTimeChanged(this._nextTemporaryMissionTime);
							}
							
							return true;
						}
					}
					
					
					case "processedMissions": {
						if (isLeaf) {
							// Forwarding works the same as for currentMissions: the dictionary
							// takes the remaining path, and no MissionsData event fires.
							this.processedMissions.Dispatch(path, value);
						} else {
							if (global::lanvetor.evtedor.gameData.MissionsData_Dispatch_711__Fun_0.__hx_current == null) {
								global::lanvetor.evtedor.gameData.MissionsData_Dispatch_711__Fun_0.__hx_current = new global::lanvetor.evtedor.gameData.MissionsData_Dispatch_711__Fun_0();
							}
							
							if (global::lanvetor.evtedor.gameData.MissionsData_Dispatch_711__Fun.__hx_current == null) {
								global::lanvetor.evtedor.gameData.MissionsData_Dispatch_711__Fun.__hx_current = new global::lanvetor.evtedor.gameData.MissionsData_Dispatch_711__Fun();
							}
							
							// Rebuilds processedMissions from value and replaces the old
							// dictionary outright.
							this._processedMissions = new global::lanvetor.DispatchingDictionary<string, lanvetor.evtedor.gameData.ProcessedMissionState,lanvetor.evtedor.gameData.ProcessedMissionState>(new global::System.Func<string,string>(global::lanvetor.evtedor.gameData.MissionsData_Dispatch_711__Fun_0.__hx_current.Delegate), new global::System.Func<object,lanvetor.evtedor.gameData.ProcessedMissionState>(global::lanvetor.evtedor.gameData.MissionsData_Dispatch_711__Fun.__hx_current.Delegate), value);
							if ((this.processedMissionsChanged != null)) {
								this.processedMissionsChanged(this._processedMissions);
							}
							
						}
						
						return true;
					}
					
					
					// The unknown name is pushed back so the caller sees the stack unchanged, and
					// false signals that the change was not handled here.
					default: {
						path.Push(fieldName);
						return false;
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// These getters return the live dictionary instances. After a rebuild through Dispatch,
		/// references fetched earlier point to the discarded dictionary.
		/// </summary>
		public global::lanvetor.DispatchingDictionary<string,lanvetor.evtedor.gameData.ProcessedMissionState,lanvetor.evtedor.gameData.ProcessedMissionState> processedMissions {
			get {
				return this._get_processedMissions();
			}
		}
		
		
		public double nextTemporaryMissionTime {
			get {
				return this._get_nextTemporaryMissionTime();
			}
		}
		
		
		public double nextRegularMissionTime {
			get {
				return this._get_nextRegularMissionTime();
			}
		}
		
		
		public string nextMission {
			get {
				return this._get_nextMission();
			}
		}
		
		
		public bool missionsEnabled {
			get {
				return this._get_missionsEnabled();
			}
		}
		
		
		public global::lanvetor.DispatchingDictionary<string,lanvetor.evtedor.gameData.MissionState,lanvetor.evtedor.gameData.MissionState> currentMissions {
			get {
				return this._get_currentMissions();
			}
		}
		
		
		/// <summary>
		/// Backing fields, written only by the constructor and by Dispatch in this class.
		/// </summary>
		protected global::lanvetor.DispatchingDictionary<string,lanvetor.evtedor.gameData.ProcessedMissionState,lanvetor.evtedor.gameData.ProcessedMissionState> _processedMissions;
		
		
		protected double _nextTemporaryMissionTime;
		
		
		protected double _nextRegularMissionTime;
		
		
		protected string _nextMission;
		
		
		protected bool _missionsEnabled;
		
		
		protected global::lanvetor.DispatchingDictionary<string,lanvetor.evtedor.gameData.MissionState,lanvetor.evtedor.gameData.MissionState> _currentMissions;
		
		
		protected global::lanvetor.DispatchingDictionary<string,lanvetor.evtedor.gameData.ProcessedMissionState,lanvetor.evtedor.gameData.ProcessedMissionState> _get_processedMissions() {
			return this._processedMissions;
		}
		
		
		protected double _get_nextTemporaryMissionTime() {
			return this._nextTemporaryMissionTime;
		}
		
		
		protected double _get_nextRegularMissionTime() {
			return this._nextRegularMissionTime;
		}
		
		
		protected string _get_nextMission() {
			return this._nextMission;
		}
		
		
		protected bool _get_missionsEnabled() {
			return this._missionsEnabled;
		}
		
		
		protected global::lanvetor.DispatchingDictionary<string,lanvetor.evtedor.gameData.MissionState,lanvetor.evtedor.gameData.MissionState> _get_currentMissions() {
			return this._currentMissions;
		}
		
	}
}

namespace lanvetor.evtedor.gameData {

	/// <summary>
	/// Key converter for currentMissions when it is rebuilt in Dispatch. It returns the key
	/// unchanged.
	/// </summary>
	public class MissionsData_Dispatch_711__Fun_2 : global::haxe.lang.Function {
		public MissionsData_Dispatch_711__Fun_2() : base(1, 0) {
		}



		/// <summary>
		/// Entry point for calls made through the haxe Function interface. When the object argument
		/// is Runtime.undefined, the boxed double argument is used instead. Either way the argument
		/// is turned into a string before Delegate runs.
		/// </summary>
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				return ((object) (this.Delegate(((object) (__fn_dyn1) == ((object) (global::haxe.lang.Runtime.undefined) )) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)))) );
			}
		}
		
		
		/// <summary>
		/// Identity: keys stay exactly as given.
		/// </summary>
		public string Delegate(string k) {
			unchecked {
				return k;
			}
		}
		
		
		/// <summary>
		/// Created on first need by MissionsData.Dispatch and shared by every later call.
		/// </summary>
		public static global::lanvetor.evtedor.gameData.MissionsData_Dispatch_711__Fun_2 __hx_current;
	}

}

namespace lanvetor.evtedor.gameData {

	/// <summary>
	/// Value converter for currentMissions when it is rebuilt in Dispatch. It turns each raw value
	/// into a MissionState.
	/// </summary>
	public class MissionsData_Dispatch_711__Fun_1 : global::haxe.lang.Function {
		public MissionsData_Dispatch_711__Fun_1() : base(1, 0) {
		}



		/// <summary>
		/// The same undefined check as in the key converters, but the chosen argument is passed on
		/// as an object without string conversion.
		/// </summary>
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				return ((object) (this.Delegate(((object) (((object) (__fn_dyn1) == ((object) (global::haxe.lang.Runtime.undefined) )) ? (((object) (__fn_float1) )) : (__fn_dyn1)) ))) );
			}
		}
		
		
		/// <summary>
		/// Each call builds a fresh MissionState, so no two dictionary entries share an instance.
		/// </summary>
		public lanvetor.evtedor.gameData.MissionState Delegate(object v) {
			unchecked {
				return new lanvetor.evtedor.gameData.MissionState(v);
			}
		}
		
		
		public static global::lanvetor.evtedor.gameData.MissionsData_Dispatch_711__Fun_1 __hx_current;
	}

}

namespace lanvetor.evtedor.gameData {

	/// <summary>
	/// Key converter for processedMissions when it is rebuilt in Dispatch. Like the currentMissions
	/// one, it is an identity function.
	/// </summary>
	public class MissionsData_Dispatch_711__Fun_0 : global::haxe.lang.Function {
		public MissionsData_Dispatch_711__Fun_0() : base(1, 0) {
		}



		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				return ((object) (this.Delegate(((object) (__fn_dyn1) == ((object) (global::haxe.lang.Runtime.undefined) )) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)))) );
			}
		}
		
		
		public string Delegate(string k1) {
			unchecked {
				return k1;
			}
		}
		
		
		public static global::lanvetor.evtedor.gameData.MissionsData_Dispatch_711__Fun_0 __hx_current;
	}

}

namespace lanvetor.evtedor.gameData {

	/// <summary>
	/// Value converter for processedMissions in Dispatch. It builds a ProcessedMissionState from
	/// each raw value.
	/// </summary>
	public class MissionsData_Dispatch_711__Fun : global::haxe.lang.Function {
		public MissionsData_Dispatch_711__Fun() : base(1, 0) {
		}



		/// <summary>
		/// Chooses the boxed double only when the object argument is Runtime.undefined, then
		/// constructs the state from the chosen argument.
		/// </summary>
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				return ((object) (this.Delegate(((object) (((object) (__fn_dyn1) == ((object) (global::haxe.lang.Runtime.undefined) )) ? (((object) (__fn_float1) )) : (__fn_dyn1)) ))) );
			}
		}
		
		
		public lanvetor.evtedor.gameData.ProcessedMissionState Delegate(object v1) {
			unchecked {
				return new lanvetor.evtedor.gameData.ProcessedMissionState(v1);
			}
		}
		
		
		public static global::lanvetor.evtedor.gameData.MissionsData_Dispatch_711__Fun __hx_current;
	}

}

namespace lanvetor.evtedor.gameData {

	/// <summary>
	/// Constructor-side counterpart of MissionsData_Dispatch_711__Fun_2, with the same identity
	/// behavior for currentMissions keys.
	/// </summary>
	public class MissionsData_new_711__Fun_2 : global::haxe.lang.Function {
		public MissionsData_new_711__Fun_2() : base(1, 0) {
		}



		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				return ((object) (this.Delegate(((object) (__fn_dyn1) == ((object) (global::haxe.lang.Runtime.undefined) )) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)))) );
			}
		}
		
		
		public string Delegate(string k) {
			unchecked {
				return k;
			}
		}
		
		
		public static global::lanvetor.evtedor.gameData.MissionsData_new_711__Fun_2 __hx_current;
	}

}

namespace lanvetor.evtedor.gameData {

	/// <summary>
	/// Constructor-side value converter for currentMissions. It creates a MissionState per value.
	/// </summary>
	public class MissionsData_new_711__Fun_1 : global::haxe.lang.Function {
		public MissionsData_new_711__Fun_1() : base(1, 0) {
		}



		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				return ((object) (this.Delegate(((object) (((object) (__fn_dyn1) == ((object) (global::haxe.lang.Runtime.undefined) )) ? (((object) (__fn_float1) )) : (__fn_dyn1)) ))) );
			}
		}
		
		
		public lanvetor.evtedor.gameData.MissionState Delegate(object v) {
			unchecked {
				return new lanvetor.evtedor.gameData.MissionState(v);
			}
		}
		
		
		public static global::lanvetor.evtedor.gameData.MissionsData_new_711__Fun_1 __hx_current;
	}

}

namespace lanvetor.evtedor.gameData {

	/// <summary>
	/// Constructor-side key converter for processedMissions. It returns the key unchanged.
	/// </summary>
	public class MissionsData_new_711__Fun_0 : global::haxe.lang.Function {
		public MissionsData_new_711__Fun_0() : base(1, 0) {
		}



		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				return ((object) (this.Delegate(((object) (__fn_dyn1) == ((object) (global::haxe.lang.Runtime.undefined) )) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)))) );
			}
		}
		
		
		public string Delegate(string k1) {
			unchecked {
				return k1;
			}
		}
		
		
		public static global::lanvetor.evtedor.gameData.MissionsData_new_711__Fun_0 __hx_current;
	}

}

namespace lanvetor.evtedor.gameData {

	/// <summary>
	/// Constructor-side value converter for processedMissions. It creates a ProcessedMissionState
	/// per value.
	/// </summary>
	public class MissionsData_new_711__Fun : global::haxe.lang.Function {
		public MissionsData_new_711__Fun() : base(1, 0) {
		}



		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				return ((object) (this.Delegate(((object) (((object) (__fn_dyn1) == ((object) (global::haxe.lang.Runtime.undefined) )) ? (((object) (__fn_float1) )) : (__fn_dyn1)) ))) );
			}
		}
		
		
		public lanvetor.evtedor.gameData.ProcessedMissionState Delegate(object v1) {
			unchecked {
				return new lanvetor.evtedor.gameData.ProcessedMissionState(v1);
			}
		}
		
		
		public static global::lanvetor.evtedor.gameData.MissionsData_new_711__Fun __hx_current;
	}

}

namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// State of a single mission. Its quest states are an array with one string-keyed dictionary of
	/// MissionQuestState per element, rebuilt only as a whole.
	/// </summary>
	public class MissionState : IDispatcher {
		public MissionState(object value) {
			unchecked {
				this._currentStageIndex = ((int) (global::haxe.lang.Runtime.getField_f(value, "currentStageIndex", 1754951949, true)) );
				// currentStageReputationType is optional and stays null when absent; endTime,
				// below it, is handled the same way.
				if (global::haxe.root.Reflect.hasField(value, "currentStageReputationType")) {
					this._currentStageReputationType = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "currentStageReputationType", 857092664, true));
				}
				
				this._defId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true));
				if (global::haxe.root.Reflect.hasField(value, "endTime")) {
					this._endTime = ((double?) (global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "endTime", 790726024, true))) );
				}
				
				this._finished = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "finished", 353276786, true));
				// questStates must be a haxe Array; the cast fails for any other type.
				global::haxe.root.Array questStatesArray = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "questStates", 1097330372, true)) );
				int index = questStatesArray.length;
				// The result has the same length as the source, so an empty source array gives an
				// empty result array rather than null.
				global::lanvetor.DispatchingDictionary<string, lanvetor.evtedor.gameData.MissionQuestState,lanvetor.evtedor.gameData.MissionQuestState>[] result = new global::lanvetor.DispatchingDictionary<string, lanvetor.evtedor.gameData.MissionQuestState,lanvetor.evtedor.gameData.MissionQuestState>[index];
				// Fills from the last index down to 0. Example: length 3 fills result[2],
				// result[1], then result[0], and each slot takes the source element at the same
				// index.
				while (( index-- > 0 )) {
					// The converter instances are checked on every pass but created only on the
					// first; later passes reuse them.
					if (global::lanvetor.evtedor.gameData.MissionState_new_711__Fun_0.__hx_current == null) {
						global::lanvetor.evtedor.gameData.MissionState_new_711__Fun_0.__hx_current = new global::lanvetor.evtedor.gameData.MissionState_new_711__Fun_0();
					}
					
					if (global::lanvetor.evtedor.gameData.MissionState_new_711__Fun.__hx_current == null) {
						global::lanvetor.evtedor.gameData.MissionState_new_711__Fun.__hx_current = new global::lanvetor.evtedor.gameData.MissionState_new_711__Fun();
					}
					
					// Each array element becomes its own dictionary with identity keys and
					// MissionQuestState values.
					result[index] = new global::lanvetor.DispatchingDictionary<string, lanvetor.evtedor.gameData.MissionQuestState,lanvetor.evtedor.gameData.MissionQuestState>(new global::System.Func<string,string>(global::lanvetor.evtedor.gameData.MissionState_new_711__Fun_0.__hx_current.Delegate), new global::System.Func<object,lanvetor.evtedor.gameData.MissionQuestState>(global::lanvetor.evtedor.gameData.MissionState_new_711__Fun.__hx_current.Delegate), questStatesArray.__get(index));
				}
				
				// The field is assigned only after every element is converted, so a failure
				// part-way leaves it unset.
				this._questStates = result;
				this._seen = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "seen", 1280345467, true));
			}
		}
		
		
		/// <summary>
		/// Each event is raised by Dispatch after its field is replaced; construction raises none.
		/// </summary>
		public event Action<int> currentStageIndexChanged;
		
		public event Action<string> currentStageReputationTypeChanged;
		
		public event Action<string> defIdChanged;
		
		public event Action<double?> endTimeChanged;
		
		public event Action<bool> finishedChanged;
		
		public event Action<global::lanvetor.DispatchingDictionary<string,lanvetor.evtedor.gameData.MissionQuestState,lanvetor.evtedor.gameData.MissionQuestState>[]> questStatesChanged;
		
		public event Action<bool> seenChanged;
		
		/// <summary>
		/// Same routing as MissionsData.Dispatch, but no field here accepts a deeper path. Any name
		/// with further names beneath it throws, questStates included.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value) {
			unchecked {
				string fieldName = path.Pop();
				bool isLeaf = path.Count > 0;
				switch (fieldName) {
					case "currentStageIndex": {
						if (isLeaf) {
							throw new global::System.Exception("Invalid change dispatch: currentStageIndex");
						} else {
							this._currentStageIndex = global::haxe.lang.Runtime.toInt(value);
							if ((this.currentStageIndexChanged != null)) {
								this.currentStageIndexChanged(this._currentStageIndex);
							}
							
							return true;
						}
					}
					
					
					case "currentStageReputationType": {
						if (isLeaf) {
							throw new global::System.Exception("Invalid change dispatch: currentStageReputationType");
						} else {
							// A null value clears the reputation type to null.
							this._currentStageReputationType = (value == null ? ((string) (null) ) : global::haxe.lang.Runtime.toString(value));
							if ((this.currentStageReputationTypeChanged != null)) {
								this.currentStageReputationTypeChanged(this._currentStageReputationType);
							}
							
							return true;
						}
					}
					
					
					case "defId": {
						if (isLeaf) {
							throw new global::System.Exception("Invalid change dispatch: defId");
						} else {
							this._defId = global::haxe.lang.Runtime.toString(value);
							if ((this.defIdChanged != null)) {
								this.defIdChanged(this._defId);
							}
							
							return true;
						}
					}
					
					
					case "endTime": {
						if (isLeaf) {
							throw new global::System.Exception("Invalid change dispatch: endTime");
						} else {
							this._endTime = (value == null ? ((double?) (null) ) : ((double?) (global::haxe.lang.Runtime.toDouble(value)) ));
							if ((this.endTimeChanged != null)) {
								this.endTimeChanged(this._endTime);
							}
							
							return true;
						}
					}
					
					
					case "finished": {
						if (isLeaf) {
							throw new global::System.Exception("Invalid change dispatch: finished");
						} else {
							this._finished = global::haxe.lang.Runtime.toBool(value);
							if ((this.finishedChanged != null)) {
								this.finishedChanged(this._finished);
							}
							
							return true;
						}
					}
					
					
					// questStates can only be replaced whole. A change aimed at one element or one
					// quest throws instead of being forwarded.
					case "questStates": {
						if (isLeaf) {
							throw new global::System.Exception("Invalid change dispatch: questStates");
						} else {
							// The rebuild repeats the constructor's loop from the new array, using
							// the Dispatch-side converter classes.
							global::haxe.root.Array questStatesArray = ((global::haxe.root.Array) (value) );
							int index = questStatesArray.length;
							global::lanvetor.DispatchingDictionary<string, lanvetor.evtedor.gameData.MissionQuestState,lanvetor.evtedor.gameData.MissionQuestState>[] result = new global::lanvetor.DispatchingDictionary<string, lanvetor.evtedor.gameData.MissionQuestState,lanvetor.evtedor.gameData.MissionQuestState>[index];
							while (( index-- > 0 )) {
								if (global::lanvetor.evtedor.gameData.MissionState_Dispatch_711__Fun_0.__hx_current == null) {
									global::lanvetor.evtedor.gameData.MissionState_Dispatch_711__Fun_0.__hx_current = new global::lanvetor.evtedor.gameData.MissionState_Dispatch_711__Fun_0();
								}
								
								if (global::lanvetor.evtedor.gameData.MissionState_Dispatch_711__Fun.__hx_current == null) {
									global::lanvetor.evtedor.gameData.MissionState_Dispatch_711__Fun.__hx_current = new global::lanvetor.evtedor.gameData.MissionState_Dispatch_711__Fun();
								}
								
								result[index] = new global::lanvetor.DispatchingDictionary<string, lanvetor.evtedor.gameData.MissionQuestState,lanvetor.evtedor.gameData.MissionQuestState>(new global::System.Func<string,string>(global::lanvetor.evtedor.gameData.MissionState_Dispatch_711__Fun_0.__hx_current.Delegate), new global::System.Func<object,lanvetor.evtedor.gameData.MissionQuestState>(global::lanvetor.evtedor.gameData.MissionState_Dispatch_711__Fun.__hx_current.Delegate), questStatesArray.__get(index));
							}
							
							// The array is swapped in before the event fires, so handlers see the
							// new array. Any arrays held from before keep their old dictionaries.
							this._questStates = result;
							if ((this.questStatesChanged != null)) {
								this.questStatesChanged(this._questStates);
							}
							
							return true;
						}
					}
					
					
					case "seen": {
						if (isLeaf) {
							throw new global::System.Exception("Invalid change dispatch: seen");
						} else {
							this._seen = global::haxe.lang.Runtime.toBool(value);
							if ((this.seenChanged != null)) {
								this.seenChanged(this._seen);
							}
							
							return true;
						}
					}
					
					
					// The unknown name is restored to the stack and false is returned, so the
					// caller can route the change elsewhere.
					default: {
						path.Push(fieldName);
						return false;
					}
					
				}
				
			}
		}
		
		
		public int currentStageIndex {
			get {
				return this._get_currentStageIndex();
			}
		}
		
		
		public string currentStageReputationType {
			get {
				return this._get_currentStageReputationType();
			}
		}
		
		
		public string defId {
			get {
				return this._get_defId();
			}
		}
		
		
		public double? endTime {
			get {
				return this._get_endTime();
			}
		}
		
		
		public bool finished {
			get {
				return this._get_finished();
			}
		}
		
		
		/// <summary>
		/// Returns the array itself, not a copy, so its slots can be changed by whoever holds it.
		/// </summary>
		public global::lanvetor.DispatchingDictionary<string,lanvetor.evtedor.gameData.MissionQuestState,lanvetor.evtedor.gameData.MissionQuestState>[] questStates {
			get {
				return this._get_questStates();
			}
		}
		
		
		public bool seen {
			get {
				return this._get_seen();
			}
		}
		
		
		protected int _currentStageIndex;
		
		
		protected string _currentStageReputationType;
		
		
		protected string _defId;
		
		
		protected double? _endTime;
		
		
		protected bool _finished;
		
		
		protected global::lanvetor.DispatchingDictionary<string,lanvetor.evtedor.gameData.MissionQuestState,lanvetor.evtedor.gameData.MissionQuestState>[] _questStates;
		
		
		protected bool _seen;
		
		
		protected int _get_currentStageIndex() {
			return this._currentStageIndex;
		}
		
		
		protected string _get_currentStageReputationType() {
			return this._currentStageReputationType;
		}
		
		
		protected string _get_defId() {
			return this._defId;
		}
		
		
		protected double? _get_endTime() {
			return this._endTime;
		}
		
		
		protected bool _get_finished() {
			return this._finished;
		}
		
		
		protected global::lanvetor.DispatchingDictionary<string,lanvetor.evtedor.gameData.MissionQuestState,lanvetor.evtedor.gameData.MissionQuestState>[] _get_questStates() {
			return this._questStates;
		}
		
		
		protected bool _get_seen() {
			return this._seen;
		}
		
	}
}

namespace lanvetor.evtedor.gameData {

	/// <summary>
	/// Key converter for quest-state dictionaries rebuilt in MissionState.Dispatch. It returns the
	/// key unchanged.
	/// </summary>
	public class MissionState_Dispatch_711__Fun_0 : global::haxe.lang.Function {
		public MissionState_Dispatch_711__Fun_0() : base(1, 0) {
		}



		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				return ((object) (this.Delegate(((object) (__fn_dyn1) == ((object) (global::haxe.lang.Runtime.undefined) )) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)))) );
			}
		}
		
		
		public string Delegate(string k) {
			unchecked {
				return k;
			}
		}
		
		
		public static global::lanvetor.evtedor.gameData.MissionState_Dispatch_711__Fun_0 __hx_current;
	}

}

namespace lanvetor.evtedor.gameData {

	/// <summary>
	/// Value converter for quest-state dictionaries rebuilt in Dispatch. It creates a new
	/// MissionQuestState per value.
	/// </summary>
	public class MissionState_Dispatch_711__Fun : global::haxe.lang.Function {
		public MissionState_Dispatch_711__Fun() : base(1, 0) {
		}



		/// <summary>
		/// Uses the boxed double only when the object argument is Runtime.undefined.
		/// </summary>
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				return ((object) (this.Delegate(((object) (((object) (__fn_dyn1) == ((object) (global::haxe.lang.Runtime.undefined) )) ? (((object) (__fn_float1) )) : (__fn_dyn1)) ))) );
			}
		}
		
		
		public lanvetor.evtedor.gameData.MissionQuestState Delegate(object v) {
			unchecked {
				return new lanvetor.evtedor.gameData.MissionQuestState(v);
			}
		}
		
		
		public static global::lanvetor.evtedor.gameData.MissionState_Dispatch_711__Fun __hx_current;
	}

}

namespace lanvetor.evtedor.gameData {

	/// <summary>
	/// Key converter used by the MissionState constructor for each quest dictionary. It is an
	/// identity function.
	/// </summary>
	public class MissionState_new_711__Fun_0 : global::haxe.lang.Function {
		public MissionState_new_711__Fun_0() : base(1, 0) {
		}



		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				return ((object) (this.Delegate(((object) (__fn_dyn1) == ((object) (global::haxe.lang.Runtime.undefined) )) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)))) );
			}
		}
		
		
		public string Delegate(string k) {
			unchecked {
				return k;
			}
		}
		
		
		public static global::lanvetor.evtedor.gameData.MissionState_new_711__Fun_0 __hx_current;
	}

}

namespace lanvetor.evtedor.gameData {

	/// <summary>
	/// Value converter used by the MissionState constructor. It creates a MissionQuestState from
	/// each raw value.
	/// </summary>
	public class MissionState_new_711__Fun : global::haxe.lang.Function {
		public MissionState_new_711__Fun() : base(1, 0) {
		}



		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				return ((object) (this.Delegate(((object) (((object) (__fn_dyn1) == ((object) (global::haxe.lang.Runtime.undefined) )) ? (((object) (__fn_float1) )) : (__fn_dyn1)) ))) );
			}
		}
		
		
		public lanvetor.evtedor.gameData.MissionQuestState Delegate(object v) {
			unchecked {
				return new lanvetor.evtedor.gameData.MissionQuestState(v);
			}
		}
		
		
		public static global::lanvetor.evtedor.gameData.MissionState_new_711__Fun __hx_current;
	}

}
