/*
 * Reads one subscription bonus: points is read unconditionally, while chestId and desc are read
 * only when the input has a property of that name.
 */
namespace lanvetor.evtedor.defData {
	public class SubscriptionBonusDef {
		public SubscriptionBonusDef( object value ) {
			// When the property is absent, chestId or desc stays null, so readers must check for
			// null.
			if (haxe.root.Reflect.hasField(value, "chestId")) {
				this._chestId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "chestId", 499046652, true));
			}
			
			if (haxe.root.Reflect.hasField(value, "desc")) {
				this._desc = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "desc", 1114005073, true));
			}
			
			// Truncated toward zero by the int cast, so a points value of 10.8 is stored as 10.
			this._points = (int)haxe.lang.Runtime.getField_f(value, "points", 1999508003, true);
		}
		
		
		public int points { get {
			return this._get_points();
		} }
		
		
		public string desc { get {
			return this._get_desc();
		} }
		
		
		public string chestId { get {
			return this._get_chestId();
		} }
		
		
		protected string _get_chestId( ) {
			return this._chestId;
		}
		
		
		protected string _get_desc( ) {
			return this._desc;
		}
		
		
		protected int _get_points( ) {
			return this._points;
		}
		
		
		protected string _chestId;
		
		protected string _desc;
		
		protected int _points;
		
	}
}
