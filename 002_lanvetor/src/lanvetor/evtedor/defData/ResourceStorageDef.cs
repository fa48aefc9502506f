namespace lanvetor.evtedor.defData {
	/// <summary>
	/// Plain resource storage map item.
	/// </summary>
	public class ResourceStorageDef : ResourceStorageBaseDef {
		public ResourceStorageDef(object value) : base(value) {
		}
	}
}
