using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common.Resources;
using Elravan.Resources;
using Evtedor.Views;
using Evtedor.Views.Common;
using UnityEngine;

namespace Evtedor.Services.ViewServices.ViewModels
{
    /// <summary>
    /// Sends a builder figure from the builders base to each item under construction and walks it
    /// back when the build thread ends. Builders waiting at the base take the next job.
    /// </summary>
    public class BuildersManager : IDisposable
    {
        private const string BuilderPrefabName = "Builder";

        private readonly Dictionary<int, BuilderView> _working = new Dictionary<int, BuilderView>();
        private readonly List<BuilderView> _idle = new List<BuilderView>();
        private IMapItemView _base;
        private IResource<GameObject> _resource;

        public bool IsInitialized { get { return _base != null; } }

        public void Init(IMapItemView buildersBase)
        {
            _base = buildersBase;
            _resource = ResourceStorage.Instance.Get<GameObject>(BuilderPrefabName);
        }

        /// <summary>
        /// Called on each build thread change of mapItemId: a builder working there goes back to the
        /// base, otherwise one is sent to the item's view. A null view (the item is gone or the
        /// thread count changed) sends nobody.
        /// </summary>
        public void UpdateBuilders(int mapItemId, IMapItemView view)
        {
            if (!IsInitialized)
                return;

            BuilderView builder;
            if (_working.TryGetValue(mapItemId, out builder))
            {
                _working.Remove(mapItemId);
                _idle.Add(builder);
                builder.EndWork(_base);
                return;
            }
            if (view == null)
                return;

            builder = _idle.FirstOrDefault();
            if (builder != null)
            {
                _idle.Remove(builder);
                _working.Add(mapItemId, builder);
                builder.StartWork(view, null);
                return;
            }
            _resource.GetAsset(prefab =>
            {
                var builderObject = UnityEngine.Object.Instantiate(prefab);
                GameObjectManager.Instance.MoveToParent(GoType.Location, builderObject.transform);
                var newBuilder = builderObject.GetComponent<BuilderView>();
                newBuilder.Released += OnReleased;
                _working.Add(mapItemId, newBuilder);
                newBuilder.StartWork(view, _base);
            });
        }

        public void Dispose()
        {
            foreach (var builder in _working.Values.Concat(_idle))
            {
                builder.Released -= OnReleased;
                UnityEngine.Object.Destroy(builder.gameObject);
            }
            _working.Clear();
            _idle.Clear();
            if (_resource != null)
                _resource.Dispose();
            _resource = null;
            _base = null;
        }

        private void OnReleased(BuilderView builder)
        {
            builder.Released -= OnReleased;
            _idle.Remove(builder);
        }
    }
}
