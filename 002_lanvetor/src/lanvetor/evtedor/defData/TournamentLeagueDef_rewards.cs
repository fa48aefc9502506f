/*
 * Collects a league's rewards. persistent is always read and wrapped, while firstPromote, promote,
 * relegate and stay are each built only when the input has that property. The four optional kinds
 * share the TournamentPromoteReward type, so they differ only in which property holds them.
 */
namespace lanvetor.evtedor.defData {
	public class TournamentLeagueDef_rewards {
		public TournamentLeagueDef_rewards( object value ) {
			// An absent reward leaves its field null. For example, input carrying only persistent
			// and promote yields non-null persistent and promote and null for firstPromote,
			// relegate and stay.
			if (haxe.root.Reflect.hasField(value, "firstPromote")) {
				this._firstPromote = new lanvetor.evtedor.defData.TournamentPromoteReward(haxe.lang.Runtime.getField(value, "firstPromote", 557216176, true));
			}
			
			// Unlike the other four, persistent has no presence check, so the input is expected to
			// carry it every time.
			this._persistent = new lanvetor.evtedor.defData.TournamentLeagueDef_rewards_persistent(haxe.lang.Runtime.getField(value, "persistent", 2146788951, true));
			if (haxe.root.Reflect.hasField(value, "promote")) {
				this._promote = new lanvetor.evtedor.defData.TournamentPromoteReward(haxe.lang.Runtime.getField(value, "promote", 2012109824, true));
			}
			
			if (haxe.root.Reflect.hasField(value, "relegate")) {
				this._relegate = new lanvetor.evtedor.defData.TournamentPromoteReward(haxe.lang.Runtime.getField(value, "relegate", 2060530935, true));
			}
			
			if (haxe.root.Reflect.hasField(value, "stay")) {
				this._stay = new lanvetor.evtedor.defData.TournamentPromoteReward(haxe.lang.Runtime.getField(value, "stay", 1281090521, true));
			}
			
		}
		
		
		/// <summary>
		/// Returns null when the input had no stay property, and the same holds for relegate,
		/// promote and firstPromote.
		/// </summary>
		public lanvetor.evtedor.defData.TournamentPromoteReward stay { get {
			return this._get_stay();
		} }
		
		
		public lanvetor.evtedor.defData.TournamentPromoteReward relegate { get {
			return this._get_relegate();
		} }
		
		
		public lanvetor.evtedor.defData.TournamentPromoteReward promote { get {
			return this._get_promote();
		} }
		
		
		public lanvetor.evtedor.defData.TournamentLeagueDef_rewards_persistent persistent { get {
			return this._get_persistent();
		} }
		
		
		public lanvetor.evtedor.defData.TournamentPromoteReward firstPromote { get {
			return this._get_firstPromote();
		} }
		
		
		protected lanvetor.evtedor.defData.TournamentPromoteReward _get_firstPromote( ) {
			return this._firstPromote;
		}
		
		
		protected lanvetor.evtedor.defData.TournamentLeagueDef_rewards_persistent _get_persistent( ) {
			return this._persistent;
		}
		
		
		protected lanvetor.evtedor.defData.TournamentPromoteReward _get_promote( ) {
			return this._promote;
		}
		
		
		protected lanvetor.evtedor.defData.TournamentPromoteReward _get_relegate( ) {
			return this._relegate;
		}
		
		
		protected lanvetor.evtedor.defData.TournamentPromoteReward _get_stay( ) {
			return this._stay;
		}
		
		
		protected lanvetor.evtedor.defData.TournamentPromoteReward _firstPromote;
		
		protected lanvetor.evtedor.defData.TournamentLeagueDef_rewards_persistent _persistent;
		
		protected lanvetor.evtedor.defData.TournamentPromoteReward _promote;
		
		protected lanvetor.evtedor.defData.TournamentPromoteReward _relegate;
		
		protected lanvetor.evtedor.defData.TournamentPromoteReward _stay;
		
	}
}
