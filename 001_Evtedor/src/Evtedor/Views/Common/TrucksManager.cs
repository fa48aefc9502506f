/*
 * Runs the pickup trucks for clan war rewards. Each key of the unused clan war resources becomes a
 * one-resource tribute group, and a group is collectable while its storage still takes one unit.
 * Each collection spends the rewards through the clan manager, shows the gain and asks for the
 * next tribute; once all transport is collected, the trucks depart in turn.
 */
using System.Linq;

using Evtedor.Common;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Gui.Controllers;
using Evtedor.Views.Behaviours;
using UnityEngine;
using System.Collections.Generic;
using Elravan.Resources;

namespace Evtedor.Views.Common
{
    public class TrucksManager : TransportManager
    {
        public TrucksManager(IDataCenter dataCenter, EffectsController effectsController)
            : base(dataCenter, effectsController)
        {
        }

        protected override string PrefabName { get { return "Pickup"; } }

		protected override TransportPath GetPath()
		{
			return _dataCenter.LocationView.GetTransportPath<PickupsPath>();
		}

        protected override IEnumerable<IEnumerable<string>> TributeResources
        {
            get
            {
                // With no unused resources an empty list is returned, so no tribute is offered.
                var tribute = _dataCenter.ClanManager.GetClanWarUnusedResources();
                if(tribute != null)
                return tribute.GetData().Keys
                    .Select(res => new string[] { res });
                return new List<IEnumerable<string>>();
            }
        }

        public override void TryGetTribute()
        {
            if(!Ready)
                return;
            
            GetTribute(true);
        }

        protected override bool CanCollectTribute(IEnumerable<string> resTypes, out IEnumerable<string> collectableResources,
            out IEnumerable<string> overfilledResources)
        {
            var proper = new List<string>();
            var overfilled = new List<string>();

            var tribute = _dataCenter.ClanManager.GetClanWarUnusedResources();

            foreach(var resType in resTypes)
            {
                // One resource can land in both lists: it is overfilled when its whole unused
                // amount would fill storage, and still proper when at least one unit fits.
                if(_dataCenter.ClanManager.IsStorageFilledForTribute(resType, tribute[resType]))
                    overfilled.Add(resType);
                if(!_dataCenter.ClanManager.IsStorageFilledForTribute(resType, 1))
                    proper.Add(resType);
            }

            collectableResources = proper;
            overfilledResources = overfilled;

            return proper.Count > 0;
        }

        protected override void OnTributeCollected(PickupView transport, string[] collectingResources)
        {
            var resType = collectingResources.First();
            // Reading the amount before spending lets the effect show the gain; 120 before and 150
            // after shows 30.
            var prevValue = _dataCenter.ClanManager.GetResource(resType);

            _dataCenter.ClanManager.UseClanWarRewards(resType, () =>
            {
                ShowCollectEffect(transport, new Dictionary<string, int>
                {
                    {resType, _dataCenter.ClanManager.GetResource(resType) - prevValue}
                });

                TryGetTribute();

                if(IsAllTransportCollected)
                {
                    // Delays run 1, 2, 3 by index, and once any truck asks for slowdown it and
                    // every later truck depart slowed. For example, slowdown on the second of
                    // three trucks slows trucks two and three.
                    var slowdown = false;
                    var departDelay = 0;
                    for(var i = 0; i < _transport.Count; i++)
                    {
                        var pickupView = _transport[i];
                        if(pickupView.Slowdown)
                            slowdown = true;
                        pickupView.Depart(++departDelay, slowdown);
                    }
                }
            });
        }
    }
}
