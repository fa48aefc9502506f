/*
 * Keeps per-market-type lists of items and works out badge state from them: an item counts toward
 * a badge when it is limited-time or still new. Update rebuilds the lists by reading the saved
 * JSON into a scratch pool and then adding the items that the current defs, payments and map
 * offer. A saved entry with the same type and name is reused, so its viewed state carries over.
 * Viewed and force-disable marks change items in memory, and Save writes the lists back to
 * Preferences.
 */
using JsonFx.Json;
using Elravan.Log;
using Elravan.Payments;
using Evtedor.Gui.Controllers;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using RSG;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Evtedor.Models
{
  public class MarketManager
  {
    private Dictionary<MarketType, List<Item>> _items = new Dictionary<MarketType, List<Item>>();
    private ISharedLogic _sharedLogic;
    private IDataCenter _dataCenter;
    private IPaymentManager _payments;
    private bool _disableBadges;

    /// <summary>
    /// Only name, viewedInSession and forceDisableNew go into JSON; MapItemDef and IsLimitedTime
    /// are runtime values that each Load sets again.
    /// </summary>
    private class Item
    {
      public Item()
      {
      }

      public Item(string name)
      {
        Name = name;
      }

      [JsonName("name")]
      public string Name { get; private set; }
      [JsonName("viewedInSession")]
      public int ViewedInSession { get; private set; }
      [JsonName("forceDisableNew")]
      public bool ForceDisableNew { get; set; }

      [JsonIgnore]
      public MapItemDef MapItemDef { get; set; }
      [JsonIgnore]
      public bool IsLimitedTime { get; set; }
      [JsonIgnore]
      public bool Viewed { get { return ViewedInSession > 0; } }

      [JsonIgnore]
      public void SetViewed(int session)
      {
        // Only the first viewing is recorded. If an item was viewed in session 5, a later call
        // with 7 keeps 5, and IsItemNew compares that number with the current session.
        if (Viewed) return;
        ViewedInSession = session;
      }
    }

    public MarketManager(ISharedLogic sharedLogic, IDataCenter dataCenter, IPaymentManager payments)
    {
      _sharedLogic = sharedLogic;
      _dataCenter = dataCenter;
      _payments = payments;

      Update();
    }

    public void Update()
    {
      // Clearing is required because GetItemOrCreate only appends; without it a second Update
      // would list every item twice.
      _items.Clear();
      Load();
    }

    /// <summary>
    /// Takes the saved entry from pool under the same type and name, or a fresh one, and appends it
    /// to the live list for that type without looking for an entry already there.
    /// </summary>
    private Item GetItemOrCreate(Dictionary<MarketType, List<Item>> pool, MarketType type, string name)
    {
      var item = GetItem(pool, type, name);
      if (item == null)
        item = new Item(name);
      List<Item> items = null;
      _items.TryGetValue(type, out items);
      if (items == null)
      {
        items = new List<Item>();
        _items[type] = items;
      }
      items.Add(item);

      return item;
    }

    private Item GetItem(Dictionary<MarketType, List<Item>> pool, MarketType type, string name)
    {
      List<Item> items = null;
      pool.TryGetValue(type, out items);
      if (items != null)
        return items.FirstOrDefault(item => item.Name == name);
      return null;
    }

    private Item GetItem(MarketType type, string name)
    {
      return GetItem(_items, type, name);
    }

    private void Load()
    {
      var pool = new Dictionary<MarketType, List<Item>>();
      var data = Preferences.MarketData;
      if (!string.IsNullOrEmpty(data))
      {
        // Keys are market type names mapped through GetType(string), so unknown names all land
        // under MarketType.None.
        var items = JsonReader.Deserialize<Dictionary<string, Item[]>>(data);
        foreach (var item in items)
          pool[GetType(item.Key)] = item.Value.ToList();
      }
      foreach (var itemDef in _sharedLogic.Defs.mapItems.Values)
      {
        if (!itemDef.canBuy)
          continue;
        var type = GetType(itemDef.marketType);
        var item = GetItemOrCreate(pool, type, itemDef.name);

        item.MapItemDef = itemDef;
        item.IsLimitedTime = false;
      }

      var freeChestId = _sharedLogic.Queries.GetFreeChestId();
      // Lists chests with no limited def, or whose limited window is open now. The free chest and
      // tutorial chests are skipped in the loop, and the free chest is added after it regardless
      // of this filter.
      var chestsKeys = _sharedLogic.Defs.chests.Keys.Where(ActiveChestSelector).ToList();
      foreach (var chestKey in chestsKeys)
      {
        var chestDef = _sharedLogic.Defs.chests[chestKey];
        if (freeChestId == chestKey || (chestDef.tutorial ?? false))
          continue;
        var item = GetItemOrCreate(pool, MarketType.Premium, chestKey);
        item.IsLimitedTime = chestDef.limited != null;
      }

      GetItemOrCreate(pool, MarketType.Premium, _sharedLogic.Queries.GetFreeChestId());

      foreach (var keyValue in _sharedLogic.Defs.buffs)
        GetItemOrCreate(pool, MarketType.Premium, keyValue.Key);

      if (_payments != null)
      {
        foreach (var item in _payments.InAppItems)
        {
          // Each in-app product is listed under Premium by the valueId of its product def, found
          // by ProductId.
          GetItemOrCreate(pool, MarketType.Premium, _sharedLogic.Defs.products[item.ProductId].valueId);
        }
      }

      var itemBase = _dataCenter.MapModel.GetMapItems<BuildersBaseModel>().FirstOrDefault();
      // The builders base is listed only while the first such model on the map reports it can
      // upgrade.
      if (itemBase != null && itemBase.CanUpgrade(false))
      {
        GetItemOrCreate(pool, MarketType.Premium, itemBase.Def.name);
      }
    }

    public bool ActiveChestSelector(string id)
    {
      var chestDef = _sharedLogic.Defs.chests[id];
      return chestDef.limited == null || DefTools.IsAvailable(chestDef.limited, _sharedLogic.TimeProvider.GetTime());
    }

    public void Save()
    {
      var data = JsonWriter.Serialize(_items);
      Preferences.MarketData = data;
    }

    private void SetItemViewed(Item item)
    {
      // A restricted item is not marked viewed, so it can still count as new once the restriction
      // lifts.
      if (!RestrictionsCheck(item)) return;
      item.SetViewed(_sharedLogic.Data.self.sessionNumber);
    }

    /// <summary>
    /// Unlike SetItemsViewed and ForceDisableNew, this does not call Save. The mark stays in memory
    /// only, and an Update before the next Save reloads the older saved state.
    /// </summary>
    public void SetItemViewed(MarketType type, string name)
    {
      var item = GetItem(type, name);
      if (item == null)
      {
        Tracer.LogWarning("market item not found: " + type + "/" + name, TagType.Market);
        return;
      }
      SetItemViewed(item);
    }

    public void SetItemsViewed(MarketType type)
    {
      if (!_items.ContainsKey(type))
        return;
      var items = _items[type];
      foreach (var item in items)
      {
        SetItemViewed(item);
      }
      Save();
    }

    public void ForceDisableNew(MarketType type, string name)
    {
      var item = GetItem(type, name);
      if (item == null)
      {
        Tracer.LogWarning("market item not found: " + type + "/" + name, TagType.Market);
        return;
      }
      item.ForceDisableNew = true;
      Save();
    }

    private MarketType GetType(Item item)
    {
      // Searches every list by reference; an item found in no list yields MarketType.None.
      foreach (var pair in _items)
      {
        if (pair.Value.Contains(item))
          return pair.Key;
      }
      return MarketType.None;
    }

    private bool RestrictionsCheck(Item item)
    {
      // Because && binds tighter than ||, disabled badges block every item, while the headquarters
      // rule applies only to Premium items.
      if (_disableBadges || GetType(item) == MarketType.Premium && _dataCenter.MapModel.OwnHeadquartersLevel < 1) //Premium market places only after headquarters
        return false;

      if (item.MapItemDef != null)
      {
        var own = _dataCenter.MapModel.GetMapItemsCountByType(item.MapItemDef.type);
        var limit = _dataCenter.MapModel.GetMapItemsLimit(item.MapItemDef.type);
        // An item whose map type is owned up to its limit gets no badge: with a limit of 3 and 3
        // owned, it is rejected.
        if (own >= limit)
          return false;
      }

      return true;
    }

    public bool IsItemNew(MarketType type, string name)
    {
      // These types never count as new, so any badges they get come only from IsLimitedTime.
      if (type == MarketType.Premium || type == MarketType.GuerillaDefense || type == MarketType.GuerillaSupport) //premium don't show like new
        return false;

      var item = GetItem(type, name);
      if (item == null)
      {
        Tracer.LogWarning("market item not found: " + type + "/" + name, TagType.Market);
        return false;
      }

      // An item stays new through the session it was first viewed in.
      if (item.ForceDisableNew || item.Viewed && item.ViewedInSession < _sharedLogic.Data.self.sessionNumber)
        return false;

      if (!RestrictionsCheck(item))
        return false;

      return true;
    }

    public bool IsItemLimitedTime(MarketType type, string name)
    {
      var item = GetItem(type, name);
      if (item == null)
      {
        Tracer.LogWarning("market item not found: " + type + "/" + name, TagType.Market);
        return false;
      }

      return item.IsLimitedTime;
    }

    public static MarketType GetType(string stringType)
    {
      // Enum.IsDefined with a string accepts only an exact, case-sensitive member name, so any
      // other text returns None.
      if (!Enum.IsDefined(typeof(MarketType), stringType))
      {
        Tracer.LogWarning("Try to get bad market type : " + stringType, TagType.Market);
        return MarketType.None;
      }
      return (MarketType)Enum.Parse(typeof(MarketType), stringType);
    }

    public int GetBadgeCount(MarketType marketType)
    {
      var count = 0;
      List<Item> marketItems = null;
      _items.TryGetValue(marketType, out marketItems);
      if (marketItems == null)
      {
        Tracer.LogWarning("market type not found: " + marketType, TagType.Market);
        return count;
      }

      return marketItems.Count(item => IsItemLimitedTime(marketType, item.Name) || IsItemNew(marketType, item.Name));
    }

    public int GetBadgeCount()
    {
      var count = 0;

      var marketTypes = Enum.GetValues(typeof(MarketType));
      foreach (MarketType marketType in marketTypes)
      {
        // The per-type count still includes limited-time Premium chests, but skipping these types
        // keeps them out of this total.
        if (marketType == MarketType.None || marketType == MarketType.Premium || marketType == MarketType.GuerillaSupport || marketType == MarketType.GuerillaDefense)
          continue;

        count += GetBadgeCount(marketType);
      }

      return count;
    }

    public void SetDisableBadges(bool value)
    {
      if (_disableBadges == value) return;
      _disableBadges = value;
      // Rebuilds from the saved JSON, so marks made in memory and not yet saved are dropped.
      Update();
    }
  }
}
