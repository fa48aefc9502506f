/*
 * Builds the client model for a global map cell state: the cell's exact runtime type picks a model
 * class, which is then created by reflection. Each model class receives the cell plus the shared
 * logic, data center and tick scheduler given to the factory.
 */
using System;
using System.Collections.Generic;
using Elravan.Common;
using Evtedor.GlobalMap;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Evtedor.Services.ModelServices;
using lanvetor.evtedor.gameData;

public class GlobalMapItemFactory
{
    private readonly ISharedLogic _sharedLogic;
    private readonly IDataCenter _dataCenter;
    private readonly ITickScheduler _tickScheduler;

    /// <summary>
    /// Lookup uses the exact type, so a subclass of a listed cell type is not matched. Two cell
    /// types fall back to the base GlobalMapItem.
    /// </summary>
    private Dictionary<Type, Type> _map = new Dictionary<Type, Type>
    {
        { typeof(  CarrierMapCell), typeof(ClanBaseMapItem) },
        { typeof( MineMapCell), typeof(MineMapItem) },
        { typeof( NpcChainMapCell), typeof(NpcChainMapItem) },
        { typeof(  NpcChainMapHeroCell), typeof(GlobalMapItem) },
        { typeof( GlobalMapCell), typeof(GlobalMapItem) },
        { typeof(  TemporaryBuffCell), typeof(TemporaryBuffGlobalMapItem) },
        { typeof( InformersMapCell), typeof(InformersBaseMapItem) },
    };

    public GlobalMapItemFactory(ISharedLogic sharedLogic, IDataCenter dataCenter, ITickScheduler tickScheduler)
    {
        _sharedLogic = sharedLogic;
        _dataCenter = dataCenter;
        _tickScheduler = tickScheduler;
    }

    public GlobalMapItem Create(GlobalMapCell stateCell)
    {
        var type = stateCell.GetType();
        if (!_map.ContainsKey(type))
        {
            // Cell types missing from the map fail here rather than getting a default model.
            throw new Exception(string.Format("No model type specified for {0}. Check GlobalMapItemFactory", type.Name));
        }
        var modelType = _map[type];
        // Each mapped model class needs a constructor taking (cell, ISharedLogic, IDataCenter,
        // ITickScheduler), or Activator throws.
        return (GlobalMapItem)Activator.CreateInstance(modelType, stateCell, _sharedLogic, _dataCenter, _tickScheduler);
    }
}
