namespace lanvetor.evtedor.defData {
	/// <summary>
	/// Resource sale settings: the sale dialog is shown again every forceShowAtSession sessions.
	/// </summary>
	public class ResourceSalesDef {
		public ResourceSalesDef(object value) {
			this._forceShowAtSession = ((int) (global::haxe.lang.Runtime.getField_f(value, "forceShowAtSession", 737691899, true)) );
		}

		public int forceShowAtSession { get { return this._get_forceShowAtSession(); } }

		protected int _forceShowAtSession;

		protected int _get_forceShowAtSession() {
			return this._forceShowAtSession;
		}
	}
}
