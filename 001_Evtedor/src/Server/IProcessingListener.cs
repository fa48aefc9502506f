using Elravan.Network;

namespace Server
{
	/// <summary>
	/// Told of every answer that the processing queue gets from the server.
	/// </summary>
	public interface IProcessingListener
	{
		void ProcessingAction(UrlType type);
	}
}
