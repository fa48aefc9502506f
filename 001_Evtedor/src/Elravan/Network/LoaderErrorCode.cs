namespace Elravan.Network
{
	/// <summary>
	/// Why a web request failed.
	/// </summary>
	public enum LoaderErrorCode
	{
		None,
		NetworkError,
		Timeout,
		HttpError,
		BadData,
		ServerError
	}
}
