namespace Elravan.Native.DeviceInfo
{
	/// <summary>
	/// Gives the device's ODIN key, the id a device account is registered under.
	/// </summary>
	public interface IOdinProvider
	{
		string GetOdin();
	}
}
