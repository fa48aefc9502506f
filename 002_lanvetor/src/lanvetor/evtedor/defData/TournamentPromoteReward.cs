/*
 * Holds an optional chest id and an optional integer named real. Each is set only when the input
 * has that property, and real is an int?, so an absent value reads as null rather than 0.
 */
namespace lanvetor.evtedor.defData {
	public class TournamentPromoteReward {
		public TournamentPromoteReward( object value ) {
			if (haxe.root.Reflect.hasField(value, "chestId")) {
				this._chestId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "chestId", 499046652, true));
			}
			
			if (haxe.root.Reflect.hasField(value, "real")) {
				this._real = ((int?) (haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "real", 1269255006, true))) );
			}
			
		}
		
		
		public int? real { get {
			return this._get_real();
		} }
		
		
		public string chestId { get {
			return this._get_chestId();
		} }
		
		
		protected string _get_chestId( ) {
			return this._chestId;
		}
		
		
		protected int? _get_real( ) {
			return this._real;
		}
		
		
		protected string _chestId;
		
		protected int? _real;
		
	}
}
