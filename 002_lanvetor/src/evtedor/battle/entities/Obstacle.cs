using System;

namespace evtedor.battle.entities {
	/// <summary>
	/// A map object that stands in the way but takes no part in the fight; buildings are
	/// obstacles that can be destroyed.
	/// </summary>
	public class Obstacle : global::evtedor.battle.entities.MapObject {
		public Obstacle(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		
		public Obstacle(global::evtedor.battle.MapObjectDef def, global::evtedor.battle.ObjectState state, int id) : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.battle.entities.Obstacle.__hx_ctor_evtedor_battle_entities_Obstacle(this, def, state, id);
		}
		
		
		protected static void __hx_ctor_evtedor_battle_entities_Obstacle(global::evtedor.battle.entities.Obstacle __hx_this, global::evtedor.battle.MapObjectDef def, global::evtedor.battle.ObjectState state, int id) {
			global::evtedor.battle.entities.MapObject.__hx_ctor_evtedor_battle_entities_MapObject(__hx_this, def, state, id);
		}
		
		
	}
}
