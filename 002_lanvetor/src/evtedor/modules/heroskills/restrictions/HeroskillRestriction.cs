namespace evtedor.modules.heroskills.restrictions {
	/// <summary>
	/// Filter of the skills a hero may get: resolved is true for an entry that stays.
	/// </summary>
	public interface HeroskillRestriction : global::haxe.lang.IHxObject {
		bool resolved(object skillDef);
		
	}
}
