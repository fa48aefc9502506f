namespace evtedor.core {
	/// <summary>
	/// Receives the text of every trace of the shared logic (Context hands it to Trace.setupTrace);
	/// the host writes it to its own log.
	/// </summary>
	public interface Logger {
		void trace(string msg);
		
	}
}
