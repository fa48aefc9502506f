namespace evtedor.modules.player {
	/// <summary>
	/// Gives the level the player (or the owner of the provider) has now.
	/// </summary>
	public interface CurrentLevelProvider : global::haxe.lang.IHxObject {
		int getCurrentLevel();
		
	}
}
