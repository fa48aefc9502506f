/*
 * Builds the runtime model object for a placed map item from its definition. A fixed table pairs
 * each definition class with the model class to instantiate, and Create looks up the definition's
 * exact runtime type in that table. The chosen model is built by reflection with the item data,
 * the definition and the factory's shared services. The obstacles controller is fetched through a
 * delegate on every call, so each model gets whatever controller the accessor returns at that
 * moment.
 */
using Elravan.Common;
using Elravan.Log;
using Evtedor.Models.ClanBase;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using System;
using System.Collections.Generic;

namespace Evtedor.Models
{
    /// <summary>
    /// Holds the services handed to every model it creates, so callers only supply the definition
    /// and the item data.
    /// </summary>
    public class MapItemModelFactory
    {
        private readonly ITickScheduler _tickScheduler;
        private readonly ISharedLogic _sharedLogic;
        /// <summary>
        /// Invoked on each Create rather than once in the constructor, so the controller does not
        /// need to exist yet when the factory is built.
        /// </summary>
        private readonly Func<ObstaclesController> _obstaclesMapAccessor;
        private readonly IDataCenter _dataCenter;

        /// <summary>
        /// Keys are compared by exact Type, so a subclass of a listed definition does not match its
        /// parent's entry and must be added itself. Several keys may share one model class, as
        /// TowerDef and MachineGunDef both do with SniperTowerModel.
        /// </summary>
        private readonly Dictionary<Type, Type> _map = new Dictionary<Type, Type>
                                                           {
                                                               { typeof(HeadquartersDef), typeof(HeadquartersModel) },
                                                               { typeof(OutpostDef), typeof(OutpostModel) },
                                                               { typeof(ResGeneratorDef), typeof(ResGeneratorModel) },
                                                               { typeof(CommandPostDef), typeof(CommandPostModel) },
                                                               { typeof(ResourceStorageDef), typeof(ResStorageModel) },
                                                               { typeof(TrainingGroundDef), typeof(TrainingGroundModel) },
                                                               { typeof(DockDef), typeof(DockModel) },
                                                               { typeof(TowerDef), typeof(SniperTowerModel) },
                                                               { typeof(MachineGunDef), typeof(SniperTowerModel) },
                                                               { typeof(BuildersBaseDef), typeof(BuildersBaseModel) },
                                                               { typeof(HeroPlaceDef), typeof(HeroPlaceModel) },
                                                               { typeof(MercenaryCenterDef), typeof(MercenaryCenterModel) },
                                                               { typeof(TrainingCampDef), typeof(AcademyModel) },
                                                               { typeof(SafeBoxDef), typeof(SafeBoxModel) },
                                                               { typeof(ObstacleDef), typeof(ObstacleModel) },
                                                               { typeof(MineDef), typeof(MineModel) },
                                                               { typeof(RocketLauncherDef), typeof(RocketLauncherModel) },
                                                               { typeof(TeslaTowerDef), typeof(TimeTowerModel) },
                                                               { typeof(FlameGunDef), typeof(FlameGunModel) },
                                                               { typeof(SupplyMapItemDef), typeof(SupplyMapItemModel) },
                                                               { typeof(HeroTombDef), typeof(HeroTombModel) },
                                                               { typeof(DeployTransportDef), typeof(DeployTransportModel) },
                                                               { typeof(ClanHeadquartersDef), typeof(ClanHeadquartersModel) },
                                                               { typeof(ClanFactoryDef), typeof(ClanFactoryModel) },
                                                               { typeof(ClanClubDef), typeof(ClanClubModel) },
                                                               { typeof(LockedAreaDef), typeof(ClanLockedAreaModel) },
                                                               { typeof(AirportDef), typeof(AirportModel) },
                                                               { typeof(BlackMarketDef), typeof(BlackMarketModel) },
                                                               { typeof(WorkshopDef), typeof(WorkshopModel) },
                                                               { typeof(GuerillaFacilityDef), typeof(GuerillaFacilityModel) },
                                                               { typeof(WeaponStorageDef), typeof(WeaponStorageModel) },
                                                               { typeof(NeuroMachinegunDef), typeof(NeuroMachinegunModel) },
                                                               { typeof(HiddenFlameGunDef), typeof(HiddenFlameGunModel) },
                                                               { typeof(StatueMapItemDef), typeof(StatueMapItemModel) }
                                                           };

        /// <summary>
        /// Only stores its arguments; the obstacles delegate is not called here.
        /// </summary>
        public MapItemModelFactory(ISharedLogic sharedLogic, ITickScheduler tickScheduler, IDataCenter dataCenter, Func<ObstaclesController> obstaclesMapAccessor)
        {
            _tickScheduler = tickScheduler;
            _sharedLogic = sharedLogic;
            _obstaclesMapAccessor = obstaclesMapAccessor;
            _dataCenter = dataCenter;
        }

        /// <summary>
        /// Throws if the definition's type has no entry. A null def fails on GetType with a
        /// NullReferenceException.
        /// </summary>
        public IMapItemModel Create(MapItemDef def, MapItem model)
        {
            Type defType = def.GetType();
            if (!_map.ContainsKey(defType))
            {
                // These traces go out before the exception, so the failing item's defId, itemId
                // and data class name appear in the log even if the exception is caught higher up.
                Tracer.Log("model.defId:" + model.defId, TagType.SHARED_LOGIC);
                Tracer.Log("model.itemId:" + model.itemId, TagType.SHARED_LOGIC);
                Tracer.Log("type name:" + model.GetType().Name, TagType.SHARED_LOGIC);
                throw new Exception(string.Format("No model type specified for {0}. Check MapItemModelFactory", defType.Name));
            }
            Type mapItemModelType = _map[defType];
            // Every mapped model class needs a public constructor that accepts these six arguments
            // in this order (item data, definition, shared logic, scheduler, obstacles controller,
            // data center). Otherwise Activator throws MissingMethodException, and an exception
            // thrown inside the constructor comes back wrapped in TargetInvocationException.
            return (IMapItemModel)Activator.CreateInstance(mapItemModelType, model, def, _sharedLogic, _tickScheduler, _obstaclesMapAccessor(), _dataCenter);
        }
    }
}
