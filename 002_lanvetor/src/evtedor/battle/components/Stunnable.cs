namespace evtedor.battle.components {
	/// <summary>
	/// What a Stun tells its owner: when the stun starts and when it ends.
	/// </summary>
	public interface Stunnable : global::haxe.lang.IHxObject {
		void enterStun();
		
		void leaveStun();
		
	}
}
