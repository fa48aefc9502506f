using System;

namespace evtedor.battle {
	/// <summary>
	/// Battle timer queue. Timeouts run in order of their time, and those set for the same time run
	/// in the order they were added. A timeout added while update runs still runs in that update
	/// when its time is already due.
	/// </summary>
	public class Scheduler : global::haxe.lang.HxObject {
		
		public Scheduler(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public Scheduler() {
			global::evtedor.battle.Scheduler.__hx_ctor_evtedor_battle_Scheduler(this);
		}
		
		
		protected static void __hx_ctor_evtedor_battle_Scheduler(global::evtedor.battle.Scheduler __hx_this) {
			__hx_this.events = new global::System.Collections.Generic.List<global::evtedor.battle._Scheduler.TimeoutEvent>();
		}
		
		
		public global::System.Collections.Generic.List<global::evtedor.battle._Scheduler.TimeoutEvent> events;
		
		public virtual global::evtedor.battle._Scheduler.TimeoutEvent addTimeout(int at, global::haxe.lang.Function fn) {
			global::evtedor.battle._Scheduler.TimeoutEvent e = new global::evtedor.battle._Scheduler.TimeoutEvent(at, fn);
			// After the last event with a time not later than at, so equal times keep their order.
			int lo = 0;
			int hi = this.events.Count;
			while (( lo < hi )) {
				int mid = ( ( lo + hi ) >> 1 );
				if (( this.events[mid].at <= at )) {
					lo = ( mid + 1 );
				}
				else {
					hi = mid;
				}
				
			}
			
			this.events.Insert(lo, e);
			return e;
		}
		
		
		/// <summary>
		/// The same for a C# callback with no arguments; its result is dropped.
		/// </summary>
		public virtual global::evtedor.battle._Scheduler.TimeoutEvent addTimeout(int at, global::System.Delegate fn) {
			return this.addTimeout(at, new global::evtedor.battle.Scheduler_addTimeout__Fun(fn));
		}
		
		
		/// <summary>
		/// A null or already run timeout is ignored.
		/// </summary>
		public virtual void clearTimeout(global::evtedor.battle._Scheduler.TimeoutEvent e) {
			if (( e != null )) {
				this.events.Remove(e);
			}
			
		}
		
		
		/// <summary>
		/// Runs every timeout due at or before time.
		/// </summary>
		public virtual void update(int time) {
			while (( ( this.events.Count > 0 ) && ( this.events[0].at <= time ) )) {
				global::evtedor.battle._Scheduler.TimeoutEvent e = this.events[0];
				this.events.RemoveAt(0);
				e.fn.__hx_invoke0_o();
			}
			
		}
		
		
	}
	
	/// <summary>
	/// Runs a C# callback as a scheduled function.
	/// </summary>
	public class Scheduler_addTimeout__Fun : global::haxe.lang.Function {
		
		public Scheduler_addTimeout__Fun(global::System.Delegate fn) : base(0, 0) {
			this.fn = fn;
		}
		
		
		public override object __hx_invoke0_o() {
			this.fn.DynamicInvoke();
			return null;
		}
		
		
		public global::System.Delegate fn;
		
	}
}
