namespace evtedor.battle.entities {
	/// <summary>
	/// Something that can be shot: it takes damage from a source and receives on-hit effects.
	/// takeDamage returns the damage actually applied.
	/// </summary>
	public interface Target : global::haxe.lang.IHxObject, global::evtedor.battle.effects.EffectReceiver {
		int takeDamage(int damage, int sourceId, global::evtedor.battle.entities.Target sourceEntity);
		
	}
}
