namespace evtedor.battle.common {
	/// <summary>
	/// Gives the chance, in percent, that something happens.
	/// </summary>
	public interface ChanceProvider : global::haxe.lang.IHxObject {
		int getChance();
		
	}
}
