namespace evtedor.battle {
	/// <summary>
	/// Told by a Shooter when a shot misses by the owner's miss chance.
	/// </summary>
	public interface ShotResultHandler : global::haxe.lang.IHxObject {
		void miss();
		
	}
}
