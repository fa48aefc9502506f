namespace evtedor.modules {
	/// <summary>
	/// Told by MapChangeHandler of every map item added, removed, levelled or changed in state.
	/// </summary>
	public interface IMapChangeListener : global::haxe.lang.IHxObject {
		void itemAdded(object item);
		
		void itemRemoved(object item);
		
		void itemLevelChanged(object item, int oldLevel);
		
		void itemStateChanged(object item, object oldState);
		
	}
}
