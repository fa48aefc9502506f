/*
 * Builds the view component for a map item model. The model's exact runtime type is looked up in a
 * fixed table of model-to-view types, and that view component is added to the caller's GameObject.
 * The new view is initialised with the services stored by the constructor and with a damage proxy
 * wrapping the model. The GameObject is then moved to the "Interactive" layer. Every view made by
 * one factory gets the same scheduler, data center, GUI manager and item-swap flag.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Evtedor.Views;
using Evtedor.Models;
using Evtedor.Models.ClanBase;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Views.ClanBase;
using UnityEngine;

namespace Evtedor.Views.Common
{
    public class MapItemViewFactory : IMapItemViewFactory
    {
		private readonly Elravan.Common.ITickScheduler _tickScheduler;
		private readonly IGuiManager _guiManager;
		private readonly IDataCenter _dataCenter;
	    /// <summary>
	    /// Passed unchanged to every view's Init; the factory itself never reads it.
	    /// </summary>
	    private readonly bool _allowItemSwap;
        /// <summary>
        /// Keys are matched by exact runtime type, so a subclass of a listed model has no entry and
        /// Create throws for it.
        /// </summary>
        private readonly Dictionary<Type, Type> _map = new Dictionary<Type, Type>
        {
            { typeof(HeadquartersModel), typeof(HeadquartersView)},
            { typeof(OutpostModel), typeof(OutpostView)},
            { typeof(ResGeneratorModel), typeof(ResGeneratorView)},
            { typeof(CommandPostModel), typeof(CommandPostView)},
            { typeof(ResStorageModel), typeof(ResourceStorageView)},
            { typeof(TrainingGroundModel), typeof(TrainingGroundView)},
            { typeof(DockModel), typeof(DockView)},
            { typeof(SniperTowerModel), typeof(SniperTowerView)},
			{ typeof(BuildersBaseModel), typeof(BuildersBaseView)},
            { typeof(HeroPlaceModel), typeof(HeroPlaceView)},
			{ typeof(MercenaryCenterModel), typeof(MercenaryCenterView)},
            { typeof(AcademyModel), typeof(AcademyView)},
            { typeof(SafeBoxModel), typeof(SafeBoxView)},
            { typeof(ObstacleModel), typeof(ObstacleView)},
            { typeof(MineModel), typeof(MineView)},
            { typeof(RocketLauncherModel), typeof(RocketLauncherView)},
            { typeof(TimeTowerModel), typeof(TimeTowerView)},
            { typeof(FlameGunModel), typeof(FlameGunView)},
            { typeof(SupplyMapItemModel), typeof(SupplyMapItemView)},
			{ typeof(HeroTombModel), typeof(HeroTombView)},
			{ typeof(DeployTransportModel), typeof(DeployTransportView)},
            //Clan base
            { typeof(ClanHeadquartersModel), typeof(ClanHeadquartersView)},
            { typeof(ClanFactoryModel), typeof(ClanFactoryView)},
            { typeof(ClanClubModel), typeof(ClanClubView)},
            { typeof(ClanLockedAreaModel), typeof(ClanLockedAreaView)},
			{ typeof(AirportModel), typeof(AirportView)},
            { typeof(BlackMarketModel), typeof(BlackMarketView)},
            { typeof(WorkshopModel), typeof(WorkshopView)},
            { typeof(GuerillaFacilityModel), typeof(GuerillaFacilityView)},
            { typeof(WeaponStorageModel), typeof(WeaponStorageView)},
			{ typeof(NeuroMachinegunModel), typeof(NeuroMachinegunView)},
			{ typeof(HiddenFlameGunModel), typeof(HiddenFlameGunView)},
			{ typeof(StatueMapItemModel), typeof(Preview.StatueMapItemView)}
        };

		public MapItemViewFactory(Elravan.Common.ITickScheduler tickScheduler, IDataCenter dataCenter, IGuiManager guiManager, bool allowItemSwap)
		{
		    _tickScheduler = tickScheduler;
			_dataCenter = dataCenter;
			_guiManager = guiManager;
		    _allowItemSwap = allowItemSwap;
		}

        public IMapItemView Create(GameObject parent, IMapItemModel model)
        {
            var modelType = model.GetType();
            // An unmapped model type is a hard failure rather than a skipped item.
            if (!_map.ContainsKey(modelType))
            {
                throw new Exception(string.Format("No view type specified for {0}. Check MapItemViewFactory", modelType.Name));
            }

            var viewType = _map[modelType];
            // The component is added by type; if the mapped view type did not implement
            // IMapItemView, the cast would throw InvalidCastException.
            var result = (IMapItemView) parent.AddComponent(viewType);
			// Each call creates a separate FullDamageProxy around the model being shown.
			result.Init(model, _tickScheduler, _dataCenter, _guiManager, _allowItemSwap, new Assets.Scripts.Evtedor.Views.FullDamageProxy(model));

			// Only the parent object's layer is changed, and only after Init has run; child
			// objects keep their own layers.
			parent.layer = LayerMask.NameToLayer("Interactive");

            return result;
        }
    }
}
