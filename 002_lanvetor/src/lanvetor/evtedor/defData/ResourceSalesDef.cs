/*
 * Reads resource sale settings from a raw object: one int scalar and a two-level map from resource
 * name to entries keyed by amount. Both fields are required.
 */
namespace lanvetor.evtedor.defData {
	/// <summary>
	/// Resource sale settings: how a sale is shown for each resource by amount; the sale dialog is shown again every forceShowAtSession sessions.
	/// </summary>
	public class ResourceSalesDef {
		public ResourceSalesDef(object value) {
			// getField_f gives a double and the int cast truncates, so 3.0 and 3.8 both become 3.
			this._forceShowAtSession = ((int) (global::haxe.lang.Runtime.getField_f(value, "forceShowAtSession", 737691899, true)) );
			// The outer key stays the raw resource name. Inner string keys go through Std.parseInt
			// and toInt, so a key "1000" becomes int 1000. Each inner value is wrapped in a
			// ResourceSalesDef_resources_value.
			this._resources = new global::lanvetor.DispatchingDictionary<string, global::System.Collections.Generic.Dictionary<int, ResourceSalesDef_resources_value>, global::System.Collections.Generic.Dictionary<int, ResourceSalesDef_resources_value>>(k => k, v => new global::lanvetor.DispatchingDictionary<int, ResourceSalesDef_resources_value, ResourceSalesDef_resources_value>(k => global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k)), v => new ResourceSalesDef_resources_value(v), v), global::haxe.lang.Runtime.getField(value, "resources", 967890917, true));
		}

		public int forceShowAtSession { get { return this._get_forceShowAtSession(); } }

		protected int _forceShowAtSession;

		protected int _get_forceShowAtSession() {
			return this._forceShowAtSession;
		}

		public global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<int, ResourceSalesDef_resources_value>> resources { get { return this._get_resources(); } }

		protected global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<int, ResourceSalesDef_resources_value>> _resources;

		protected global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<int, ResourceSalesDef_resources_value>> _get_resources() {
			return this._resources;
		}
	}
}
