/*
 * Pairs a resource name, converted with Runtime.toString, with an hqLevel truncated to an int.
 * Both are read without a presence check in the constructor and are then only returned by their
 * properties.
 */
namespace lanvetor.evtedor.defData {
	public class TriggeredResourceSaleSettings {
		public TriggeredResourceSaleSettings( object value ) {
			this._hqLevel = (int)haxe.lang.Runtime.getField_f(value, "hqLevel", 412912059, true);
			this._resource = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "resource", 312499406, true));
		}
		
		
		public string resource { get {
			return this._get_resource();
		} }
		
		
		public int hqLevel { get {
			return this._get_hqLevel();
		} }
		
		
		protected int _get_hqLevel( ) {
			return this._hqLevel;
		}
		
		
		protected string _get_resource( ) {
			return this._resource;
		}
		
		
		protected int _hqLevel;
		
		protected string _resource;
		
	}
}
