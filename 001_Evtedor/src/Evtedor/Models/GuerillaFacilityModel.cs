/*
 * Lists the map items that become new at the facility's next level, for display as next-level
 * entries. Candidates are all map item definitions allowed under the three guerilla market types,
 * and the facility never uses a state view.
 */
using System;
using System.Collections.Generic;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using Elravan.Common;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Evtedor.Gui.Data;
using Evtedor.Extension;
using Elravan.Locale;
using Evtedor.Gui.Controllers;

namespace Evtedor.Models
{
  public class GuerillaFacilityModel : MapItemModel<GuerillaFacilityDef, MapItemLevelDef>, INewItemsContainable
  {
    public GuerillaFacilityModel(MapItem item, GuerillaFacilityDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler,
      ObstaclesController obstaclesController, IDataCenter dataCenter)
      : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
    {}

    public List<NextLevelItemEntry> GetNewLevelItems()
    {
      // Returns null at the last level. For example, with 5 levels and Level 4, 4 + 1 >= 5.
      if (Level + 1 >= MapItemDef.levels.Length)
        return null;

      var marketTypes = new[] { MarketType.GuerillaDefense, MarketType.GuerillaSupport, MarketType.GuerillaTemporaryBuff };
      var entries = new List<NextLevelItemEntry>();

      var currentLevel = Level + 1;

      foreach (var item in _sharedLogic.Defs.mapItems.Values)
      {
        // Each match gets the same priority 0.5, a localized "new" label and its rank. The final
        // Sort applies NextLevelItemEntry's own ordering.
        if (DefTools.Allows(marketTypes, item) && item.IsEntryNew(currentLevel))
        {
          var normalPriority = 0.5f;
          entries.Add(new NextLevelTransientItemEntry(item.icon, normalPriority,
            Locale.TryGet("new"), NextLevelItemEntry.StateType.New, item.name, item.shortDesc)
          {
            Rank = item.rank
          });
        }
      }
      entries.Sort();

      return entries;
    }

    public bool UseStateView
    {
      get { return false; }
    }
  }
}
