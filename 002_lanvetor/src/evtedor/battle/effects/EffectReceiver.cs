namespace evtedor.battle.effects {
	/// <summary>
	/// Anything an Effect can be applied to.
	/// </summary>
	public interface EffectReceiver : global::haxe.lang.IHxObject {
		void applyEffect(global::evtedor.battle.effects.Effect effect);
		
	}
}
