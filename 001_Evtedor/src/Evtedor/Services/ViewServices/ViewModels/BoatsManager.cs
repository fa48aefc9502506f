using System.Collections.Generic;
using System.Linq;
using Evtedor.Services.ModelServices;
using Evtedor.Views;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;

namespace Evtedor.Services.ViewServices.ViewModels
{
    /// <summary>
    /// The path the boats sail along to the dock.
    /// </summary>
    public class BoatsPath : TransportPath
    {
    }

    /// <summary>
    /// Brings the dock resources (the clan war rewards) in one boat; collecting it collects all of
    /// them at once.
    /// </summary>
    public class BoatsManager : TransportManager
    {
        public BoatsManager(IDataCenter dataCenter, EffectsController effectsController)
            : base(dataCenter, effectsController)
        {
        }

        protected override string PrefabName { get { return "Boat"; } }

        protected override TransportPath GetPath()
        {
            return _dataCenter.LocationView.GetTransportPath<BoatsPath>();
        }

        protected override IEnumerable<IEnumerable<string>> TributeResources
        {
            get
            {
                var dockResources = _dataCenter.PlayerModel.DockResources;
                var resources = dockResources == null ? new string[0] : dockResources.Where(res => res.Value > 0).Select(res => res.Key).ToArray();
                return resources.Length > 0 ? new[] { resources } : new string[0][];
            }
        }

        /// <summary>
        /// A new reward at the dock sends a boat.
        /// </summary>
        public void Init()
        {
            _dataCenter.PlayerModel.ClanWarRewardGot += OnClanWarRewardGot;
        }

        public override void TryGetTribute()
        {
            if (!Ready)
                return;

            GetTribute(true);
        }

        protected override void OnTributeCollected(PickupView transport, string[] collectingResources)
        {
            var prevValues = collectingResources.ToDictionary(res => res, res => _dataCenter.PlayerModel.GetResource(res));
            _dataCenter.PlayerModel.CollectClanWarReward();
            ShowCollectEffect(transport, prevValues.ToDictionary(res => res.Key, res => _dataCenter.PlayerModel.GetResource(res.Key) - res.Value));

            if (IsAllTransportCollected)
            {
                // Once a boat is slowed, every boat after it departs slowed as well.
                for (var i = 0; i < _transport.Count; i++)
                    _transport[i].Depart(i + 1, _transport.Take(i + 1).Any(boat => boat.Slowdown));
            }
        }

        public override void Dispose()
        {
            _dataCenter.PlayerModel.ClanWarRewardGot -= OnClanWarRewardGot;
            base.Dispose();
        }

        private void OnClanWarRewardGot(Dictionary<string, int> resources)
        {
            TryGetTribute();
        }
    }
}
