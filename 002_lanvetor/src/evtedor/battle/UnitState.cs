/*
 * Defines nine unit states as singleton subclasses of a Haxe enum, each fixed to an index 0 to 8
 * whose name sits at the same position in __hx_constructs.
 */
using System;

namespace evtedor.battle {
	/// <summary>
	/// Haxe enum for what a unit is doing. Update dispatches on the index: INACTIVE and RETREATED
	/// do nothing.
	/// </summary>
	public class UnitState : global::haxe.lang.Enum {
		/// <summary>
		/// Protected, so states exist only as the subclasses below, each passing its own index.
		/// </summary>
		protected UnitState(int index) : base(index) {
		}
		
		
		/// <summary>
		/// One shared instance per state, so code can test a state by reference, as the target
		/// filter does with INACTIVE and RETREATED.
		/// </summary>
		public static readonly global::evtedor.battle.UnitState INACTIVE = new global::evtedor.battle.UnitState_INACTIVE();
		
		public static readonly global::evtedor.battle.UnitState IDLE = new global::evtedor.battle.UnitState_IDLE();
		
		public static readonly global::evtedor.battle.UnitState APPROACH = new global::evtedor.battle.UnitState_APPROACH();
		
		public static readonly global::evtedor.battle.UnitState APPROACH_UNIT = new global::evtedor.battle.UnitState_APPROACH_UNIT();
		
		public static readonly global::evtedor.battle.UnitState ATTACK_WAIT = new global::evtedor.battle.UnitState_ATTACK_WAIT();
		
		public static readonly global::evtedor.battle.UnitState ATTACK_UNIT_WAIT = new global::evtedor.battle.UnitState_ATTACK_UNIT_WAIT();
		
		public static readonly global::evtedor.battle.UnitState ATTACK = new global::evtedor.battle.UnitState_ATTACK();
		
		public static readonly global::evtedor.battle.UnitState ATTACK_UNIT = new global::evtedor.battle.UnitState_ATTACK_UNIT();
		
		public static readonly global::evtedor.battle.UnitState RETREATED = new global::evtedor.battle.UnitState_RETREATED();
		
		/// <summary>
		/// Order must match the indexes the subclasses pass: getTag looks the name up by _hx_index,
		/// so APPROACH, index 2, reads the third entry.
		/// </summary>
		protected static readonly string[] __hx_constructs = new string[]{"INACTIVE", "IDLE", "APPROACH", "APPROACH_UNIT", "ATTACK_WAIT", "ATTACK_UNIT_WAIT", "ATTACK", "ATTACK_UNIT", "RETREATED"};
		
		/// <summary>
		/// An index outside 0..8 would throw IndexOutOfRangeException; the subclasses only ever
		/// pass 0 to 8.
		/// </summary>
		public override string getTag() { return __hx_constructs[this._hx_index]; }
		
	}
	
	/// <summary>
	/// A new state needs a subclass with the next free index and its name appended at that position
	/// in __hx_constructs.
	/// </summary>
	public sealed class UnitState_INACTIVE : global::evtedor.battle.UnitState { public UnitState_INACTIVE() : base(0) { } }
	
	public sealed class UnitState_IDLE : global::evtedor.battle.UnitState { public UnitState_IDLE() : base(1) { } }
	
	public sealed class UnitState_APPROACH : global::evtedor.battle.UnitState { public UnitState_APPROACH() : base(2) { } }
	
	public sealed class UnitState_APPROACH_UNIT : global::evtedor.battle.UnitState { public UnitState_APPROACH_UNIT() : base(3) { } }
	
	public sealed class UnitState_ATTACK_WAIT : global::evtedor.battle.UnitState { public UnitState_ATTACK_WAIT() : base(4) { } }
	
	public sealed class UnitState_ATTACK_UNIT_WAIT : global::evtedor.battle.UnitState { public UnitState_ATTACK_UNIT_WAIT() : base(5) { } }
	
	public sealed class UnitState_ATTACK : global::evtedor.battle.UnitState { public UnitState_ATTACK() : base(6) { } }
	
	public sealed class UnitState_ATTACK_UNIT : global::evtedor.battle.UnitState { public UnitState_ATTACK_UNIT() : base(7) { } }
	
	public sealed class UnitState_RETREATED : global::evtedor.battle.UnitState { public UnitState_RETREATED() : base(8) { } }
	
}
