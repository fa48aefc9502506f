/*
 * Deploys squads at a map position and prices that deployment. doExecute either sends every squad
 * to the point or maps one caller-side squad id through State.instance.squadIds to an index into
 * State.instance.squads. getCost adds the mapped squad's per-unit deploy cost to the base cost.
 * Both throw when an id has no mapping.
 */
namespace evtedor.battle.actions{
	public class Deploy : global::evtedor.battle.actions.Action {
		
		public Deploy(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY)  {
		}
		
		
		public Deploy(string name, global::evtedor.battle.ActionDef def, global::evtedor.battle.AbilStats stats) : base(global::haxe.lang.EmptyObject.EMPTY)  {
			global::evtedor.battle.actions.Deploy.__hx_ctor_evtedor_battle_actions_Deploy(this, name, def, stats);
		}
		
		
		protected static void __hx_ctor_evtedor_battle_actions_Deploy(global::evtedor.battle.actions.Deploy __hx_this, string name, global::evtedor.battle.ActionDef def, global::evtedor.battle.AbilStats stats) {
			global::evtedor.battle.actions.Action.__hx_ctor_evtedor_battle_actions_Action(__hx_this, name, def, stats);
		}
		
		
		public override  void doExecute(int posX, int posY, int squadId) {
			// Nothing is deployed during a retreat or once the battle is at its end.
			if (( global::evtedor.battle.State.instance.retreat || global::evtedor.battle.State.instance.atEndBattle() )) {
				return;
			}
			// A negative id deploys each squad in turn, all with the same point, spread and delay.
			if ((squadId < 0)) {
				{
					int index = 0;
					int count = global::evtedor.battle.State.instance.squads.length;
					while ((index < count)) {
						((global::evtedor.battle.Squad) (global::evtedor.battle.State.instance.squads.__get(index)) ).deploy(posX, posY, this.def.spread, this.def.delay);
						index = (index + 1);
					}
				}
			}
			else {
				object squadCurrId = global::evtedor.battle.State.instance.squadIds.@get(squadId);
				if ((squadCurrId == null)) {
					throw global::haxe.lang.HaxeException.wrap((( "invalid squad id: " + global::haxe.lang.Runtime.toString(squadId) )));
				}
				// The mapped value is the squad's current index, and the parameter is reused to
				// hold it.
				squadId = global::haxe.lang.Runtime.toInt(squadCurrId);
				((global::evtedor.battle.Squad) (global::evtedor.battle.State.instance.squads.__get(squadId)) ).deploy(posX, posY, this.def.spread, this.def.delay);
			}
		}
		
		
		public override  int getCost(int arg) {
			// Adds deployCost times unitsCount to the base cost. For example, base 10, deployCost
			// 5 and 4 units give 30.
			int cost = base.getCost(arg);
			object squadCurrId = global::evtedor.battle.State.instance.squadIds.@get(arg);
			if ((squadCurrId == null)) {
				throw global::haxe.lang.HaxeException.wrap((( "invalid squad id: " + global::haxe.lang.Runtime.toString(arg) )));
			}
			global::evtedor.battle.Squad squad = ((global::evtedor.battle.Squad) (global::evtedor.battle.State.instance.squads.__get(global::haxe.lang.Runtime.toInt(squadCurrId))) );
			cost = (cost + (squad.unitsDef.deployCost * squad.unitsCount));
			return cost;
		}
		
		
		/// <summary>
		/// Reflection lookup returns bound callables for getCost and doExecute; any other name goes
		/// to the base.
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
