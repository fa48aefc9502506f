/*
 * Reads one required string, the resource type, from a raw object and exposes it through a
 * read-only property.
 */
namespace lanvetor.evtedor.defData {
	/// <summary>
	/// Perk kind that acts on one resource.
	/// </summary>
	public class ResourceTypePerkDef {
		public ResourceTypePerkDef(object value) {
			this._resourceType = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "resourceType", 342620840, true));
		}

		public string resourceType { get { return this._get_resourceType(); } }

		protected string _resourceType;

		protected string _get_resourceType() {
			return this._resourceType;
		}
	}
}
