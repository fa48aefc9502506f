namespace evtedor.core {
	/// <summary>
	/// Source of random values handed to the NPC event creator: the random module in play, or a
	/// DummyRandomProvider where only queries run.
	/// </summary>
	public interface RandomProvider : global::haxe.lang.IHxObject {
	}
}
