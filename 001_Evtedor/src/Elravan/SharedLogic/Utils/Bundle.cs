namespace Elravan.SharedLogic.Utils
{
	/// <summary>
	/// A content bundle as it is being loaded; ErrorCode holds a LoaderErrorCode once it failed.
	/// </summary>
	public class Bundle
	{
		public Bundle(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }
		public int ErrorCode { get; set; }
		public bool Loaded { get; set; }
		public float Progress { get; set; }
	}
}
