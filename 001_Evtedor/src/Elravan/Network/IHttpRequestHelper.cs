namespace Elravan.Network
{
	/// <summary>
	/// What requests need from the application's config: addresses and the client's identity.
	/// </summary>
	public interface IHttpRequestHelper
	{
		string GetUrl(UrlType urlType);
		string Version { get; }
		string Platform { get; }
		/// <summary>
		/// The current language's shortcut (Config.Lang, set by InitLocalesTask).
		/// </summary>
		string Lang { get; }
	}
}
