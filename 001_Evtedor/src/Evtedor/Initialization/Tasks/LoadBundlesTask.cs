using System;
using System.Collections.Generic;

using Elravan.Common;
using Elravan.Common.Resources;
using Elravan.Log;
using Elravan.Locale;
using Elravan.Resources;

using UnityEngine;

namespace Evtedor.Initialization.Tasks
{
    /// <summary>
    /// Loads the shared resources first, then the fixed list of initial bundles. Progress is
    /// weighted by each bundle's size.
    /// </summary>
    public class LoadBundlesTask : ILoadingTask
    {
        private long _totalSize;
        private string _loadingTextLocale;
        private readonly List<IResource<GameObject>> _sharedResources = new List<IResource<GameObject>>();
        private readonly List<string> _toLoad = new List<string>();
        private readonly Dictionary<string, long> _bundlesSize = new Dictionary<string, long>();
        private readonly Dictionary<string, float> _bundlesProgress = new Dictionary<string, float>();

        public LoadBundlesTask()
        {
        }

        public Action<ILoadingTask> Complete { get; set; }
        public Action<ILoadingTask> Error { get; set; }
        public int Weight
        {
            get { return 100; }
        }

        public string ErrorMsg
        {
            get; private set;
        }

        public string ErrorCode
        {
            get { return "LBST"; }
        }

        public bool SendLoadingEvent
        {
            get { return true; }
        }

        public void Start()
        {
            Tracer.Log("start loading initial bundles", TagType.Critical);

            // _toLoad is only appended here, so calling Start twice would add duplicate names.
            _toLoad.Add("base");
            _toLoad.Add("battleicons");
            _toLoad.Add("flags");
            _toLoad.Add("playermarket");
            _toLoad.Add("heroes1");
            _toLoad.Add("heroes2");
            _toLoad.Add("heroes3");
            _toLoad.Add("heroes4");
            _toLoad.Add("heroes5");
            _toLoad.Add("heroes6");
            _toLoad.Add("consumables");
            _toLoad.Add("premium");
            _toLoad.Add("contracts");
            _toLoad.Add("skins");
            _toLoad.Add("npc");
            _toLoad.Add("news");
            _toLoad.Add("resources");
            _toLoad.Add("chest");
            // This is a format string with one placeholder for the whole percent. LoadingText
            // fills it.
            _loadingTextLocale = Locale.TryGet("loading_bundles_text");
            LoadShared();
        }

        private void LoadShared()
        {
            _sharedResources.Add(ResourceStorage.Instance.Get<GameObject>("SharedShaders"));
            _sharedResources.Add(ResourceStorage.Instance.Get<GameObject>("SharedTextures"));

            // The loop runs over a copy because the callbacks remove entries from
            // _sharedResources, and a callback may fire synchronously during enumeration.
            List<IResource<GameObject>> copy = new List<IResource<GameObject>>(_sharedResources);
            foreach (var sharedResource in copy)
            {
                var resource = sharedResource;
                sharedResource.GetAsset(a =>
                {
                    _sharedResources.Remove(resource);
                    OnSharedResourceLoaded(a);
                });
            }
        }

        private void OnSharedResourceLoaded(GameObject a)
        {
            // The common bundles start only once both shared resources have arrived.
            if (_sharedResources.Count == 0)
            {
                LoadCommon();
            }
        }

        private void LoadCommon()
        {
            _totalSize = 0;

            foreach (var bundleName in _toLoad)
            {
                // Sizes are captured before any load starts, so _totalSize is fixed for the
                // Progress calculation.
                _bundlesSize[bundleName] = ResourceStorage.Instance.GetBundleSize(bundleName);
                _bundlesProgress[bundleName] = 0;
                _totalSize += _bundlesSize[bundleName];
            }

            // Over a copy, as in LoadShared: a bundle already loaded calls BundlesLoaded at once, which removes it from _toLoad.
            foreach (var bundleName in new List<string>(_toLoad))
            {
                ResourceStorage.Instance.LoadBundle(bundleName, BundlesLoaded, OnBundleLoadingProgressChanged);
            }
        }

        private void BundlesLoaded(string s)
        {
            _bundlesProgress[s] = 1;
            // _toLoad shrinks as bundles finish, and Stop unloads only the names still left in it.
            _toLoad.Remove(s);

            if (_toLoad.Count != 0)
            {
                return;
            }

            Tracer.Log("Initial bundles loading done", TagType.Critical);

            if (Complete != null)
            {
                Complete(this);
            }
        }

        private void OnBundleLoadingProgressChanged(string name, float progress)
        {
            _bundlesProgress[name] = progress;
        }

        public float Progress
        {
            get
            {
                // Guards against dividing by zero when nothing has been sized yet or every size is
                // 0.
                if (_totalSize <= 0)
                {
                    return 0;
                }
                long temp = 0;
                foreach (var bundleSize in _bundlesSize.Keys)
                {
                    // Example: bundles of 300 and 100 at progress 0.5 and 1 give 150 + 100 = 250
                    // of 400, which is 0.625.
                    temp += (long) (_bundlesSize[bundleSize]*_bundlesProgress[bundleSize]);
                }

                float progress = (temp/(float) _totalSize);
                return progress;
            }
        }

        public string LoadingText
        {
            get
            {
                float progress = Progress;
                // At zero progress the screen shows no text, not "0".
                if (progress > 0)
                {
                    return string.Format(_loadingTextLocale, (int) (progress*100f));
                }
                return null;
            }
        }

        public void Stop()
        {
            foreach (IResource<GameObject> resource in _sharedResources)
            {
                resource.Dispose();
            }
            foreach (string bundle in _toLoad)
            {
                ResourceStorage.Instance.UnLoadBundle(bundle);
            }
        }
    }
}
