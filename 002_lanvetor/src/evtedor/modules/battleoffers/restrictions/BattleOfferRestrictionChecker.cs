namespace evtedor.modules.battleoffers.restrictions {
	/// <summary>
	/// Whether the offer it guards may follow the battle with result r.
	/// </summary>
	public interface BattleOfferRestrictionChecker : global::haxe.lang.IHxObject {
		bool passes(global::evtedor.battle.ProcessResult r);
		
	}
}
