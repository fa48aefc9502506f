using System;
using System.Collections.Generic;
using Elravan.Common.Resources;
using Elravan.Evtedor.Resources;
using Elravan.Log;
using Elravan.Network;
using Elravan.SharedLogic.Utils;

namespace Elravan.Resources
{
	/// <summary>
	/// The game's assets: bundles are loaded through the provider, assets are given by name and
	/// counted while in use, so unused ones can be unloaded.
	/// </summary>
	public class ResourceStorage : IResourceStorage
	{
		private readonly BundleProvider _provider;
		private readonly Dictionary<string, Bundle> _bundles = new Dictionary<string, Bundle>();
		private readonly Dictionary<string, int> _counters = new Dictionary<string, int>();

		public ResourceStorage(BundleProvider provider) : this(provider, true)
		{
		}

		/// <summary>
		/// A storage that is not the main one leaves Instance as it is.
		/// </summary>
		internal ResourceStorage(BundleProvider provider, bool main)
		{
			_provider = provider;
			if (main)
				Instance = this;
		}

		public static ResourceStorage Instance { get; private set; }

		public event Action<Bundle> BundleLoadError;

		/// <summary>
		/// No name (an icon a definition leaves out) gives no resource: callers test the result for null.
		/// </summary>
		public IResource<T> Get<T>(string name) where T : UnityEngine.Object
		{
			if (name == null)
				return null;
			int count;
			_counters.TryGetValue(name, out count);
			_counters[name] = count + 1;
			return new Resource<T>(this, name);
		}

		/// <summary>
		/// loaded gets the bundle's name; progress its name and a part done from 0 to 1. A bundle
		/// already loaded calls back at once.
		/// </summary>
		public void LoadBundle(string name, Action<string> loaded, Action<string, float> progress)
		{
			Bundle bundle;
			if (_bundles.TryGetValue(name, out bundle) && bundle.Loaded)
			{
				if (loaded != null)
					loaded(name);
				return;
			}
			bundle = new Bundle(name);
			_bundles[name] = bundle;
			_provider.LoadBundle(name, p =>
			{
				bundle.Progress = p;
				if (progress != null)
					progress(name, p);
			}, (code, error) =>
			{
				if (_bundles.ContainsKey(name) && _bundles[name] != bundle)
					return;
				if (code != LoaderErrorCode.None)
				{
					bundle.ErrorCode = (int) code;
					Tracer.LogError("Bundle " + name + " failed: " + error, TagType.Resources);
					if (BundleLoadError != null)
						BundleLoadError(bundle);
					return;
				}
				bundle.Loaded = true;
				if (loaded != null)
					loaded(name);
			});
		}

		public void UnLoadBundle(string name)
		{
			_bundles.Remove(name);
		}

		public long GetBundleSize(string name)
		{
			var info = _provider.GetInfo(name);
			return info != null ? info.Size : 0;
		}

		public string GetBundleByResourceName(string resourceName)
		{
			return _provider.GetBundleByResourceName(resourceName);
		}

		public string[] GetBundleResourcesList(string bundleName)
		{
			var info = bundleName != null ? _provider.GetInfo(bundleName) : null;
			return info != null && info.Assets != null ? info.Assets : new string[0];
		}

		public void ClearCounters()
		{
			_counters.Clear();
		}

		public void UnloadUnused()
		{
			_provider.UnloadUnused();
		}

		public void Uninit()
		{
			_bundles.Clear();
			_counters.Clear();
			BundleLoadError = null;
		}

		private void Release(string name)
		{
			int count;
			if (_counters.TryGetValue(name, out count))
			{
				if (count > 1)
					_counters[name] = count - 1;
				else
					_counters.Remove(name);
			}
		}

		private class Resource<T> : IResource<T> where T : UnityEngine.Object
		{
			private readonly ResourceStorage _storage;
			private T _asset;
			private bool _disposed;

			public Resource(ResourceStorage storage, string name)
			{
				_storage = storage;
				ResourceName = name;
			}

			public string ResourceName { get; private set; }

			public T Asset
			{
				get { return _asset ?? (_asset = _storage._provider.LoadAsset<T>(ResourceName)); }
			}

			public void GetAsset(Action<T> callback)
			{
				var asset = Asset;
				if (asset == null)
					Tracer.LogWarning("Resource not found: " + ResourceName, TagType.Resources);
				if (callback != null)
					callback(asset);
			}

			public void Dispose()
			{
				if (_disposed)
					return;
				_disposed = true;
				_asset = null;
				_storage.Release(ResourceName);
			}
		}
	}
}
