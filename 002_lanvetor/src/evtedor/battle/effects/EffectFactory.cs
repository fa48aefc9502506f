namespace evtedor.battle.effects {
	/// <summary>
	/// Makes the instance of a temporary effect type for its owner's TemporaryEffects.
	/// </summary>
	public interface EffectFactory : global::haxe.lang.IHxObject {
		global::evtedor.battle.effects.TemporaryEffectInstance createEffect(int type);
		
	}
}
