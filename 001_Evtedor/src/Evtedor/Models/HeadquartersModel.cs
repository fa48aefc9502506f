/*
 * Models the headquarters map item on top of the shared resource storage model, adding
 * headquarters views and side effects. Upgrade status is rechecked whenever the player's levels
 * table is replaced, and the upgrade details are trimmed. A preview lists the units, market items
 * and map layout slots unlocked by the next level. Level changes send a statistics event for a few
 * levels, and an upgrade made at level 3 registers local notifications.
 */
namespace Evtedor.Models
{
	using Elravan.Common;
	using Elravan.Locale;
	using Elravan.Notifications;
	using Elravan.SharedLogic;
	using Evtedor.Extension;
	using Evtedor.Gui.Controllers;
	using Evtedor.Gui.Data;
	using Evtedor.Services.ModelServices;
	using Evtedor.SharedLogic;
	using Evtedor.Statistic;
	using Evtedor.Utils;
	using lanvetor;
	using lanvetor.evtedor.defData;
	using lanvetor.evtedor.gameData;
	using System;
	using System.Collections.Generic;

	public partial class HeadquartersModel:ResStorageBaseModel<HeadquartersDef, HeadquartersLevelDef>, 
		INewItemsContainable
	{
		#region Constants

		private const string AppsflyerEventName = "completeHQlevel";

		#endregion
		
		public HeadquartersModel(MapItem item, HeadquartersDef def, ISharedLogic sharedLogic,ITickScheduler tickScheduler,ObstaclesController obstaclesController, IDataCenter dataCenter) :
			base(item, def, sharedLogic, tickScheduler,obstaclesController,dataCenter)
		{
			// The handler is removed again in Dispose.
			sharedLogic.Data.self.levelsChanged += OnLevelsChanged;
		}
		
		// Upgrade restrictions can name other items' levels, so a new levels table rechecks them.
		private void OnLevelsChanged(DispatchingDictionary<string, int, int?> levels)
		{
			CheckUpgradeStatusChanged();
		}

		public override void Dispose()
		{
			_sharedLogic.Data.self.levelsChanged -= OnLevelsChanged;
			base.Dispose();
		}

		public override List<ItemDetailsEntry> GetDetailsInfo(bool upgrade)
		{
			List<ItemDetailsEntry> list = base.GetDetailsInfo(upgrade);
			// While a next level exists the upgrade view keeps only the first entry. Example: with
			// 5 levels, Level 3 gets one entry and Level 4 the full list.
			if (upgrade && Level+1 < Def.levels.Length)
			{
				return new List<ItemDetailsEntry>{list[0]};
			}
			else
			{
				return list;
			}
		}

		public bool UseStateView
		{
			get
			{
				return false;
			}
		}
		
		public List<NextLevelItemEntry> GetNewLevelItems()
		{
			// At the last level there is nothing to preview, so null is returned rather than an
			// empty list.
			if (Level + 1 >= MapItemDef.levels.Length)
				return null;
			
			var entries = MapItemDef.GetNewLevelItems(new[] { MarketType.Defense, MarketType.Economy, MarketType.Support }, 
			                                          Level, _sharedLogic.Defs);
			
			// Units are included only when their restriction names exactly the next headquarters
			// level, so units unlocked at other levels are left out.
			Func<RestrictionsDef, bool> isHqLvlMatch = restr => restr != null && 
			                            restr.HasHeadquartersRestriction(out int lvl) &&
			                            lvl == Level + 1;
			
			foreach (UnitDef unit in _sharedLogic.Defs.units.Values)
			{
				if (isHqLvlMatch(unit.restriction))
				{
					entries.Add(
						new NextLevelItemEntry(unit.icon, 0.5f, Locale.TryGet("new"),
							NextLevelItemEntry.StateType.New, unit.name, unit.desc));
				}
			}
			
			AddMapLayoutEntries(entries);

	        // Sorted by NextLevelItemEntry's own ordering after market items, units and layouts
	        // are merged.
	        entries.Sort();

			return entries;
		}

		private void AddMapLayoutEntries(List<NextLevelItemEntry> entries)
		{
			var curNumOfLayouts = _sharedLogic.Queries.MapLayout.GetNumOfSlotsOnHqLevel(Level);
			var nextNumOfLayouts = _sharedLogic.Queries.MapLayout.GetNumOfSlotsOnHqLevel(Level + 1);

			if (nextNumOfLayouts > 0)
			{
				var mapLayoutsDef = _sharedLogic.Defs.mapLayouts;

				// A first slot shows as new and further slots show as a count. Example: 2 slots
				// now and 3 next add an "x1" entry; equal counts add nothing.
				if (curNumOfLayouts == 0)
				{
					entries.Add(new NextLevelItemEntry("layouts", 0.5f, Locale.TryGet("new"),
					                                   NextLevelItemEntry.StateType.New, 
					                                   mapLayoutsDef.name,
					                                   mapLayoutsDef.desc));
				}
				else
				{
					var numOfNewLayouts = nextNumOfLayouts - curNumOfLayouts;

					if (numOfNewLayouts > 0)
					{
						entries.Add(new NextLevelItemEntry("layouts", 0.5f, "x" + numOfNewLayouts,
						                                   NextLevelItemEntry.StateType.Available,
						                                   mapLayoutsDef.name, mapLayoutsDef.desc));
					}
				}
			}
		}

        protected override void OnLevelChanged(int level)
        {
            base.OnLevelChanged(level);

            SendCompleteHqLevelEvent();
        }

        private void SendCompleteHqLevelEvent()
        {
            // The reported number is Level + 1, so Levels 4, 5 and 7 send completeHQlevel5,
            // completeHQlevel6 and completeHQlevel8, each with that number under hqlevel.
            string levelNum = (Level+1).ToString("D");
            bool sendEvent = false;
            
            if (Level == 4 || Level == 5 || Level == 7)
            {
                sendEvent = true;
            }

            if (!sendEvent)
            {
                return;
            }

            var data = new Dictionary<string, string>() { { "hqlevel", levelNum } };
            StatisticSystem.SendAppsFlyerEvent(AppsflyerEventName + levelNum, data);
		}

        public override void Upgrade(bool instantly, bool spendReal, Action callback)
        {
            base.Upgrade(instantly, spendReal, callback);
            // Level is read after base.Upgrade returns.
            if(this.Level == 3)
			{
				LocalNotificationManager.Instance.RegisterForLocalNotification(true);	
			}
		}
    }
}
