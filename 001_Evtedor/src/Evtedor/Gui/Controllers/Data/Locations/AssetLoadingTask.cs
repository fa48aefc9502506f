using System;
using Elravan.Common;
using Elravan.Common.Resources;

namespace Evtedor.Gui.Controllers.Data.Locations
{
    /// <summary>
    /// Queue task that loads one asset; Asset holds it once Complete is called.
    /// </summary>
    public class AssetLoadingTask : ITask<AssetLoadingTask>
    {
        private IResource<UnityEngine.Object> _resource;

        public AssetLoadingTask(IResource<UnityEngine.Object> resource)
        {
            _resource = resource;
        }

        public Action<AssetLoadingTask> Complete { get; set; }
        public Action<AssetLoadingTask> Error { get; set; }

        public UnityEngine.Object Asset { get; private set; }

        public void Start()
        {
            _resource.GetAsset(OnLoaded);
        }

        /// <summary>
        /// A stopped task reports nothing, even if its asset arrives later.
        /// </summary>
        public void Stop()
        {
            _resource = null;
        }

        private void OnLoaded(UnityEngine.Object asset)
        {
            if (_resource == null)
            {
                return;
            }
            Asset = asset;
            var callback = asset != null ? Complete : Error;
            if (callback != null)
            {
                callback(this);
            }
        }
    }
}
