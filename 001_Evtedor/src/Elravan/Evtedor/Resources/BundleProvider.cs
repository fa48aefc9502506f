using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JsonFx.Json;
using UnityEngine;

namespace Elravan.Evtedor.Resources
{
	/// <summary>
	/// Knows the bundles of the manifest and loads them; the assets themselves are then taken from
	/// the engine's resources by name.
	/// </summary>
	public abstract class BundleProvider
	{
		private readonly Dictionary<string, BundleInfo> _bundles;

		protected BundleProvider(StringBuilder manifest)
		{
			var text = manifest != null ? manifest.ToString() : string.Empty;
			var infos = string.IsNullOrEmpty(text) ? new BundleInfo[0] : JsonReader.Deserialize<BundleInfo[]>(text);
			_bundles = infos.ToDictionary(b => b.Name);
		}

		public BundleInfo GetInfo(string bundleName)
		{
			BundleInfo info;
			return _bundles.TryGetValue(bundleName, out info) ? info : null;
		}

		public string GetBundleByResourceName(string resourceName)
		{
			var info = _bundles.Values.FirstOrDefault(b => b.Assets != null && b.Assets.Contains(resourceName));
			return info != null ? info.Name : null;
		}

		/// <summary>
		/// done gets null on success, else a LoaderErrorCode and its message.
		/// </summary>
		public abstract void LoadBundle(string bundleName, Action<float> progress, Action<Network.LoaderErrorCode, string> done);

		public virtual T LoadAsset<T>(string name) where T : UnityEngine.Object
		{
			return UnityEngine.Resources.Load<T>(name);
		}

		public virtual void UnloadUnused()
		{
			UnityEngine.Resources.UnloadUnusedAssets();
		}
	}
}
