namespace evtedor.modules.player {
	/// <summary>
	/// Turns an amount of experience into the level it reaches.
	/// </summary>
	public interface LevelProvider : global::haxe.lang.IHxObject {
		int getLevel(int exp);
		
	}
}
