/*
 * Pairs a league name with its rewards. name is converted with Runtime.toString, and rewards is
 * passed whole to TournamentLeagueDef_rewards, which decides which reward kinds are present.
 */
namespace lanvetor.evtedor.defData {
	public class TournamentLeagueDef {
		public TournamentLeagueDef( object value ) {
			this._name = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "name", 1224700491, true));
			this._rewards = new lanvetor.evtedor.defData.TournamentLeagueDef_rewards(haxe.lang.Runtime.getField(value, "rewards", 733865508, true));
		}
		
		
		public lanvetor.evtedor.defData.TournamentLeagueDef_rewards rewards { get {
			return this._get_rewards();
		} }
		
		
		public string name { get {
			return this._get_name();
		} }
		
		
		protected string _get_name( ) {
			return this._name;
		}
		
		
		protected lanvetor.evtedor.defData.TournamentLeagueDef_rewards _get_rewards( ) {
			return this._rewards;
		}
		
		
		protected string _name;
		
		protected lanvetor.evtedor.defData.TournamentLeagueDef_rewards _rewards;
		
	}
}
