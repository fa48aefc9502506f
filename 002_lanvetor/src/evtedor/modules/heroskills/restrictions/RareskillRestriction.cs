namespace evtedor.modules.heroskills.restrictions {
	/// <summary>
	/// Filter of the rare skills a rare hero may get: resolved is true for an entry that stays.
	/// </summary>
	public interface RareskillRestriction : global::haxe.lang.IHxObject {
		bool resolved(object skillDef);
		
	}
}
