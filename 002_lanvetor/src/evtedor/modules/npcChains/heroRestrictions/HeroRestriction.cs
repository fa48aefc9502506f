namespace evtedor.modules.npcChains.heroRestrictions {
	/// <summary>
	/// One condition a hero must meet to take part in an NPC chain (see HeroValidator).
	/// </summary>
	public interface HeroRestriction : global::haxe.lang.IHxObject {
		bool passes(object hero);
		
	}
}
