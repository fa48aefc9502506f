/*
 * Models resource storage map items. The generic base only forwards construction to MapItemModel
 * while constraining the definition types. ResStorageModel relays fill changes from its map
 * location as StorageFilledChanged, carrying the fill value for the first capacity key. The
 * subscription made in the constructor lasts until Dispose removes it.
 */
using System;
using System.Linq;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using EvtedorApi = lanvetor.evtedor;

namespace Evtedor.Models
{
    public class ResStorageBaseModel<T, TLevel> : MapItemModel<T, TLevel>
        where T : EvtedorApi.defData.ResourceStorageBaseDef
        where TLevel : EvtedorApi.defData.ResourceStorageLevelDef
    {
        public ResStorageBaseModel(EvtedorApi.gameData.MapItem item, T def, ISharedLogic sharedLogic, Elravan.Common.ITickScheduler tickScheduler, ObstaclesController obstaclesController, IDataCenter dataCenter) : 
            base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
        {
        }
    }

    public class ResStorageModel : ResStorageBaseModel<EvtedorApi.defData.ResourceStorageDef, EvtedorApi.defData.ResourceStorageLevelDef>
    {
        public event Action<float> StorageFilledChanged;

        public ResStorageModel(EvtedorApi.gameData.MapItem item, EvtedorApi.defData.ResourceStorageDef def, ISharedLogic sharedLogic, Elravan.Common.ITickScheduler tickScheduler, ObstaclesController obstaclesController, IDataCenter dataCenter) : 
            base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
        {
            _mapItemLocation.FilledChanged += OnFilledChanged;
        }

        public float GetFilledStatus()
        {
            // FirstOrDefault passes null when the level has no capacity keys.
            return _mapItemLocation.GetFilled(LevelDef.capacity.Keys.FirstOrDefault());
        }

        private void OnFilledChanged()
        {
            // The value is re-read at notification time, because the location event carries no
            // value.
            if (StorageFilledChanged != null)
            {
                StorageFilledChanged(GetFilledStatus());
            }
        }

        public override void Dispose()
        {
            // Detaches before base disposal so later fill changes no longer reach this model.
            _mapItemLocation.FilledChanged -= OnFilledChanged;
            base.Dispose();
        }
    }
}
