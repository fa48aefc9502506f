/*
 * Computes and caches the per-resource storage capacity of the player's clan by adding up the
 * capacity of its finished storage buildings. After shared logic raises DataCreated, the cache is
 * rebuilt. It is rebuilt again when clan perk trees change, when a map item changes, or when a
 * storage item's level or state changes. Each computation re-attaches those handlers.
 * GetResourceCapacity reads from the cache and computes any missing entry on demand.
 */
using Elravan.Log;
using evtedor.modules.perks;
using Evtedor.Extension;
using Evtedor.Services;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using System.Collections.Generic;

namespace Evtedor.Models
{
  public class ClanResourceLimitsCalculator
  {
    private readonly ISharedLogic _sharedLogic;
    private IDataCenter _dataCenter;
    /// <summary>
    /// Capacity per resource id. UpdateResourcesCapacity clears and refills it, and
    /// GetResourceCapacity fills missing entries lazily.
    /// </summary>
    private Dictionary<string, long> _resourcesLimits = new Dictionary<string, long>();

    public ClanResourceLimitsCalculator (ISharedLogic sharedLogic, IDataCenter dataCenter)
    {
      _sharedLogic = sharedLogic;
      _dataCenter = dataCenter;

      ((NativeSharedLogic)_sharedLogic).DataCreated += OnDataCreated;
    }

    private void OnDataCreated (GameData gameData)
    {
      //Updating perks limitations on perk upgrade start
      _sharedLogic.Data.self.clanPerksTreesChanged += (DispatchingDictionary<string, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>> c) => { UpdateResourcesCapacity (); };
      UpdateResourcesCapacity ();
    }

    /// <summary>
    /// Rebuilds the whole cache. Only resources that are listed by the clan manager and also
    /// present in the clan's resources get an entry. Without a clan the old cache is left as it is.
    /// </summary>
    public void UpdateResourcesCapacity ()
    {
      if (_sharedLogic.Clan == null)
        return;

      _resourcesLimits.Clear ();

      if (_sharedLogic.Clan.resources != null)
      {
        foreach (var resource in _dataCenter.ClanManager.Resources.GetDataSorted ())
        {
          if (_sharedLogic.Clan.resources.ContainsKey (resource.Key))
            _resourcesLimits.Add (resource.Key, UpdateResourceCapacity (resource.Key));
        }
      }
    }

    private void OnPerkTreesItemChanged (string param, int? item)
    {
      UpdateResourcesCapacity ();
    }

    private void OnClanMapItemChanged (int param, MapItem item)
    {
      UpdateResourcesCapacity ();
    }

    private void OnClanMapItemLevelChanged (int param)
    {
      UpdateResourcesCapacity ();
    }

    private void OnClanMapItemStateChanged (MapItemState param)
    {
      UpdateResourcesCapacity ();
    }

    /// <summary>
    /// Adds up one resource's capacity across the clan map and attaches the handlers that trigger
    /// later rebuilds. Each handler is removed before it is added, so repeated calls leave a single
    /// subscription. Returns 0 when the clan has no map.
    /// </summary>
    private long UpdateResourceCapacity (string resourceType)
    {
      long capacity = 0;

      MapData map = _sharedLogic.Clan.map;
      IPerksProvider perkProvider = _dataCenter.PerkManager.GetClanPerkProvider ();
      if (map != null)
      {
        _sharedLogic.Clan.map.items.ItemChanged -= OnClanMapItemChanged;
        _sharedLogic.Clan.map.items.ItemChanged += OnClanMapItemChanged;

        if (_sharedLogic.Clan.perksTrees != null)
        {
          var trees = _sharedLogic.Clan.perksTrees;          
          foreach (var key in trees.Keys)
          {
            var tree = trees[key];
            tree.ItemChanged -= OnPerkTreesItemChanged;
            tree.ItemChanged += OnPerkTreesItemChanged;
          }          
        }

        // Only storage items count. Non-storage defs are skipped, items in the "building" state
        // add nothing, and levels whose capacity table lacks the resource are skipped. For
        // example, two finished storages for which GetCapacity returns 500 and 300 give 800.
        foreach (int mapItemId in map.items.Keys)
        {
          MapItem item = map.items[mapItemId];
          ResourceStorageBaseDef def = _sharedLogic.Defs.mapItems[item.defId] as ResourceStorageBaseDef;
          if (def == null)
            continue;

          // The state handler is attached before the building check, so finishing construction
          // triggers a rebuild that counts this item.
          item.stateChanged -= OnClanMapItemStateChanged;
          item.stateChanged += OnClanMapItemStateChanged;

          if (item.state.stateId == "building")
            continue;

          ResourceStorageLevelDef levelDef = def.levels[item.level] as ResourceStorageLevelDef;
          if (!levelDef.capacity.ContainsKey (resourceType))
            continue;

          // Level changes are watched only on items that store this resource at their current
          // level.
          item.levelChanged -= OnClanMapItemLevelChanged;
          item.levelChanged += OnClanMapItemLevelChanged;

          capacity += levelDef.GetCapacity (resourceType,_sharedLogic, item.defId, perkProvider);
        }
      }

      return capacity;
    }

    /// <summary>
    /// Returns 0 without a clan. Otherwise returns the cached value, first computing and storing it
    /// if the resource has no entry yet.
    /// </summary>
    public long GetResourceCapacity (string resourceType)
    {
      if (_sharedLogic.Clan == null)
        return 0;

      if (!_resourcesLimits.ContainsKey (resourceType))
      {
        _resourcesLimits.Add(resourceType, UpdateResourceCapacity (resourceType));
      }
      return _resourcesLimits[resourceType];
    }
  }
}
