using JsonFx.Json;

namespace Elravan.Evtedor.Resources
{
	/// <summary>
	/// A manifest entry: a bundle's name, file on the CDN, size in bytes and the assets it holds.
	/// </summary>
	public class BundleInfo
	{
		[JsonName("name")]
		public string Name { get; set; }

		[JsonName("file")]
		public string File { get; set; }

		[JsonName("size")]
		public long Size { get; set; }

		[JsonName("assets")]
		public string[] Assets { get; set; }
	}

	/// <summary>
	/// Where content comes from (Config.ResourceLoaderType).
	/// </summary>
	public enum ResourceLoaderType
	{
		Resources,
		Local,
		CDN,
		Awx,
		Assetsbundle,
		Rambler,
		AuthServer
	}
}
