/*
 * Holds one clan base entry read from a raw object: two integers and four strings. All of them are
 * set in the constructor and exposed only through read-only properties.
 */
namespace lanvetor.evtedor.defData {
	public class ClanHhBaseDef {
		public ClanHhBaseDef(object value) {
			// The numeric reader returns a double, and the cast truncates toward zero, so 3.8 is
			// stored as league 3.
			this._league       =                           ( (int)(haxe.lang.Runtime.getField_f(value, "league", 376426415, true)) );
			this._level        =                           ( (int)(haxe.lang.Runtime.getField_f(value, "level", 1919096196, true)) );
			// Text fields are converted with the runtime's toString rather than a C# cast, since
			// getField returns an untyped object.
			this._location     =                                 (   haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "location", 1699114549, true)) );
			this._name         =                                 (   haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "name", 1224700491, true)) );
			this._playerName   =                                 (   haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "playerName", 734088780, true)) );
			this._userId       =      (   haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "userId", 1106197254, true)) );
		}
		
		
		protected int _league;
		
		protected int _level;
		
		protected string _location;
		
		protected string _name;
		
		protected string _playerName;
		
		protected string _userId;
		
		/// <summary>
		/// Each property forwards to a non-virtual protected getter that returns the field
		/// unchanged. Subclasses can assign the protected fields but cannot override the getters.
		/// </summary>
		public string userId {
			get {
				return this._get_userId();
			}
			
		}
		
		
		public string playerName {
			get {
				return this._get_playerName();
			}
			
		}
		
		
		public string name {
			get {
				return this._get_name();
			}
			
		}
		
		
		public string location {
			get {
				return this._get_location();
			}
			
		}
		
		
		public int level {
			get {
				return this._get_level();
			}
			
		}
		
		
		public int league {
			get {
				return this._get_league();
			}
			
		}
		
		
		protected int _get_league() {
			return this._league;
		}
		
		
		protected int _get_level() {
			return this._level;
		}
		
		
		protected string _get_location() {
			return this._location;
		}
		
		
		protected string _get_name() {
			return this._name;
		}
		
		
		protected string _get_playerName() {
			return this._playerName;
		}
		
		
		protected string _get_userId() {
			return this._userId;
		}
		
	}
}
