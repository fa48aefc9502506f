/*
 * Converts a subscription settings object into an enabled flag and an array of
 * SubscriptionBonusDef, building one bonus def per element of bonusRewards.
 */
namespace lanvetor.evtedor.defData {
	public class SubscriptionDef {
		public SubscriptionDef( object value ) {
			{
				// A bonusRewards value that is not a haxe.root.Array makes this cast throw
				// InvalidCastException.
				haxe.root.Array @__temp_unsafeCast5 = ((haxe.root.Array) (haxe.lang.Runtime.getField(value, "bonusRewards", 1053116741, true)) );
				int _g = @__temp_unsafeCast5.length;
				lanvetor.evtedor.defData.SubscriptionBonusDef[] @__temp_unsafeCast6 = ((lanvetor.evtedor.defData.SubscriptionBonusDef[]) (new lanvetor.evtedor.defData.SubscriptionBonusDef[_g]) );
				// The countdown loop visits the last element first but stores each one at its own
				// index, so bonus order matches the input; an empty bonusRewards gives a
				// zero-length array.
				while (_g-- > 0) {
					@__temp_unsafeCast6[_g] = new lanvetor.evtedor.defData.SubscriptionBonusDef(@__temp_unsafeCast5.__get(_g));
				}
				
				this._bonusRewards = @__temp_unsafeCast6;
			}
			
			// Converted with Runtime.toBool rather than a direct cast, and read without a presence
			// check.
			this._enabled = haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "enabled", 2117141633, true));
		}
		
		
		public bool enabled { get {
			return this._get_enabled();
		} }
		
		
		public lanvetor.evtedor.defData.SubscriptionBonusDef[] bonusRewards { get {
			return this._get_bonusRewards();
		} }
		
		
		protected lanvetor.evtedor.defData.SubscriptionBonusDef[] _get_bonusRewards( ) {
			return this._bonusRewards;
		}
		
		
		protected bool _get_enabled( ) {
			return this._enabled;
		}
		
		
		protected lanvetor.evtedor.defData.SubscriptionBonusDef[] _bonusRewards;
		
		protected bool _enabled;
		
	}
}
