/*
 * Adapts plain .NET callbacks so they can be passed to code that calls back through the
 * haxe.lang.Function type. Each class stores one callback. Its one-argument entry point,
 * __hx_invoke1_o, chooses the real argument: it takes the object slot, or the boxed double when
 * that slot holds Runtime.undefined. It hands that argument to Delegate and returns null. Delegate
 * runs the stored callback only when it is not null. Most callbacks take no parameters, so the
 * argument is dropped. Four classes instead turn it into an EndBattleResult, a string, a
 * BoostResult or an int before the call. Instances share no state.
 */
using System;
using haxe.lang;
using lanvetor;
using lanvetor.evtedor.modules.battleModule;
using lanvetor.evtedor.modules.heroes.heroBoostModule;
namespace lanvetor { 
	/// <summary>
	/// Holds a parameterless Action and runs it when the Function is called with one argument. The
	/// argument is worked out and then thrown away, so its value never reaches the callback.
	/// </summary>
	public class CommandAPI_FinishActionUpgrade_70__Fun : Function {
		
		/// <summary>
		/// The base constructor gets 1 and 0, the same pair every adapter here passes. The callback
		/// may be null, and then every later call does nothing.
		/// </summary>
		public CommandAPI_FinishActionUpgrade_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		/// <summary>
		/// Entry point for a one-argument call. The caller fills one of two slots. When __fn_dyn1
		/// is Runtime.undefined, the value came in __fn_float1 and is boxed; otherwise __fn_dyn1 is
		/// the value. For example, (2.5, Runtime.undefined) gives a boxed 2.5, while (0,
		/// someObject) gives someObject and the 0 is ignored.
		/// </summary>
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			// Returns null whatever the callback did, so a caller reading the result gets nothing
			// back.
			return null;
		}
		
		/// <summary>
		/// Public and writable, so it can be replaced or cleared after construction. Delegate reads
		/// it at call time, so whatever value it holds then is the one run.
		/// </summary>
		public  global::System.Action _callback;
		
		/// <summary>
		/// Runs the callback synchronously. Any exception the callback throws is not caught here
		/// and leaves through __hx_invoke1_o. Nothing limits it to one run: each call runs the
		/// callback again.
		/// </summary>
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Same shape as the class above: the one argument is resolved and dropped, and only the
	/// no-argument callback runs.
	/// </summary>
	public class CommandAPI_SpeedUpActionUpgrade_70__Fun : Function {
		
		public CommandAPI_SpeedUpActionUpgrade_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		/// <summary>
		/// The value picked here only matters for Delegate's signature, since the callback below
		/// receives none of it.
		/// </summary>
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter. A null callback turns each invocation into a plain return of null.
	/// </summary>
	public class CommandAPI_AbortActionUpgrade_70__Fun : Function {
		
		public CommandAPI_AbortActionUpgrade_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			// The null return does not signal success or failure; it is the same whether or not a
			// callback exists.
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter whose callback runs before __hx_invoke1_o returns, so callers see its
	/// side effects at once.
	/// </summary>
	public class CommandAPI_StartMineUpgrade_70__Fun : Function {
		
		public CommandAPI_StartMineUpgrade_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		/// <summary>
		/// Nothing guards this field against being set to null between calls; Delegate checks it
		/// each time instead.
		/// </summary>
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter; the argument slot check still runs on every call even though the
	/// result is ignored.
	/// </summary>
	public class CommandAPI_FinishMineUpgrade_70__Fun : Function {
		
		public CommandAPI_FinishMineUpgrade_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter built the same way: it boxes a double argument when needed, then
	/// discards it and runs the stored Action.
	/// </summary>
	public class CommandAPI_SpeedUpMineUpgrade_70__Fun : Function {
		
		public CommandAPI_SpeedUpMineUpgrade_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		/// <summary>
		/// Checks the field first so that an adapter built with a null callback can still be
		/// invoked without throwing here.
		/// </summary>
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter; invoking it twice runs its callback twice.
	/// </summary>
	public class CommandAPI_AbortMineUpgrade_70__Fun : Function {
		
		public CommandAPI_AbortMineUpgrade_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter. The Action is cast back to its own type before Invoke, which changes
	/// nothing for a value of that declared type.
	/// </summary>
	public class CommandAPI_UpdateUnits_70__Fun : Function {
		
