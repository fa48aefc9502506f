namespace evtedor.services {
	/// <summary>
	/// Applies the result of one kind of server service to the state, at the time it is used.
	/// </summary>
	public interface IServiceHandler : global::haxe.lang.IHxObject {
		void useResult(double time, object data);
		
	}
}
