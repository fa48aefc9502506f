namespace evtedor.modules {
	/// <summary>
	/// Told by BattleResultChangeHandler when a battle ends and when a cell is captured.
	/// </summary>
	public interface IBattleResultChangeListener : global::haxe.lang.IHxObject {
		void battleEnd(string cellId, global::evtedor.battle.ProcessResult battleReport);
		
		void cellCaptured(string cellId);
		
	}
}
