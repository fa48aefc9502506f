namespace evtedor.battle {
	/// <summary>
	/// The owner of a Shooter: told when a burst starts and ends, and fires each shot that hits.
	/// </summary>
	public interface ShotHandler : global::haxe.lang.IHxObject {
		void burstStarted();
		
		void burstEnded();
		
		void shoot();
		
	}
}
