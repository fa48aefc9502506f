/*
 * Holds clan-war, clan-membership and contract-reward records as objects built once from a dynamic
 * value and then kept current by path-based updates. Each constructor reads its fields through the
 * haxe runtime. Some fields are read unconditionally, others only when Reflect.hasField finds
 * them, and nested records are built through their own constructors. Updates enter through
 * Dispatch with a stack of keys whose top names the field to touch. On the last key the field is
 * replaced and its changed event fires; with more keys left, a nested record or dictionary takes
 * the rest, a scalar field throws, and an unknown key is pushed back so Dispatch returns false.
 * Small function objects, each cached in a static field, turn district keys into integers and
 * build district records.
 */
using haxe.root;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// Kick count plus an optional time value, both replaceable through Dispatch; neither field
	/// accepts a deeper path.
	/// </summary>
	public class ClanJoinCooldownData : global::lanvetor.IDispatcher
	{
		private static global::System.Collections.Generic.Dictionary<string, global::System.Int32> fieldIndex;


		/// <summary>
		/// kickCount is read unconditionally, while time is read only when the source has that
		/// field. Without it, _time stays null rather than holding a number.
		/// </summary>
		public ClanJoinCooldownData(object value)
		{
			unchecked
			{
				// getField_f yields a double that the cast truncates toward zero, so 3.0 becomes 3
				// and 2.7 would become 2.
				this._kickCount = ((int) (global::haxe.lang.Runtime.getField_f(value, "kickCount", 1529147177, true)) );
				// The hasField check separates an absent field from a present one, leaving the
				// nullable at its default when the key is missing.
				if (global::haxe.root.Reflect.hasField(value, "time")) 
				{
					this._time = ((global::System.Nullable<double>) (global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "time", 1291635725, true))) );
				}
				
			}
			
		}
		
		
		protected int _kickCount;
		
		protected global::System.Nullable<double> _time;
		
		public int kickCount
		{
			get
			{
				return this._get_kickCount();
			}
		}
		
		
		public global::System.Nullable<double> time
		{
			get
			{
				return this._get_time();
			}
		}
		
		
		/// <summary>
		/// Both events are raised only from Dispatch, never from the constructor, so a handler sees
		/// later changes but not the initial values.
		/// </summary>
		public event System.Action<global::System.Nullable<double>> timeChanged;
		
		public event System.Action<int> kickCountChanged;
		
		protected int _get_kickCount()
		{
			return this._kickCount;
		}
		
		
		protected global::System.Nullable<double> _get_time()
		{
			return this._time;
		}
		
		
		/// <summary>
		/// Applies one change addressed by a key path, returning true when this object handled the
		/// key and false when the key is unknown here. Throws when a scalar field is given a deeper
		/// path.
		/// </summary>
		public virtual  bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value)
		{
			// Pop removes the top key before it is known to match. The default branch must restore
			// it so that a caller or derived class can read the same key again.
			string key = path.Pop();
			// empty is true when the popped key was the final path element, which means value
			// replaces this field; a path holding only "kickCount" sets it, while a longer one is
			// rejected.
			bool empty = ( path.Count <= 0 );
			switch (key)
			{
				case "kickCount":
				{
					if (empty)
					{
						// The value comes in untyped, so toInt converts it here. The event fires
						// on every leaf write, even when the number equals the old one, because
						// nothing compares them.
						this._kickCount = global::haxe.lang.Runtime.toInt(value);
						if (kickCountChanged != null) { kickCountChanged(this._kickCount); }
						
					}
					else
					{
						// kickCount is a plain number with no inner fields, so any path going past
						// it is treated as malformed and aborts the update with an exception.
						throw new global::System.Exception("Invalid change dispatch: kickCount");
					}
					
					break;
				}
				
				
				case "time":
				{
					if (empty)
					{
						// A null value clears time back to no value instead of being converted, so
						// handlers can receive null.
						this._time = ((global::System.Nullable<double>) (( (( value == null )) ? (default(global::System.Nullable<double>)) : (( (global::System.Nullable<double>) (( (double)(global::haxe.lang.Runtime.toDouble(value)) )) ))) ));
						if (timeChanged != null) { timeChanged(this._time); }
						
					}
					else
					{
						throw new global::System.Exception("Invalid change dispatch: time");
					}
					
					break;
				}
				
				
				default:
				{
					// Restoring the key leaves the stack exactly as it was on entry, which lets a
					// derived Dispatch pop the same key and try its own fields.
					path.Push(key);
					return false;
				}
			}
			
			// Reached only after a matching case handled the change; a case that throws never gets
			// here.
			return true;
		}
		
	}
}


namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// Adds a reward at stake and an enemy id to the fields handled by ClanBattleData. Its Dispatch
	/// offers each change to the base class first.
	/// </summary>
	public class ClanMemberBattleData : global::lanvetor.evtedor.gameData.ClanBattleData, global::lanvetor.IDispatcher
	{
		private static global::System.Collections.Generic.Dictionary<string, global::System.Int32> fieldIndex;


		/// <summary>
		/// The base constructor reads its own fields from the same value before this body adds
		/// battleReward and enemyId.
		/// </summary>
		public ClanMemberBattleData(object value) : base(value)
		{
			unchecked
			{
				// battleReward is read unconditionally and wrapped in a BattleRewardAtStake, which
				// takes the raw nested value as its own source.
				this._battleReward = new global::lanvetor.evtedor.gameData.BattleRewardAtStake(global::haxe.lang.Runtime.getField(value, "battleReward", 2141130439, true));
				this._enemyId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "enemyId", 1394242627, true));
			}
			
		}
		
		
		protected global::lanvetor.evtedor.gameData.BattleRewardAtStake _battleReward;
		
		protected string _enemyId;
		
		public global::lanvetor.evtedor.gameData.BattleRewardAtStake battleReward
		{
			get
			{
				return this._get_battleReward();
			}
		}
		
		
		public string enemyId
		{
			get
			{
				return this._get_enemyId();
			}
		}
		
		
		public event System.Action<string> enemyIdChanged;
		
		public event System.Action<global::lanvetor.evtedor.gameData.BattleRewardAtStake> battleRewardChanged;
		
		protected global::lanvetor.evtedor.gameData.BattleRewardAtStake _get_battleReward()
		{
			return this._battleReward;
		}
		
		
		protected string _get_enemyId()
		{
			return this._enemyId;
		}
		
		
		public override  bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value)
		{
			// The base gets the first chance at every key. A true result means it applied the
			// change, so this class must not look at the path again.
			if (base.Dispatch(path, value))
			{
				return true;
			}
			
			// This pops the same key the base rejected, which works only because a base that
			// returns false has pushed the key back.
			string key = path.Pop();
			bool empty = ( path.Count <= 0 );
			switch (key)
			{
				case "battleReward":
				{
					if (empty)
					{
						// A full value replaces the reward object. Handlers subscribed to the
						// previous object stop hearing changes, so they need to be re-attached
						// from battleRewardChanged.
						this._battleReward = new global::lanvetor.evtedor.gameData.BattleRewardAtStake(value);
						if (battleRewardChanged != null) { battleRewardChanged(this._battleReward); }
						
					}
					else
					{
						// Remaining keys go into the existing reward object, whose own Dispatch
						// result is ignored here; this method still returns true.
						this.battleReward.Dispatch(path, value);
					}
					
					break;
				}
				
				
				case "enemyId":
				{
					if (empty)
					{
						this._enemyId = global::haxe.lang.Runtime.toString(value);
						if (enemyIdChanged != null) { enemyIdChanged(this._enemyId); }
						
					}
					else
					{
						// enemyId is a string with no inner fields, so a deeper path is rejected.
						throw new global::System.Exception("Invalid change dispatch: enemyId");
					}
					
					break;
				}
				
				
				default:
				{
					path.Push(key);
					return false;
				}
			}
			
			return true;
		}
		
	}
}


namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// A period with an end time, a level index and a dictionary of districts keyed by integers.
	/// Dispatch either replaces the dictionary or forwards deeper paths into it.
	/// </summary>
	public class ClanWarFirstPeriod : global::lanvetor.IDispatcher
	{
		private static global::System.Collections.Generic.Dictionary<string, global::System.Int32> fieldIndex;


		public ClanWarFirstPeriod(object value)
		{
			unchecked
			{
				// One key-parser instance is kept in a static field and created on first use, so
				// later constructions reuse it instead of allocating a new one.
				global::lanvetor.evtedor.gameData.ClanWarFirstPeriod_new_711__Fun_0 keyParser = global::lanvetor.evtedor.gameData.ClanWarFirstPeriod_new_711__Fun_0.__hx_current;
				if (keyParser == null)
				{
					keyParser = new global::lanvetor.evtedor.gameData.ClanWarFirstPeriod_new_711__Fun_0();
					global::lanvetor.evtedor.gameData.ClanWarFirstPeriod_new_711__Fun_0.__hx_current = keyParser;
				}
				
				// The district factory is cached the same way as the key parser, lazily on first
				// use.
				global::lanvetor.evtedor.gameData.ClanWarFirstPeriod_new_711__Fun districtFactory = global::lanvetor.evtedor.gameData.ClanWarFirstPeriod_new_711__Fun.__hx_current;
				if (districtFactory == null)
				{
					districtFactory = new global::lanvetor.evtedor.gameData.ClanWarFirstPeriod_new_711__Fun();
					global::lanvetor.evtedor.gameData.ClanWarFirstPeriod_new_711__Fun.__hx_current = districtFactory;
				}
				
				// Keys arrive as strings and the parser turns them into ints, while the factory
				// builds a ClanWarFirstPeriodDistrict from each raw entry value.
				this._districts = new global::lanvetor.DispatchingDictionary<global::System.Int32, global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrict, global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrict>(new global::System.Func<string, global::System.Int32>(keyParser.Delegate), new global::System.Func<object, global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrict>(districtFactory.Delegate), global::haxe.lang.Runtime.getField(value, "districts", 1424561189, true));
				// endTime stays a double exactly as getField_f returns it, with no truncation,
				// unlike levelIndex below.
				this._endTime = global::haxe.lang.Runtime.getField_f(value, "endTime", 790726024, true);
				// The cast truncates toward zero; a source value of 4.0 gives index 4.
				this._levelIndex = ((int) (global::haxe.lang.Runtime.getField_f(value, "levelIndex", 497972974, true)) );
			}
			
		}
		
		
		protected global::lanvetor.DispatchingDictionary<int, global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrict, global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrict> _districts;
		
		protected double _endTime;
		
		protected int _levelIndex;
		
		public global::lanvetor.DispatchingDictionary<int, global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrict, global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrict> districts
		{
			get
			{
				return this._get_districts();
			}
		}
		
		
		public double endTime
		{
			get
			{
				return this._get_endTime();
			}
		}
		
		
		public int levelIndex
		{
			get
			{
				return this._get_levelIndex();
			}
		}
		
		
		public event System.Action<int> levelIndexChanged;
		
		public event System.Action<double> endTimeChanged;
		
		public event System.Action<global::lanvetor.DispatchingDictionary<int, global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrict, global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrict>> districtsChanged;
		
		protected global::lanvetor.DispatchingDictionary<int, global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrict, global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrict> _get_districts()
		{
			return this._districts;
		}
		
		
		protected double _get_endTime()
		{
			return this._endTime;
		}
		
		
		protected int _get_levelIndex()
		{
			return this._levelIndex;
		}
		
		
		/// <summary>
		/// Routes a change to districts, endTime or levelIndex. Only districts accepts deeper
		/// paths, which it hands to the dictionary's own Dispatch.
		/// </summary>
		public virtual  bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value)
		{
			string key = path.Pop();
			bool empty = ( path.Count <= 0 );
			switch (key)
			{
				case "districts":
				{
					if (empty)
					{
						// This branch uses its own cached helper pair, separate from the
						// constructor's, but the pair does the same key parsing and district
						// building.
						global::lanvetor.evtedor.gameData.ClanWarFirstPeriod_Dispatch_711__Fun_0 keyParser = global::lanvetor.evtedor.gameData.ClanWarFirstPeriod_Dispatch_711__Fun_0.__hx_current;
						if (keyParser == null)
						{
							keyParser = new global::lanvetor.evtedor.gameData.ClanWarFirstPeriod_Dispatch_711__Fun_0();
							global::lanvetor.evtedor.gameData.ClanWarFirstPeriod_Dispatch_711__Fun_0.__hx_current = keyParser;
						}
						
						global::lanvetor.evtedor.gameData.ClanWarFirstPeriod_Dispatch_711__Fun districtFactory = global::lanvetor.evtedor.gameData.ClanWarFirstPeriod_Dispatch_711__Fun.__hx_current;
						if (districtFactory == null)
						{
							districtFactory = new global::lanvetor.evtedor.gameData.ClanWarFirstPeriod_Dispatch_711__Fun();
							global::lanvetor.evtedor.gameData.ClanWarFirstPeriod_Dispatch_711__Fun.__hx_current = districtFactory;
						}
						
						// The whole dictionary is rebuilt from value. Any handlers held on the old
						// dictionary or its districts no longer see updates after this.
						this._districts = new global::lanvetor.DispatchingDictionary<int, global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrict, global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrict>(new global::System.Func<string, global::System.Int32>(keyParser.Delegate), new global::System.Func<object, global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrict>(districtFactory.Delegate), value);
						if (districtsChanged != null) { districtsChanged(this._districts); }
						
					}
					else
					{
						// A deeper path, for example a district key followed by "state", is left
						// on the stack for the dictionary to route to one district.
						this.districts.Dispatch(path, value);
					}
					
					break;
				}
				
				
				case "endTime":
				{
					if (empty)
					{
						this._endTime = global::haxe.lang.Runtime.toDouble(value);
						if (endTimeChanged != null) { endTimeChanged(this._endTime); }
						
					}
					else
					{
						throw new global::System.Exception("Invalid change dispatch: endTime");
					}
					
					break;
				}
				
				
				case "levelIndex":
				{
					if (empty)
					{
						this._levelIndex = global::haxe.lang.Runtime.toInt(value);
						if (levelIndexChanged != null) { levelIndexChanged(this._levelIndex); }
						
					}
					else
					{
						throw new global::System.Exception("Invalid change dispatch: levelIndex");
					}
					
					break;
				}
				
				
				default:
				{
					path.Push(key);
					return false;
				}
			}
			
			return true;
		}
		
	}
}


namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// Function object that turns a string key into an int; the single shared instance lives in
	/// __hx_current.
	/// </summary>
	public class ClanWarFirstPeriod_Dispatch_711__Fun_0 : global::haxe.lang.Function
	{
		public ClanWarFirstPeriod_Dispatch_711__Fun_0() : base(1, 1)
		{
		}
		
		
		public static global::lanvetor.evtedor.gameData.ClanWarFirstPeriod_Dispatch_711__Fun_0 __hx_current;
		
		/// <summary>
		/// The runtime passes one argument either as a double or as an object. If the object slot
		/// is undefined the double carries the value, and it is turned into a string before
		/// parsing.
		/// </summary>
		public override  double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			string k = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (global::haxe.lang.Runtime.toString(__fn_float1)) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return ((double) (this.Delegate(k)) );
		}
		
		
		/// <summary>
		/// Std.parseInt reads the key as an integer, so "12" becomes 12; toInt then converts the
		/// result to a plain int.
		/// </summary>
		public int Delegate(string k)
		{
			return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k));
		}
		
	}
}


namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// Function object that wraps one raw dictionary entry in a ClanWarFirstPeriodDistrict; the
	/// shared instance lives in __hx_current.
	/// </summary>
	public class ClanWarFirstPeriod_Dispatch_711__Fun : global::haxe.lang.Function
	{
		public ClanWarFirstPeriod_Dispatch_711__Fun() : base(1, 0)
		{
		}
		
		
		public static global::lanvetor.evtedor.gameData.ClanWarFirstPeriod_Dispatch_711__Fun __hx_current;
		
		/// <summary>
		/// When the object argument is undefined the double is boxed, so the district constructor
		/// always receives an object.
		/// </summary>
		public override  object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			object v = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((object) (__fn_float1) )) : (__fn_dyn1) );
			return this.Delegate(v);
		}
		
		
		/// <summary>
		/// Each call builds a new district, so nothing is shared between entries.
		/// </summary>
		public lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrict Delegate(object v)
		{
			return new global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrict(v);
		}
		
	}
}


namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// Same key parsing as the Dispatch variant, cached separately in its own static field for use
	/// by the constructor.
	/// </summary>
	public class ClanWarFirstPeriod_new_711__Fun_0 : global::haxe.lang.Function
	{
		public ClanWarFirstPeriod_new_711__Fun_0() : base(1, 1)
		{
		}
		
		
		public static global::lanvetor.evtedor.gameData.ClanWarFirstPeriod_new_711__Fun_0 __hx_current;
		
		public override  double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			string k = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (global::haxe.lang.Runtime.toString(__fn_float1)) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return ((double) (this.Delegate(k)) );
		}
		
		
		public int Delegate(string k)
		{
			return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k));
		}
		
	}
}


namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// Same district building as the Dispatch variant, cached in its own static field.
	/// </summary>
	public class ClanWarFirstPeriod_new_711__Fun : global::haxe.lang.Function
	{
		public ClanWarFirstPeriod_new_711__Fun() : base(1, 0)
		{
		}
		
		
		public static global::lanvetor.evtedor.gameData.ClanWarFirstPeriod_new_711__Fun __hx_current;
		
		public override  object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			object v = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((object) (__fn_float1) )) : (__fn_dyn1) );
			return this.Delegate(v);
		}
		
		
		public lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrict Delegate(object v)
		{
			return new global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrict(v);
		}
		
	}
}


namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// One district holds a difficulty string and a state record. Dispatch replaces either one, or
	/// forwards deeper paths into the state.
	/// </summary>
	public class ClanWarFirstPeriodDistrict : global::lanvetor.IDispatcher
	{
		private static global::System.Collections.Generic.Dictionary<string, global::System.Int32> fieldIndex;


		public ClanWarFirstPeriodDistrict(object value)
		{
			unchecked
			{
				// Both fields are read unconditionally; state is built from the raw nested value.
				this._difficulty = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "difficulty", 1200508475, true));
				this._state = new global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrictState(global::haxe.lang.Runtime.getField(value, "state", 67859985, true));
			}
			
		}
		
		
		protected string _difficulty;
		
		protected global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrictState _state;
		
		public global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrictState state
		{
			get
			{
				return this._get_state();
			}
		}
		
		
		public string difficulty
		{
			get
			{
				return this._get_difficulty();
			}
		}
		
		
		public event System.Action<global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrictState> stateChanged;
		
		public event System.Action<string> difficultyChanged;
		
		protected string _get_difficulty()
		{
			return this._difficulty;
		}
		
		
		protected global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrictState _get_state()
		{
			return this._state;
		}
		
		
		/// <summary>
		/// difficulty takes only whole values, while state accepts either a whole value or a longer
		/// path into its own fields.
		/// </summary>
		public virtual  bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value)
		{
			string key = path.Pop();
			bool empty = ( path.Count <= 0 );
			switch (key)
			{
				case "difficulty":
				{
					if (empty)
					{
						this._difficulty = global::haxe.lang.Runtime.toString(value);
						if (difficultyChanged != null) { difficultyChanged(this._difficulty); }
						
					}
					else
					{
						throw new global::System.Exception("Invalid change dispatch: difficulty");
					}
					
					break;
				}
				
				
				case "state":
				{
					if (empty)
					{
						// A whole value rebuilds the state object. Handlers attached to the old
						// state object lose updates after this change.
						this._state = new global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrictState(value);
						if (stateChanged != null) { stateChanged(this._state); }
						
					}
					else
					{
						// Keys after "state", such as "done" or "pending", are handled by the
						// current state object.
						this.state.Dispatch(path, value);
					}
					
					break;
				}
				
				
				default:
				{
					path.Push(key);
					return false;
				}
			}
			
			return true;
		}
		
	}
}


namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// Optional done flag and optional pending record for one district. Either may be missing, and
	/// Dispatch can set either to null.
	/// </summary>
	public class ClanWarFirstPeriodDistrictState : global::lanvetor.IDispatcher
	{
		private static global::System.Collections.Generic.Dictionary<string, global::System.Int32> fieldIndex;


		public ClanWarFirstPeriodDistrictState(object value)
		{
			unchecked
			{
				// done is set only when present, so a missing field leaves it null rather than
				// false.
				if (global::haxe.root.Reflect.hasField(value, "done"))
				{
					this._done = ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "done", 1114501250, true))) );
				}
				
				// A missing pending field leaves _pending null, and later deeper paths into
				// pending depend on it having been set.
				if (global::haxe.root.Reflect.hasField(value, "pending"))
				{
					this._pending = new global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrictState_pending(global::haxe.lang.Runtime.getField(value, "pending", 736925783, true));
				}
				
			}
			
		}
		
		
		protected global::System.Nullable<bool> _done;
		
		protected global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrictState_pending _pending;
		
		public global::System.Nullable<bool> done
		{
			get
			{
				return this._get_done();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrictState_pending pending
		{
			get
			{
				return this._get_pending();
			}
		}
		
		
		public event System.Action<global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrictState_pending> pendingChanged;
		
		public event System.Action<global::System.Nullable<bool>> doneChanged;
		
		protected global::System.Nullable<bool> _get_done()
		{
			return this._done;
		}
		
		
		protected global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrictState_pending _get_pending()
		{
			return this._pending;
		}
		
		
		public virtual  bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value)
		{
			string key = path.Pop();
			bool empty = ( path.Count <= 0 );
			switch (key)
			{
				case "done":
				{
					if (empty)
					{
						// Null clears the flag to no value; anything else goes through toBool.
						this._done = ((global::System.Nullable<bool>) (( (( value == null )) ? (default(global::System.Nullable<bool>)) : (( (global::System.Nullable<bool>) (( (bool)(global::haxe.lang.Runtime.toBool(value)) )) ))) ));
						if (doneChanged != null) { doneChanged(this._done); }
						
					}
					else
					{
						throw new global::System.Exception("Invalid change dispatch: done");
					}
					
					break;
				}
				
				
				case "pending":
				{
					if (empty)
					{
						// A null value clears pending instead of building a record from null, so
						// pendingChanged can pass null to handlers.
						this._pending = ( (( value == null )) ? (( (global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrictState_pending) (default(global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrictState_pending)) )) : (new global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrictState_pending(value)) );
						if (pendingChanged != null) { pendingChanged(this._pending); }
						
					}
					else
					{
						// A deeper path such as "winCount" goes into the current pending record,
						// which must be non-null at that point.
						this.pending.Dispatch(path, value);
					}
					
					break;
				}
				
				
				default:
				{
					path.Push(key);
					return false;
				}
			}
			
			return true;
		}
		
	}
}


namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// Pending battle details: a reward at stake, the current map and a win count. The two nested
	/// records accept deeper paths.
	/// </summary>
	public class ClanWarFirstPeriodDistrictState_pending : global::lanvetor.IDispatcher
	{
		private static global::System.Collections.Generic.Dictionary<string, global::System.Int32> fieldIndex;


		public ClanWarFirstPeriodDistrictState_pending(object value)
		{
			unchecked
			{
				// All three fields are read unconditionally; battleReward and currentMap are built
				// from their nested raw values.
				this._battleReward = new global::lanvetor.evtedor.gameData.BattleRewardAtStake(global::haxe.lang.Runtime.getField(value, "battleReward", 2141130439, true));
				this._currentMap = new global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrictState_pending_currentMap(global::haxe.lang.Runtime.getField(value, "currentMap", 1194184675, true));
				// The double from getField_f is truncated to an int, so 2.0 wins gives 2.
				this._winCount = ((int) (global::haxe.lang.Runtime.getField_f(value, "winCount", 2106795795, true)) );
			}
			
		}
		
		
		protected global::lanvetor.evtedor.gameData.BattleRewardAtStake _battleReward;
		
		protected global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrictState_pending_currentMap _currentMap;
		
		protected int _winCount;
		
		public global::lanvetor.evtedor.gameData.BattleRewardAtStake battleReward
		{
			get
			{
				return this._get_battleReward();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrictState_pending_currentMap currentMap
		{
			get
			{
				return this._get_currentMap();
			}
		}
		
		
		public int winCount
		{
			get
			{
				return this._get_winCount();
			}
		}
		
		
		public event System.Action<int> winCountChanged;
		
		public event System.Action<global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrictState_pending_currentMap> currentMapChanged;
		
		public event System.Action<global::lanvetor.evtedor.gameData.BattleRewardAtStake> battleRewardChanged;
		
		protected global::lanvetor.evtedor.gameData.BattleRewardAtStake _get_battleReward()
		{
			return this._battleReward;
		}
		
		
		protected global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrictState_pending_currentMap _get_currentMap()
		{
			return this._currentMap;
		}
		
		
		protected int _get_winCount()
		{
			return this._winCount;
		}
		
		
		public virtual  bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value)
		{
			string key = path.Pop();
			bool empty = ( path.Count <= 0 );
			switch (key)
			{
				case "battleReward":
				{
					if (empty)
					{
						this._battleReward = new global::lanvetor.evtedor.gameData.BattleRewardAtStake(value);
						if (battleRewardChanged != null) { battleRewardChanged(this._battleReward); }
						
					}
					else
					{
						// A deeper path goes into the existing reward object; its own return value
						// is ignored.
						this.battleReward.Dispatch(path, value);
					}
					
					break;
				}
				
				
				case "currentMap":
				{
					if (empty)
					{
						// Rebuilding currentMap replaces the object, so subscribers to the old
						// map's events must re-attach after currentMapChanged.
						this._currentMap = new global::lanvetor.evtedor.gameData.ClanWarFirstPeriodDistrictState_pending_currentMap(value);
						if (currentMapChanged != null) { currentMapChanged(this._currentMap); }
						
					}
					else
					{
						// A path like "currentMap" then "mapId" lands here and is applied by the
						// map record.
						this.currentMap.Dispatch(path, value);
					}
					
					break;
				}
				
				
				case "winCount":
				{
					if (empty)
					{
						// winCount is a plain int, so only a whole value is accepted.
						this._winCount = global::haxe.lang.Runtime.toInt(value);
						if (winCountChanged != null) { winCountChanged(this._winCount); }
						
					}
					else
					{
						throw new global::System.Exception("Invalid change dispatch: winCount");
					}
					
					break;
				}
				
				
				default:
				{
					path.Push(key);
					return false;
				}
			}
			
			return true;
		}
		
	}
}


namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// Location and map id strings for the current map. Each can be replaced on its own, and
	/// neither accepts a deeper path.
	/// </summary>
	public class ClanWarFirstPeriodDistrictState_pending_currentMap : global::lanvetor.IDispatcher
	{
		private static global::System.Collections.Generic.Dictionary<string, global::System.Int32> fieldIndex;


		public ClanWarFirstPeriodDistrictState_pending_currentMap(object value)
		{
			unchecked
			{
				// Both strings are read unconditionally through toString.
				this._location = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "location", 1699114549, true));
				this._mapId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "mapId", 52439447, true));
			}
			
		}
		
		
		protected string _location;
		
		protected string _mapId;
		
		public string mapId
		{
			get
			{
				return this._get_mapId();
			}
		}
		
		
		public string location
		{
			get
			{
				return this._get_location();
			}
		}
		
		
		public event System.Action<string> mapIdChanged;
		
		public event System.Action<string> locationChanged;
		
		protected string _get_location()
		{
			return this._location;
		}
		
		
		protected string _get_mapId()
		{
			return this._mapId;
		}
		
		
		/// <summary>
		/// Routes "location" or "mapId" to a whole-value replace; any other key is pushed back and
		/// reported as unhandled.
		/// </summary>
		public virtual  bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value)
		{
			string key = path.Pop();
			bool empty = ( path.Count <= 0 );
			switch (key)
			{
				case "location":
				{
					if (empty)
					{
						this._location = global::haxe.lang.Runtime.toString(value);
						if (locationChanged != null) { locationChanged(this._location); }
						
					}
					else
					{
						throw new global::System.Exception("Invalid change dispatch: location");
					}
					
					break;
				}
				
				
				case "mapId":
				{
					if (empty)
					{
						this._mapId = global::haxe.lang.Runtime.toString(value);
						if (mapIdChanged != null) { mapIdChanged(this._mapId); }
						
					}
					else
					{
						throw new global::System.Exception("Invalid change dispatch: mapId");
					}
					
					break;
				}
				
				
				default:
				{
					path.Push(key);
					return false;
				}
			}
			
			return true;
		}
		
	}
}


namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// Squad record extended with two optional flags, deployed and unused. Its Dispatch defers to
	/// Squad first.
	/// </summary>
	public class ClanWarSquad : global::lanvetor.evtedor.gameData.Squad, global::lanvetor.IDispatcher
	{
		private static global::System.Collections.Generic.Dictionary<string, global::System.Int32> fieldIndex;


		/// <summary>
		/// Squad's constructor runs first on the same value; this body then adds only the flags the
		/// source actually carries.
		/// </summary>
		public ClanWarSquad(object value) : base(value)
		{
			unchecked
			{
				// The hasField checks let a flag stay null when absent, which differs from an
				// explicit false.
				if (global::haxe.root.Reflect.hasField(value, "deployed"))
				{
					this._deployed = ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "deployed", 10901062, true))) );
				}
				
				if (global::haxe.root.Reflect.hasField(value, "unused"))
				{
					this._unused = ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "unused", 1803720982, true))) );
				}
				
			}
			
		}
		
		
		protected global::System.Nullable<bool> _deployed;
		
		protected global::System.Nullable<bool> _unused;
		
		public global::System.Nullable<bool> unused
		{
			get
			{
				return this._get_unused();
			}
		}
		
		
		public global::System.Nullable<bool> deployed
		{
			get
			{
				return this._get_deployed();
			}
		}
		
		
		public event System.Action<global::System.Nullable<bool>> deployedChanged;
		
		public event System.Action<global::System.Nullable<bool>> unusedChanged;
		
		protected global::System.Nullable<bool> _get_deployed()
		{
			return this._deployed;
		}
		
		
		protected global::System.Nullable<bool> _get_unused()
		{
			return this._unused;
		}
		
		
		public override  bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value)
		{
			// Base keys are handled by Squad. Only keys it rejects, and pushes back, reach the
			// switch below.
			if (base.Dispatch(path, value))
			{
				return true;
			}
			
			string key = path.Pop();
			bool empty = ( path.Count <= 0 );
			switch (key)
			{
				case "deployed":
				{
					if (empty)
					{
						// A null value clears deployed; other values go through toBool.
						this._deployed = ((global::System.Nullable<bool>) (( (( value == null )) ? (default(global::System.Nullable<bool>)) : (( (global::System.Nullable<bool>) (( (bool)(global::haxe.lang.Runtime.toBool(value)) )) ))) ));
						if (deployedChanged != null) { deployedChanged(this._deployed); }
						
					}
					else
					{
						throw new global::System.Exception("Invalid change dispatch: deployed");
					}
					
					break;
				}
				
				
				case "unused":
				{
					if (empty)
					{
						this._unused = ((global::System.Nullable<bool>) (( (( value == null )) ? (default(global::System.Nullable<bool>)) : (( (global::System.Nullable<bool>) (( (bool)(global::haxe.lang.Runtime.toBool(value)) )) ))) ));
						if (unusedChanged != null) { unusedChanged(this._unused); }
						
					}
					else
					{
						throw new global::System.Exception("Invalid change dispatch: unused");
					}
					
					break;
				}
				
				
				default:
				{
					path.Push(key);
					return false;
				}
			}
			
			return true;
		}
		
	}
}


namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// Result of collecting a contract reward: a required base resource plus optional consumables,
	/// hero parts and an optional resource. Each can be replaced through Dispatch.
	/// </summary>
	public class CollectContractRewardResult : global::lanvetor.IDispatcher
	{
		private static global::System.Collections.Generic.Dictionary<string, global::System.Int32> fieldIndex;


		public CollectContractRewardResult(object value)
		{
			unchecked
			{
				// baseResource is read unconditionally, while the next three fields are read only
				// when the source has them.
				this._baseResource = new global::lanvetor.evtedor.gameData.CollectContractRewardResult_baseResource(global::haxe.lang.Runtime.getField(value, "baseResource", 110295551, true));
				if (global::haxe.root.Reflect.hasField(value, "consumables"))
				{
					global::haxe.root.Array source = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "consumables", 1021241968, true)) );
					// The output array is sized to the source length and filled from the last
					// index down to 0. A length of 3 fills 2, 1, 0, and a length of 0 gives an
					// empty array, not null.
					int index = source.length;
					global::lanvetor.evtedor.gameData.OpenChestResult[] items = new global::lanvetor.evtedor.gameData.OpenChestResult[index];
					while (( index > 0 ))
					{
						index = ( index - 1 );
						// Each source element becomes its own OpenChestResult, so the array holds
						// new objects rather than the raw entries.
						items[index] = new global::lanvetor.evtedor.gameData.OpenChestResult(source.__get(index));
					}
					
					// If consumables is absent from the source, this assignment never runs and
					// _consumables stays null.
					this._consumables = items;
				}
				
				if (global::haxe.root.Reflect.hasField(value, "heroPart"))
				{
					this._heroPart = new global::lanvetor.evtedor.gameData.AddHeroPartsClientResult(global::haxe.lang.Runtime.getField(value, "heroPart", 1472908557, true));
				}
				
				if (global::haxe.root.Reflect.hasField(value, "optionalResource"))
				{
					this._optionalResource = new global::lanvetor.evtedor.gameData.CollectContractRewardResult_optionalResource(global::haxe.lang.Runtime.getField(value, "optionalResource", 107571342, true));
				}
				
			}
			
		}
		
		
		protected global::lanvetor.evtedor.gameData.CollectContractRewardResult_baseResource _baseResource;
		
		protected global::lanvetor.evtedor.gameData.OpenChestResult[] _consumables;
		
		protected global::lanvetor.evtedor.gameData.AddHeroPartsClientResult _heroPart;
		
		protected global::lanvetor.evtedor.gameData.CollectContractRewardResult_optionalResource _optionalResource;
		
		public global::lanvetor.evtedor.gameData.CollectContractRewardResult_optionalResource optionalResource
		{
			get
			{
				return this._get_optionalResource();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.AddHeroPartsClientResult heroPart
		{
			get
			{
				return this._get_heroPart();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.OpenChestResult[] consumables
		{
			get
			{
				return this._get_consumables();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.CollectContractRewardResult_baseResource baseResource
		{
			get
			{
				return this._get_baseResource();
			}
		}
		
		
		public event System.Action<global::lanvetor.evtedor.gameData.CollectContractRewardResult_optionalResource> optionalResourceChanged;
		
		public event System.Action<global::lanvetor.evtedor.gameData.AddHeroPartsClientResult> heroPartChanged;
		
		public event System.Action<global::lanvetor.evtedor.gameData.OpenChestResult[]> consumablesChanged;
		
		public event System.Action<global::lanvetor.evtedor.gameData.CollectContractRewardResult_baseResource> baseResourceChanged;
		
		protected global::lanvetor.evtedor.gameData.CollectContractRewardResult_baseResource _get_baseResource()
		{
			return this._baseResource;
		}
		
		
		protected global::lanvetor.evtedor.gameData.OpenChestResult[] _get_consumables()
		{
			return this._consumables;
		}
		
		
		protected global::lanvetor.evtedor.gameData.AddHeroPartsClientResult _get_heroPart()
		{
			return this._heroPart;
		}
		
		
		protected global::lanvetor.evtedor.gameData.CollectContractRewardResult_optionalResource _get_optionalResource()
		{
			return this._optionalResource;
		}
		
		
		/// <summary>
		/// Routes a change to one of the four reward parts. consumables accepts only whole arrays,
		/// while the three record fields also accept deeper paths.
		/// </summary>
		public virtual  bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value)
		{
			string key = path.Pop();
			bool empty = ( path.Count <= 0 );
			switch (key)
			{
				case "baseResource":
				{
					if (empty)
					{
						this._baseResource = new global::lanvetor.evtedor.gameData.CollectContractRewardResult_baseResource(value);
						if (baseResourceChanged != null) { baseResourceChanged(this._baseResource); }
						
					}
					else
					{
						this.baseResource.Dispatch(path, value);
					}
					
					break;
				}
				
				
				case "consumables":
				{
					if (empty)
					{
						// A null value clears consumables, while an array is rebuilt element by
						// element the same way the constructor does it.
						global::lanvetor.evtedor.gameData.OpenChestResult[] result = default(global::lanvetor.evtedor.gameData.OpenChestResult[]);
						if (( value == null ))
						{
							result = null;
						}
						else
						{
							// The cast requires a haxe Array; any other value type throws an
							// invalid cast before the field changes.
							global::haxe.root.Array source = ((global::haxe.root.Array) (value) );
							int index = source.length;
							global::lanvetor.evtedor.gameData.OpenChestResult[] items = new global::lanvetor.evtedor.gameData.OpenChestResult[index];
							while (( index > 0 ))
							{
								index = ( index - 1 );
								items[index] = new global::lanvetor.evtedor.gameData.OpenChestResult(source.__get(index));
							}
							
							result = items;
						}
						
						this._consumables = result;
						if (consumablesChanged != null) { consumablesChanged(this._consumables); }
						
					}
					else
					{
						// The array has no per-element path handling, so a path like "consumables"
						// followed by an index is rejected.
						throw new global::System.Exception("Invalid change dispatch: consumables");
					}
					
					break;
				}
				
				
				case "heroPart":
				{
					if (empty)
					{
						// A null value clears heroPart to null rather than building a result from
						// null.
						this._heroPart = ( (( value == null )) ? (( (global::lanvetor.evtedor.gameData.AddHeroPartsClientResult) (default(global::lanvetor.evtedor.gameData.AddHeroPartsClientResult)) )) : (new global::lanvetor.evtedor.gameData.AddHeroPartsClientResult(value)) );
						if (heroPartChanged != null) { heroPartChanged(this._heroPart); }
						
					}
					else
					{
						// Forwarding needs heroPart to be non-null, which holds only after the
						// source or an earlier update supplied it.
						this.heroPart.Dispatch(path, value);
					}
					
					break;
				}
				
				
				case "optionalResource":
				{
					if (empty)
					{
						this._optionalResource = ( (( value == null )) ? (( (global::lanvetor.evtedor.gameData.CollectContractRewardResult_optionalResource) (default(global::lanvetor.evtedor.gameData.CollectContractRewardResult_optionalResource)) )) : (new global::lanvetor.evtedor.gameData.CollectContractRewardResult_optionalResource(value)) );
						if (optionalResourceChanged != null) { optionalResourceChanged(this._optionalResource); }
						
					}
					else
					{
						// Like heroPart, forwarding needs optionalResource to have been set
						// earlier.
						this.optionalResource.Dispatch(path, value);
					}
					
					break;
				}
				
				
				default:
				{
					path.Push(key);
					return false;
				}
			}
			
			return true;
		}
		
	}
}


namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// Resource type and amount for the base part of a contract reward; both fields take whole
	/// values only.
	/// </summary>
	public class CollectContractRewardResult_baseResource : global::lanvetor.IDispatcher
	{
		private static global::System.Collections.Generic.Dictionary<string, global::System.Int32> fieldIndex;


		public CollectContractRewardResult_baseResource(object value)
		{
			unchecked
			{
				// The amount double is truncated to an int by the cast, so 150.0 gives 150.
				this._amount = ((int) (global::haxe.lang.Runtime.getField_f(value, "amount", 1426264536, true)) );
				this._type = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true));
			}
			
		}
		
		
		protected int _amount;
		
		protected string _type;
		
		public string type
		{
			get
			{
				return this._get_type();
			}
		}
		
		
		public int amount
		{
			get
			{
				return this._get_amount();
			}
		}
		
		
		public event System.Action<int> amountChanged;
		
		public event System.Action<string> typeChanged;
		
		protected int _get_amount()
		{
			return this._amount;
		}
		
		
		protected string _get_type()
		{
			return this._type;
		}
		
		
		/// <summary>
		/// Accepts "amount" or "type" as the last key. A longer path throws and other keys return
		/// false.
		/// </summary>
		public virtual  bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value)
		{
			string key = path.Pop();
			bool empty = ( path.Count <= 0 );
			switch (key)
			{
				case "amount":
				{
					if (empty)
					{
						this._amount = global::haxe.lang.Runtime.toInt(value);
						if (amountChanged != null) { amountChanged(this._amount); }
						
					}
					else
					{
						throw new global::System.Exception("Invalid change dispatch: amount");
					}
					
					break;
				}
				
				
				case "type":
				{
					if (empty)
					{
						this._type = global::haxe.lang.Runtime.toString(value);
						if (typeChanged != null) { typeChanged(this._type); }
						
					}
					else
					{
						throw new global::System.Exception("Invalid change dispatch: type");
					}
					
					break;
				}
				
				
				default:
				{
					path.Push(key);
					return false;
				}
			}
			
			return true;
		}
		
	}
}


namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// Holds the same type and amount pair as the base resource, used for the optional part of the
	/// reward.
	/// </summary>
	public class CollectContractRewardResult_optionalResource : global::lanvetor.IDispatcher
	{
		private static global::System.Collections.Generic.Dictionary<string, global::System.Int32> fieldIndex;


		public CollectContractRewardResult_optionalResource(object value)
		{
			unchecked
			{
				// Both fields are read unconditionally here; whether the whole record exists is
				// decided by the parent's hasField check.
				this._amount = ((int) (global::haxe.lang.Runtime.getField_f(value, "amount", 1426264536, true)) );
				this._type = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true));
			}
			
		}
		
		
		protected int _amount;
		
		protected string _type;
		
		public string type
		{
			get
			{
				return this._get_type();
			}
		}
		
		
		public int amount
		{
			get
			{
				return this._get_amount();
			}
		}
		
		
		public event System.Action<int> amountChanged;
		
		public event System.Action<string> typeChanged;
		
		protected int _get_amount()
		{
			return this._amount;
		}
		
		
		protected string _get_type()
		{
			return this._type;
		}
		
		
		/// <summary>
		/// Handles "amount" and "type" the same way as the base resource record.
		/// </summary>
		public virtual  bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value)
		{
			string key = path.Pop();
			bool empty = ( path.Count <= 0 );
			switch (key)
			{
				case "amount":
				{
					if (empty)
					{
						this._amount = global::haxe.lang.Runtime.toInt(value);
						if (amountChanged != null) { amountChanged(this._amount); }
						
					}
					else
					{
						throw new global::System.Exception("Invalid change dispatch: amount");
					}
					
					break;
				}
				
				
				case "type":
				{
					if (empty)
					{
						this._type = global::haxe.lang.Runtime.toString(value);
						if (typeChanged != null) { typeChanged(this._type); }
						
					}
					else
					{
						throw new global::System.Exception("Invalid change dispatch: type");
					}
					
					break;
				}
				
				
				default:
				{
					path.Push(key);
					return false;
				}
			}
			
			return true;
		}
		
	}
}
