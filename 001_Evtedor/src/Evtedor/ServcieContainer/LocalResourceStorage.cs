using Elravan.Common.Resources;
using Elravan.Evtedor.Resources;
using Elravan.Resources;

namespace Evtedor.ServcieContainer
{
	/// <summary>
	/// The resource storage used before content is set up: assets from the engine's resources, no
	/// bundles.
	/// </summary>
	public class LocalResourceStorage : IResourceStorage
	{
		private readonly ResourceStorage _storage = new ResourceStorage(new LocalBundleProvider(), false);

		public IResource<T> Get<T>(string name) where T : UnityEngine.Object
		{
			return _storage.Get<T>(name);
		}

		private class LocalBundleProvider : BundleProvider
		{
			public LocalBundleProvider() : base(null)
			{
			}

			public override void LoadBundle(string bundleName, System.Action<float> progress, System.Action<Elravan.Network.LoaderErrorCode, string> done)
			{
				done(Elravan.Network.LoaderErrorCode.None, null);
			}
		}
	}
}
