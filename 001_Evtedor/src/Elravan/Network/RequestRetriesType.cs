namespace Elravan.Network
{
	/// <summary>
	/// Key of Config.RequestAttemptsTime: the retry delays of one kind of request.
	/// </summary>
	public enum RequestRetriesType
	{
		ServerQuery
	}
}
