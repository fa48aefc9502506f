/*
 * Base for vehicles that carry resources across the location. TransportManager keeps the live
 * PickupView list and one loaded prefab per group's first resource. Subclasses supply the prefab
 * name, the path, the tribute resources and what happens on collection. AddTransport reuses a
 * pickup that already covers the requested resources. Otherwise it waits for level data, loads the
 * prefab and spawns a pickup at the next index. Each pickup's collect and storage-filled events
 * are routed back into the manager. Dispose clears all pickups and then releases every loaded
 * prefab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common.Resources;
using Evtedor.Fx;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Views.Behaviours;
using UnityEngine;
using Elravan.Resources;

namespace Evtedor.Views.Common
{
    /// <summary>
    /// A component with no members.
    /// </summary>
    public class Transport : MonoBehaviour
    {
    }

    public abstract class TransportManager : IDisposable
    {
        /// <summary>
        /// Forwarded with the resource list whenever any pickup reports a full storage.
        /// </summary>
        public event Action<IEnumerable<string>> StorageFilled;

        /// <summary>
        /// List position is the arrival index each pickup was given.
        /// </summary>
        protected readonly List<PickupView> _transport = new List<PickupView>();
        protected readonly IDataCenter _dataCenter;
        protected readonly EffectsController _effectsController;

        /// <summary>
        /// Keyed by a group's first resource; requesting that resource again releases the older
        /// asset first.
        /// </summary>
        private readonly Dictionary<string, IResource<GameObject>> _resources = new Dictionary<string, IResource<GameObject>>();
        protected abstract string PrefabName { get; }
        public abstract void TryGetTribute();
        protected abstract TransportPath GetPath();

        /// <summary>
        /// Publicly set; PickupsManager sends nothing before it is true.
        /// </summary>
        public bool Ready { get; set; }

        protected TransportManager(IDataCenter dataCenter, EffectsController effectsController)
        {
            _dataCenter = dataCenter;
            _effectsController = effectsController;
        }

        public virtual void Dispose()
        {
            ClearAllTransport();
            // The keys are copied first because DisposePickupResource removes entries, which would
            // break enumeration of the dictionary.
            var names = new string[_resources.Keys.Count];
            _resources.Keys.CopyTo(names, 0);
            foreach (var name in names)
            {
                DisposePickupResource(name);
            }
        }

        protected void DisposePickupResource(string resType)
        {
            if (_resources.ContainsKey(resType))
            {
                // A null entry is still removed from the dictionary.
                if (_resources[resType] != null)
                {
                    _resources[resType].Dispose();
                }
                _resources.Remove(resType);
            }
        }
        /// <summary>
        /// True for an empty list as well, so clearing then does nothing.
        /// </summary>
        protected bool IsAllTransportCollected { get { return _transport.All(pickup => pickup.Collected); } }

        protected abstract IEnumerable<IEnumerable<string>> TributeResources { get; }

        /// <summary>
        /// A resource counts as overfilled when storage is full for the amount held at the dock,
        /// and as collectable while storage still has room for one unit.
        /// </summary>
        protected virtual bool CanCollectTribute(IEnumerable<string> resTypes, out IEnumerable<string> collectableResources, out IEnumerable<string> overfilledResources)
        {
            var collectable = new List<string>();
            var overfilled = new List<string>();
            foreach (var resType in resTypes)
            {
                if (_dataCenter.GlobalMapModel.IsStorageFilledForTribute(resType, _dataCenter.PlayerModel.DockResources[resType]))
                {
                    overfilled.Add(resType);
                }
                if (!_dataCenter.GlobalMapModel.IsStorageFilledForTribute(resType, 1))
                {
                    collectable.Add(resType);
                }
            }
            overfilledResources = overfilled;
            collectableResources = collectable;
            return collectable.Count > 0;
        }

        protected void ShowCollectEffect(PickupView transport, Dictionary<string, int> values)
        {
            transport.ResourceEffectsController.CreateEffect(EffectType.GrabResource, values.Keys.ToArray());
            // The GUI effect looks up each amount by the enumerator's current resource, so values
            // must hold every key passed in.
            transport.ResourceEffectsController.CreateEffect(EffectType.GrabResourceGui, values.Keys.ToArray(), go => ResourceEffectsController.PlayGrabResourceGuiEffect(go, transport.ResourceEffectsController.ResourceEnumerator.Current, values[transport.ResourceEffectsController.ResourceEnumerator.Current]));
        }

        protected abstract void OnTributeCollected(PickupView pickupView, string[] collectingResources);

        private void OnStorageFilledForTribute(IEnumerable<string> message)
        {
            if (StorageFilled != null)
            {
                StorageFilled(message);
            }
        }


        protected void ClearAllTransport()
        {
            // The ref only nulls the lambda's local copy; the list itself is emptied next.
            _transport.ForEach(p => ClearTransport(ref p));

            _transport.Clear();
        }

        private void ClearTransport(ref PickupView transport)
        {
            transport.Collect -= OnTributeCollected;
            transport.StorageFilled -= OnStorageFilledForTribute;
            if (transport != null && transport.gameObject != null)
            {
                UnityEngine.Object.Destroy(transport.gameObject);
            }

            transport = null;
        }

        protected virtual PickupView GetExistingPickup(string[] resTypes)
        {
            // Returns the first pickup holding every requested resource; for example, ["gold"]
            // matches a pickup carrying ["gold", "oil"].
            return _transport.FirstOrDefault(p => resTypes.All(res => p.ResourceTypes.Contains(res)));
        }

        protected void AddTransport(string[] resTypes, bool instantly)
        {
            // A null or empty request spawns nothing.
            if (resTypes == null || resTypes.Length <= 0)
            {
                return;
            }
            // The path is on the location's level: a vehicle asked for before the level has loaded
            // (a map's LocationChanged, which the level's loading follows) comes once it has.
            if (_dataCenter.LocationView.LevelData == null)
            {
                Action arrive = null;
                // The handler removes itself before retrying, so it runs only once; it is declared
                // before assignment so the lambda can refer to itself.
                arrive = () => { _dataCenter.LocationView.LevelLoadDone -= arrive; AddTransport(resTypes, instantly); };
                _dataCenter.LocationView.LevelLoadDone += arrive;
                return;
            }

            // An existing pickup gets fresh data and is marked not collected instead of spawning a
            // second vehicle.
            var existingPickup = GetExistingPickup(resTypes);
            if (existingPickup != null)
            {
                existingPickup.SetData(_effectsController, CanCollectTribute, resTypes);
                existingPickup.Collected = false;
                return;
            }
            DisposePickupResource(resTypes[0]);
            IResource<GameObject> loadingAsset = ResourceStorage.Instance.Get<GameObject>(PrefabName);
            _resources.Add(resTypes[0], loadingAsset);
            // Spawning happens in the load callback, so the index is the count of pickups present
            // at that moment.
            loadingAsset.GetAsset((pickupPrefab) =>
            {
                var pickupObject = UnityEngine.Object.Instantiate(pickupPrefab);
                GameObjectManager.Instance.MoveToParent(GoType.Location, pickupObject.transform);
                pickupObject.name = PrefabName + _transport.Count;
                var pickup = pickupObject.GetComponent<PickupView>();
                pickup.SetData(_effectsController, CanCollectTribute, resTypes);
                // Arrives along the subclass's path at its index, either instantly or by driving
                // in.
                pickup.Arrive(GetPath(), _transport.Count, instantly);
                pickup.Collect += OnTributeCollected;
                pickup.StorageFilled += OnStorageFilledForTribute;
                _transport.Add(pickup);
            });
        }

        protected IEnumerable<IEnumerable<string>> GetSortedTribute()
        {
            var tributeResources = TributeResources;
            // Sorted by each group's first resource in the player resource order, which fixes the
            // vehicle order; First throws on an empty group.
            var sortedResources = tributeResources.OrderBy(l => l.First(), Comparers.PlayerResources);
            return sortedResources;
        }

        protected void GetTribute(bool instantly)
        {
            if (!GameStateTools.IsOurLocation(GameStateManager.GameState))
            {
                return;
            }

            // Only the player's own location gets tribute pickups.
            var sortedResources = GetSortedTribute();
            if (!sortedResources.Any())
            {
                return;
            }

            // Old pickups are dropped only when every one has been collected.
            if (IsAllTransportCollected)
            {
                ClearAllTransport();
            }

            foreach (var resource in sortedResources)
            {
                // Null or empty groups are skipped.
                if (resource != null && resource.Any())
                {
                    AddTransport(resource.ToArray(), instantly);
                }
            }
        }
    }
}
