namespace evtedor.core {
	/// <summary>
	/// Runs one named command for Context.execute and clears its per-command state afterwards.
	/// </summary>
	public interface CommandExecutor : global::haxe.lang.IHxObject {
		object execute(double time, string name, global::haxe.root.Array args);
		
		void cleanup();
		
	}
}
