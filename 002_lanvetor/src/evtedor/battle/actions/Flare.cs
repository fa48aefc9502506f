namespace evtedor.battle.actions{
	/// <summary>
	/// Action that fires a flare for a squad after the action's delay.
	/// </summary>
	public class Flare : global::evtedor.battle.actions.Action {
		
		public Flare(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY)  {
		}
		
		
		public Flare(string name, global::evtedor.battle.ActionDef def, global::evtedor.battle.AbilStats stats) : base(global::haxe.lang.EmptyObject.EMPTY)  {
			global::evtedor.battle.actions.Flare.__hx_ctor_evtedor_battle_actions_Flare(this, name, def, stats);
		}
		
		
		protected static void __hx_ctor_evtedor_battle_actions_Flare(global::evtedor.battle.actions.Flare __hx_this, string name, global::evtedor.battle.ActionDef def, global::evtedor.battle.AbilStats stats) {
			global::evtedor.battle.actions.Action.__hx_ctor_evtedor_battle_actions_Action(__hx_this, name, def, stats);
		}
		
		
		public override  void doExecute(int posX, int posY, int squadId) {
			global::evtedor.battle.actions.Flare _gthis = this;
			global::evtedor.battle.State.instance.scheduler.addTimeout((global::evtedor.battle.State.instance.time + this.def.delay), ( (global::haxe.lang.Function) (new global::evtedor.battle.actions.Flare_doExecute_9__Fun(squadId, posY, posX, _gthis)) ));
		}
		
		
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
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
	
	
	public class Flare_doExecute_9__Fun : global::haxe.lang.Function {
		
		
		public Flare_doExecute_9__Fun(int squadId, int posY, int posX, global::evtedor.battle.actions.Flare _gthis) : base(0, 0) {
			this.squadId = squadId;
			this.posY = posY;
			this.posX = posX;
			this._gthis = _gthis;
		}
		
		
		public int squadId;
		
		public int posY;
		
		public int posX;
		
		public global::evtedor.battle.actions.Flare _gthis;
		
		/// <summary>
		/// The squad id is resolved only when the flare fires, not when it is queued. If the battle
		/// is ending by then, nothing happens. An id unknown at that moment throws.
		/// </summary>
		public override object __hx_invoke0_o() {
			if ((! (global::evtedor.battle.State.instance.atEndBattle()) )) {
				object squadCurrId = global::evtedor.battle.State.instance.squadIds.@get(this.squadId);
				if ((squadCurrId == null)) {
					throw global::haxe.lang.HaxeException.wrap((( "invalid squad id: " + global::haxe.lang.Runtime.toString(this.squadId) )));
				}
				global::evtedor.battle.Flare.flare(this.posX, this.posY, global::haxe.lang.Runtime.toInt(squadCurrId), this._gthis.def.spread, this._gthis);
			}
			return default(object);
		}
		
		
	}
	
}
