/*
 * Action that does nothing and costs nothing. doExecute ignores its position and squad arguments,
 * and getCost returns 0 for any argument without consulting the base cost.
 */
namespace evtedor.battle.actions{
	public class DeployMark : global::evtedor.battle.actions.Action {
		
		public DeployMark(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY)  {
		}
		
		
		public DeployMark(string name, global::evtedor.battle.ActionDef def, global::evtedor.battle.AbilStats stats) : base(global::haxe.lang.EmptyObject.EMPTY)  {
			global::evtedor.battle.actions.DeployMark.__hx_ctor_evtedor_battle_actions_DeployMark(this, name, def, stats);
		}
		
		
		protected static void __hx_ctor_evtedor_battle_actions_DeployMark(global::evtedor.battle.actions.DeployMark __hx_this, string name, global::evtedor.battle.ActionDef def, global::evtedor.battle.AbilStats stats) {
			global::evtedor.battle.actions.Action.__hx_ctor_evtedor_battle_actions_Action(__hx_this, name, def, stats);
		}
		
		
		public override  void doExecute(int posX, int posY, int squadId) {
		}
		
		
		/// <summary>
		/// Replaces the base cost entirely instead of adding to it.
		/// </summary>
		public override  int getCost(int arg) {
			return 0;
		}
		
		
		/// <summary>
		/// Reflection lookup hands back bound closures for both overrides, so dynamic callers also
		/// get the no-op versions.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 340225539:
				{
					return new global::haxe.lang.Closure(this, "getCost", 340225539);
				}
				
				
				case 1284157930:
				{
					return new global::haxe.lang.Closure(this, "doExecute", 1284157930);
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
	}
	
}
