/*
 * Runs the pickup vehicles that carry tribute to the player: "bucks" from the zone and other
 * resources from mines. Resource-sale amounts are carried by pickups too. Once Ready is set,
 * TryGetTribute first sends a pickup for each positive sale entry. It then either brings tribute
 * pickups at once or schedules them after the global map's tribute delay. RunPickups adds pickups
 * only for resources whose tribute plus overfill reaches the configured minimum. When a pickup is
 * collected, the tribute is collected through the global map model and the gain is shown as an
 * effect. Tribute is then requested again, and every pickup departs once all have been collected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;
using Elravan.Resources;
using Evtedor.Fx;
using Evtedor.SharedLogic;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using UnityEngine;

namespace Evtedor.Views.Common
{
    public class PickupsManager : TransportManager
    {
        private const string _pickupPrefabName = "Pickup";
        private readonly ISharedLogic _sharedLogic;
        private readonly IGuiManager _guiManager;
        private readonly ITickScheduler _tickScheduler;
        /// <summary>
        /// Holds at most one pending delay timer; each new TryGetTribute replaces it.
        /// </summary>
        private ITickEvent _tickEvent;

        protected override string PrefabName { get { return _pickupPrefabName; } }

        public PickupsManager(IGuiManager guiManager, IDataCenter dataCenter, ISharedLogic sharedLogic, ITickScheduler tickScheduler, Behaviours.EffectsController effectsController)
            : base(dataCenter, effectsController)
        {
            _guiManager = guiManager;
            _sharedLogic = sharedLogic;
            _tickScheduler = tickScheduler;
        }

        protected override TransportPath GetPath()
        {
            return _dataCenter.LocationView.GetTransportPath<PickupsPath>();
        }

        public override void Dispose()
        {
            if (_tickEvent != null)
            {
                _tickEvent.Dispose();
                _tickEvent = null;
            }
            base.Dispose();
        }

        public void RunPickups()
        {
            if (!GameStateTools.IsOurLocation(GameStateManager.GameState))
            {
                return;
            }

            // Flattens the sorted groups and removes duplicates; here every group holds a single
            // resource.
            var sortedResources = GetSortedTribute().SelectMany(l=>l).Distinct();
            var collectableResources = new List<string>();
            foreach (var res in sortedResources)
            {
                var time = _sharedLogic.TimeProvider.GetTime();
                // "bucks" is the zone tribute; any other name is read as a mine resource.
                var data = res == "bucks" ? _sharedLogic.Queries.GetZoneTribute(time) : _sharedLogic.Queries.GetMinesTribute(res, time);
                // For example, tribute 3 and overfill 2 reach a minimum of 5, so the resource is
                // collectable; with a minimum of 6 it is skipped.
                if (data.overfill + data.tribute >= _sharedLogic.Defs.commonVariables.minTributeAmount)
                {
                    collectableResources.Add(res);
                }
            }

            if (!collectableResources.Any())
            {
                return;
            }

            // Old pickups are cleared only when all have been collected; otherwise AddTransport
            // reuses a matching pickup.
            if (IsAllTransportCollected)
            {
                ClearAllTransport();
            }

            foreach (var resource in collectableResources)
            {
                // One pickup per resource, and these arrive along the path rather than instantly.
                AddTransport(new[] { resource }, false);
            }
        }

        public override void TryGetTribute()
        {
            if(!Ready){
                return;
            }

            if (_sharedLogic.Data.self.resourceSalePickupRes != null)
            {
                foreach (var key in _sharedLogic.Data.self.resourceSalePickupRes.Keys)
                {
                    // Entries of zero or below send no pickup.
                    if (_sharedLogic.Data.self.resourceSalePickupRes[key] <= 0)
                    {
                        continue;
                    }

                    AddTransport(new[] { key }, false);
                }
            }

            var delay = _dataCenter.GlobalMapModel.GetTributeDelay();
            // With a positive delay, tribute pickups come later and not instantly through
            // OnTickComplete; otherwise they are placed instantly now.
            if (delay > 0)
            {
                if (_tickEvent != null)
                {
                    _tickEvent.Dispose();
                }
                _tickEvent = _tickScheduler.AddIn(delay, OnTickComplete);
            }
            else
            {
                GetTribute(true);
            }
        }

        /// <summary>
        /// Each tribute resource forms its own one-element group, so each gets a separate pickup.
        /// </summary>
        protected override IEnumerable<IEnumerable<string>> TributeResources { get { return _dataCenter.GlobalMapModel.GetTributeResources().Select(res => new[] { res}); } }

        /// <summary>
        /// Reads the shared-logic tribute figures instead of the base class's storage checks. A
        /// resource can be both overfilled and collectable.
        /// </summary>
        protected override bool CanCollectTribute(IEnumerable<string> resTypes, out IEnumerable<string> collectableResources, out IEnumerable<string> overfilledResources)
        {
            var collectable = new List<string>();
            var overfilled = new List<string>();
            foreach (var resType in resTypes)
            {
                var time = _sharedLogic.TimeProvider.GetTime();
                var data = resType == "bucks" ? _sharedLogic.Queries.GetZoneTribute(time) : _sharedLogic.Queries.GetMinesTribute(resType, time);
                if (data.overfill > 0)
                {
                    overfilled.Add(resType);
                }
                if (data.tribute > 0)
                {
                    collectable.Add(resType);
                }
            }
            overfilledResources = overfilled;
            collectableResources = collectable;
            return collectable.Count > 0;
        }

        protected override void OnTributeCollected(PickupView transport, string[] collectingResources)
        {
            var resType = collectingResources.First();
            // Read before collecting; for example, 100 before and 130 after shows a gain of 30.
            var oldValue = _dataCenter.PlayerModel.GetResource(resType);
            _dataCenter.GlobalMapModel.CollectTribute(resType,
                gemReceived =>
                {
                    if (!gemReceived)
                    {
                        return;
                    }
                    // The gem effect plays only when the collection callback reports a gem.
                    new GemReceivedEffect(_dataCenter, _guiManager).Play(transport.ResourceEffectsController);
                });

            ShowCollectEffect(transport, new Dictionary<string, int> { { resType, _dataCenter.PlayerModel.GetResource(resType) - oldValue } });
            TryGetTribute();

            if (IsAllTransportCollected)
            {
                var slowdown = false;
                // Once a pickup has Slowdown set, it and every later pickup in the list depart
                // slowed; for example, with the second of three slowed, the first departs normally
                // and the other two slowed, in departure order 1, 2, 3.
                for (var i = 0; i < _transport.Count; i++)
                {
                    var pickup = _transport[i];
                    if (pickup.Slowdown)
                    {
                        slowdown = true;
                    }
                    pickup.Depart(i + 1, slowdown);
                }   
            }
        }

        private void OnTickComplete()
        {
            // The timer is cleared before GetTribute, so a later TryGetTribute starts from no
            // pending timer.
            _tickEvent.Dispose();
            _tickEvent = null;
            GetTribute(false);
        }
    }
}
