namespace evtedor.modules.restrictions {
	/// <summary>
	/// One kind of restriction of RestrictionsModule: whether the restriction record r passes, and
	/// the error to throw when it does not.
	/// </summary>
	public interface RestrictionChecker : global::haxe.lang.IHxObject {
		bool passes(object r);
		
		object getException(object r);
		
	}
}
