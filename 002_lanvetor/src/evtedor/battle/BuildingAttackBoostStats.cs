/*
 * Holds two integers for a hero's turret attack boost, set once by the constructor and open to
 * later change as public fields.
 */
namespace evtedor.battle {
	/// <summary>
	/// A hero's turret attack boost: damage percent added per stack and the most stacks.
	/// </summary>
	public class BuildingAttackBoostStats : global::haxe.lang.HxObject {
		
		/// <summary>
		/// Leaves percent and maxStack at 0 and skips the setup routine.
		/// </summary>
		public BuildingAttackBoostStats(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public BuildingAttackBoostStats(int percent, int maxStack) {
			global::evtedor.battle.BuildingAttackBoostStats.__hx_ctor_evtedor_battle_BuildingAttackBoostStats(this, percent, maxStack);
		}
		
		
		protected static void __hx_ctor_evtedor_battle_BuildingAttackBoostStats(global::evtedor.battle.BuildingAttackBoostStats __hx_this, int percent, int maxStack) {
			__hx_this.percent = percent;
			__hx_this.maxStack = maxStack;
		}
		
		
		public int percent;
		
		public int maxStack;
		
		
		/// <summary>
		/// Lists this class's field names, then lets the base class add its own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			baseArr.push("maxStack");
			baseArr.push("percent");
			base.__hx_getFields(baseArr);
		}
		
	}
}