		public CommandAPI_UpdateUnits_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		/// <summary>
		/// Both slots are read even when only one carries data; Runtime.undefined in the object
		/// slot is the marker that the double slot was used.
		/// </summary>
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter; errors thrown by the callback reach whoever invoked the Function.
	/// </summary>
	public class CommandAPI_BattleRetreat_70__Fun : Function {
		
		public CommandAPI_BattleRetreat_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter storing one Action; separate instances keep separate callbacks.
	/// </summary>
	public class CommandAPI_UpdateAllSquads_70__Fun : Function {
		
		public CommandAPI_UpdateAllSquads_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter; the argument, whatever its type, is never inspected beyond the
	/// undefined check.
	/// </summary>
	public class CommandAPI_SpeedUpTraining_70__Fun : Function {
		
		public CommandAPI_SpeedUpTraining_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter. Replacing _callback after construction redirects later invocations to
	/// the new Action.
	/// </summary>
	public class CommandAPI_AbortTraining_70__Fun : Function {
		
		public CommandAPI_AbortTraining_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter; its callback learns only that the call happened, not what value came
	/// with it.
	/// </summary>
	public class CommandAPI_StartCellBattle_70__Fun : Function {
		
		public CommandAPI_StartCellBattle_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter using the same two-slot argument choice as the rest of the file.
	/// </summary>
	public class CommandAPI_StartBattleReportBattle_70__Fun : Function {
		
		public CommandAPI_StartBattleReportBattle_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter; like the others it returns null from __hx_invoke1_o.
	/// </summary>
	public class CommandAPI_StartClanWarFirstPeriodBattle_70__Fun : Function {
		
		public CommandAPI_StartClanWarFirstPeriodBattle_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter; the Delegate name here is an ordinary method, not a .NET delegate
	/// type.
	/// </summary>
	public class CommandAPI_RecordBattleAction_70__Fun : Function {
		
		public CommandAPI_RecordBattleAction_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter; a null callback is tolerated at construction and at every call.
	/// </summary>
	public class CommandAPI_ResetNpcChainCellBattleProgress_70__Fun : Function {
		
		public CommandAPI_ResetNpcChainCellBattleProgress_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter. The callback runs on the thread that invokes the Function.
	/// </summary>
	public class CommandAPI_StartNpcChainBattle_70__Fun : Function {
		
		public CommandAPI_StartNpcChainBattle_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Unlike the parameterless adapters, this one forwards the call's argument to its callback,
	/// wrapped in an EndBattleResult.
	/// </summary>
	public class CommandAPI_BattleEnd_88__Fun : Function {
		
