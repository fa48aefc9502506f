using System;

namespace evtedor.battle._Scheduler {
	/// <summary>
	/// One pending call of the battle Scheduler: the time it is due at and the function to run.
	/// </summary>
	public class TimeoutEvent : global::haxe.lang.HxObject {
		
		public TimeoutEvent(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public TimeoutEvent(int at, global::haxe.lang.Function fn) {
			global::evtedor.battle._Scheduler.TimeoutEvent.__hx_ctor_evtedor_battle__Scheduler_TimeoutEvent(this, at, fn);
		}
		
		
		protected static void __hx_ctor_evtedor_battle__Scheduler_TimeoutEvent(global::evtedor.battle._Scheduler.TimeoutEvent __hx_this, int at, global::haxe.lang.Function fn) {
			__hx_this.at = at;
			__hx_this.fn = fn;
		}
		
		
		public int at;
		
		public global::haxe.lang.Function fn;
		
	}
}
