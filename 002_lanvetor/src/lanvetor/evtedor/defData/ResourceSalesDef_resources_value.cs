namespace lanvetor.evtedor.defData {
	/// <summary>
	/// How a resource sale of at least a given amount is shown: its icon and name.
	/// </summary>
	public class ResourceSalesDef_resources_value {
		public ResourceSalesDef_resources_value(object value) {
			this._icon = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "icon", 1169352569, true));
			this._name = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "name", 1224700491, true));
		}

		public string icon { get { return this._get_icon(); } }

		protected string _icon;

		protected string _get_icon() {
			return this._icon;
		}

		public string name { get { return this._get_name(); } }

		protected string _name;

		protected string _get_name() {
			return this._name;
		}
	}
}
