using haxe.lang;
namespace evtedor.battle{
	/// <summary>
	/// Runs once a self deployed unit has walked back out and reports its retreat.
	/// </summary>
	public class Squad_unitRetreated_389__Fun : haxe.lang.Function {
		public Squad_unitRetreated_389__Fun(evtedor.battle.entities.Unit unit) : base(0, 0) {
			this.unit = unit;
		}
		
		
		public override object __hx_invoke0_o() {
			if (( global::evtedor.battle.State.instance.eventHandler != default(global::evtedor.battle.IEventHandler) )) {
				global::evtedor.battle.State.instance.eventHandler.UnitRetreat(this.unit.id);
			}
			
			return null;
		}
		
		
		public evtedor.battle.entities.Unit unit;
		
	}
}
