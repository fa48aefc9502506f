namespace lanvetor {
	/// <summary>
	/// A data view that takes a path-based update: the path is a stack of key segments with the
	/// outermost key on top, and value is the new value (null for removal). Returns whether the
	/// update was applied.
	/// </summary>
	public interface IDispatcher {
		bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value);
		
	}
}