		/// <summary>
		/// The callback takes an EndBattleResult. Passing null is allowed and makes every later
		/// invocation do nothing.
		/// </summary>
		public CommandAPI_BattleEnd_88__Fun(global::System.Action<global::lanvetor.evtedor.modules.battleModule.EndBattleResult> _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// The value chosen here is what Delegate wraps. A number that arrived in the double
			// slot is boxed first, so (1.0, Runtime.undefined) hands a boxed 1.0 to the
			// EndBattleResult constructor.
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action<global::lanvetor.evtedor.modules.battleModule.EndBattleResult> _callback;
		
		/// <summary>
		/// The callback is checked first, so with no callback the result is never wrapped and no
		/// EndBattleResult is built.
		/// </summary>
		public  void Delegate(object result) {
			if (this._callback != null) {
				// A non-null result goes to the EndBattleResult constructor as the raw object. A
				// null result skips construction, and the callback receives the default value of
				// EndBattleResult instead.
				this._callback(((result != null)?new global::lanvetor.evtedor.modules.battleModule.EndBattleResult(result):default(global::lanvetor.evtedor.modules.battleModule.EndBattleResult)));
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter; the resolved argument is dropped before the callback runs.
	/// </summary>
	public class CommandAPI_OpenGlobalMapCell_70__Fun : Function {
		
		public CommandAPI_OpenGlobalMapCell_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter that follows the same invoke, check, run sequence as its neighbours.
	/// </summary>
	public class CommandAPI_UpdateMineLevel_70__Fun : Function {
		
		public CommandAPI_UpdateMineLevel_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter; the stored Action may be shared with other adapters, since only a
	/// reference is kept.
	/// </summary>
	public class CommandAPI_UpdateCellLevel_70__Fun : Function {
		
		public CommandAPI_UpdateCellLevel_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter; the callback's work finishes before __hx_invoke1_o hands back its
	/// null.
	/// </summary>
	public class CommandAPI_SetCellBattleReward_70__Fun : Function {
		
		public CommandAPI_SetCellBattleReward_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter; the double slot's value, when used, is boxed only to be ignored.
	/// </summary>
	public class CommandAPI_SetBattleReportBattleReward_70__Fun : Function {
		
		public CommandAPI_SetBattleReportBattleReward_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter. Its callback can be swapped through the public field between
	/// invocations.
	/// </summary>
	public class CommandAPI_PlaceHero_70__Fun : Function {
		
		public CommandAPI_PlaceHero_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter; each invocation is independent, and nothing is remembered between
	/// calls.
	/// </summary>
	public class CommandAPI_AddTutorialBattleCoins_70__Fun : Function {
		
		public CommandAPI_AddTutorialBattleCoins_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter whose Delegate ignores its single object parameter.
	/// </summary>
	public class CommandAPI_AddTutorialDockWoods_70__Fun : Function {
		
		public CommandAPI_AddTutorialDockWoods_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter; with a null callback, invocation still succeeds and returns null.
	/// </summary>
	public class CommandAPI_AddTutorialOpenCellCoins_70__Fun : Function {
		
		public CommandAPI_AddTutorialOpenCellCoins_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter; it converts the one-argument Function call into a zero-argument
	/// Action call.
	/// </summary>
	public class CommandAPI_AddHeroToTrainingGround_70__Fun : Function {
		
		public CommandAPI_AddHeroToTrainingGround_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter built with the same base arguments, 1 and 0.
	/// </summary>
	public class CommandAPI_MoveHeroToStorage_70__Fun : Function {
		
		public CommandAPI_MoveHeroToStorage_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter; an exception from the callback stops the invocation before the null
	/// return.
	/// </summary>
	public class CommandAPI_SpeedUpHeroDeath_70__Fun : Function {
		
		public CommandAPI_SpeedUpHeroDeath_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter; repeated invocations each reach the callback, with no deduplication.
	/// </summary>
	public class CommandAPI_TickHeroDeath_70__Fun : Function {
		
		public CommandAPI_TickHeroDeath_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter holding its Action in a public field read at invocation time.
	/// </summary>
	public class CommandAPI_BuyChest_70__Fun : Function {
		
		public CommandAPI_BuyChest_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter; the callback receives no data from the call.
	/// </summary>
	public class CommandAPI_BuyChestPack_70__Fun : Function {
		
		public CommandAPI_BuyChestPack_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter; the null check makes a missing callback harmless.
	/// </summary>
	public class CommandAPI_ClaimFreeChest_70__Fun : Function {
		
		public CommandAPI_ClaimFreeChest_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter using the same undefined-marker test to pick the argument.
	/// </summary>
	public class CommandAPI_ClearObstacle_70__Fun : Function {
		
		public CommandAPI_ClearObstacle_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter whose invocation result is always null.
	/// </summary>
	public class CommandAPI_CollectTribute_70__Fun : Function {
		
		public CommandAPI_CollectTribute_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Forwards the call's argument to a string callback, converting it with Runtime.toString.
	/// </summary>
	public class CommandAPI_CollectSubscriptionReward_88__Fun : Function {
		
		/// <summary>
		/// The callback takes a string. A null callback makes invocation a no-op, and no conversion
		/// happens.
		/// </summary>
		public CommandAPI_CollectSubscriptionReward_88__Fun(global::System.Action<string> _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action<string> _callback;
		
		/// <summary>
		/// A null result gives the callback null through default(string), without calling
		/// Runtime.toString.
		/// </summary>
		public  void Delegate(object result) {
			if (this._callback != null) {
				// Any other value is converted to text first, including a number boxed from the
				// double slot. For example, 5.0 sent as (5.0, Runtime.undefined) reaches the
				// callback as its string form.
				this._callback(((result != null)?global::haxe.lang.Runtime.toString(result):default(string)));
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter; the argument is computed and then left unused.
	/// </summary>
	public class CommandAPI_CollectDockResources_70__Fun : Function {
		
		public CommandAPI_CollectDockResources_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter; the callback runs synchronously inside __hx_invoke1_o.
	/// </summary>
	public class CommandAPI_MarkHeroAsViewed_70__Fun : Function {
		
		public CommandAPI_MarkHeroAsViewed_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter that follows the shared pattern: resolve the argument, check the
	/// callback, invoke it, return null.
	/// </summary>
	public class CommandAPI_FuseHero_70__Fun : Function {
		
		public CommandAPI_FuseHero_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Forwards the call's argument to its callback, wrapped in a BoostResult, just as the
	/// EndBattleResult adapter does.
	/// </summary>
	public class CommandAPI_BoostHero_88__Fun : Function {
		
		/// <summary>
		/// The callback takes a BoostResult and may be null, in which case nothing is built or
		/// called.
		/// </summary>
		public CommandAPI_BoostHero_88__Fun(global::System.Action<global::lanvetor.evtedor.modules.heroes.heroBoostModule.BoostResult> _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// A boxed double from the float slot becomes the constructor input when the object
			// slot was Runtime.undefined.
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action<global::lanvetor.evtedor.modules.heroes.heroBoostModule.BoostResult> _callback;
		
		/// <summary>
		/// A non-null result is given raw to the BoostResult constructor. A null result sends the
		/// default value of BoostResult instead and skips construction.
		/// </summary>
		public  void Delegate(object result) {
			if (this._callback != null) {
				this._callback(((result != null)?new global::lanvetor.evtedor.modules.heroes.heroBoostModule.BoostResult(result):default(global::lanvetor.evtedor.modules.heroes.heroBoostModule.BoostResult)));
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter; whatever argument the Function receives is discarded.
	/// </summary>
	public class CommandAPI_SacrificeHeroesForSkillSlot_70__Fun : Function {
		
		public CommandAPI_SacrificeHeroesForSkillSlot_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter. Clearing its _callback field makes later invocations do nothing.
	/// </summary>
	public class CommandAPI_SacrificeHeroesForRareSkill_70__Fun : Function {
		
		public CommandAPI_SacrificeHeroesForRareSkill_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter; the callback is neither told what was passed nor shown the null
	/// return.
	/// </summary>
	public class CommandAPI_ChangeRandomRareSkill_70__Fun : Function {
		
		public CommandAPI_ChangeRandomRareSkill_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter; its behaviour matches the other no-argument adapters in every member.
	/// </summary>
	public class CommandAPI_ClearNotAppliedSlotSkillData_70__Fun : Function {
		
		public CommandAPI_ClearNotAppliedSlotSkillData_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter; any exception from its Action passes straight through Delegate.
	/// </summary>
	public class CommandAPI_ClearNotAppliedRareSkillData_70__Fun : Function {
		
		public CommandAPI_ClearNotAppliedRareSkillData_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter using the boxed-double fallback only to satisfy Delegate's parameter.
	/// </summary>
	public class CommandAPI_SetSkillIntoSlot_70__Fun : Function {
		
		public CommandAPI_SetSkillIntoSlot_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter; each instance runs only the Action given to it or later stored in its
	/// field.
	/// </summary>
	public class CommandAPI_SetRareSkill_70__Fun : Function {
		
		public CommandAPI_SetRareSkill_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
	/// <summary>
	/// Forwards the call's argument to an int callback.
	/// </summary>
	public class CommandAPI_GetHeroesForSkillsTutorial_88__Fun : Function {
		
		public CommandAPI_GetHeroesForSkillsTutorial_88__Fun(global::System.Action<int> _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// When the number comes in the double slot it is boxed here, so Runtime.toInt in
			// Delegate always receives an object.
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action<int> _callback;
		
		/// <summary>
		/// This method has no null check on result, unlike the other converting adapters. The value
		/// always goes to Runtime.toInt and is then cast to int.
		/// </summary>
		public  void Delegate(object result) {
			if (this._callback != null) {
				// Example: 3.0 sent as (3.0, Runtime.undefined) is boxed by __hx_invoke1_o and
				// reaches the callback as 3.
				this._callback(((int) (global::haxe.lang.Runtime.toInt(result)) ));
			}
			
		}
		
	}
	/// <summary>
	/// Parameterless adapter, following the same steps as the rest: pick the argument, drop it, run
	/// the Action if present, return null.
	/// </summary>
	public class CommandAPI_ActivateBuff_70__Fun : Function {
		
		public CommandAPI_ActivateBuff_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		/// <summary>
		/// The argument slot test here works the same way as in every adapter above, with
		/// Runtime.undefined marking the double slot as the real value.
		/// </summary>
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = (( __fn_dyn1 == Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			this.Delegate(a);
			return null;
		}
		
		public  global::System.Action _callback;
		
		/// <summary>
		/// Skips the call when no callback is stored; otherwise it runs the Action once per
		/// invocation.
		/// </summary>
		public  void Delegate(object a) {
			if (this._callback != null) {
				((global::System.Action) (this._callback) ).Invoke();
			}
			
		}
		
	}
}
