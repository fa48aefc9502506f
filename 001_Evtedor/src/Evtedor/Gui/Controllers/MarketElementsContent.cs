/*
 * Builds and drives the market carousel for one MarketType. Init first filters map item defs down
 * to those of the current market type that can be bought, recording the current count and limit
 * for each item type. It then sorts the entries with the supplied comparer, or with a
 * MarketItemsComparer built from those counts, before running the base carousel init. Clicking an
 * item either spends resources and places it in a free slot, or closes the market and starts a
 * BuyTool. The setter methods must run before Init and Create, which read what they store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evtedor.Gui.Controllers.Elements.Market;
using UnityEngine;
using lanvetor.evtedor.defData;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.Extension;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Statistic;
using Evtedor.Statistic.Events;
using Evtedor.Tools;
using Evtedor.Utils;
using Locale = Elravan.Locale.Locale;
using lanvetor.evtedor.gameData;
using Elravan.SharedLogic;
using Evtedor.SharedLogic;
using Evtedor.Common;

namespace Evtedor.Gui.Controllers
{
	internal class MarketElementsContent : ScreenCarouselContent<MarketElementData>
	{
		private MarketType _contentType;
		/// <summary>
		/// Optional external order; when it is null, Sort builds a temporary MarketItemsComparer
		/// and clears it again afterwards.
		/// </summary>
		private IComparer<MarketElementData> _comparer;
		/// <summary>
		/// Handed to ResourceSpendTool.Process when a slot item is bought.
		/// </summary>
		private Func<PlayerResources, PlayerResources> _resourceCostHandler;
		/// <summary>
		/// Invoked at click time to read the player's current resources.
		/// </summary>
		private Func<PlayerResources> _resourcesAccessor;
		private MarketManager _marketManager;

		public virtual MapModel MapModel { get { return _dataCenter.MapModel; } }

		public void SetContentType(MarketType contentType)
		{
			_contentType = contentType;
		}

		public void SetSortedItemsComparer(IComparer<MarketElementData> comparer)
		{
			_comparer = comparer;
		}

		public void SetHandlers(Func<PlayerResources, PlayerResources> resourceCostHandler, Func<PlayerResources> resourcesAccessor)
		{
			_resourceCostHandler = resourceCostHandler;
			_resourcesAccessor = resourcesAccessor;
		}

		public void SetEnvironment(MarketManager marketManager)
		{
			_marketManager = marketManager;
		}

		/// <summary>
		/// Filter drops defs that fail this check, except locked areas whose clan locked area can
		/// still upgrade.
		/// </summary>
		protected virtual bool IsBuyable(MapItemDef def)
		{
			return def.canBuy;
		}

		public override void Init()
		{
			var typeCountLimitMap = Filter();
			// Sort needs the per-type count map that Filter builds.
			Sort(typeCountLimitMap);

			base.Init();
		}

		private void Sort(Dictionary<string, MarketItemsComparer.CountType> typeCountLimitMap)
		{
			// Remembered so a comparer built here is dropped after sorting, and the next Init
			// builds one from fresh counts.
			var hasComparer = _comparer != null;
			if (!hasComparer)
				_comparer = new MarketItemsComparer(_dataCenter, typeCountLimitMap);

			_entries.Sort(_comparer);
			if (!hasComparer)
				_comparer = null;
		}

		private Dictionary<string, MarketItemsComparer.CountType> Filter()
		{
			var keys = new List<string>(_logic.Defs.mapItems.Keys);
			var TypeCountLimitMap = new Dictionary<string, MarketItemsComparer.CountType>();

			foreach (var defId in keys)
			{
				var def = _logic.Defs.mapItems[defId];
				// если это не текущий контент, игнорируем
				if (MarketManager.GetType(def.marketType) != _contentType)
					continue;
				// A non-buyable LockedAreaDef is kept only if the first ClanLockedAreaModel on the
				// map can upgrade; First throws if the map has none.
				if (!IsBuyable(def))
				{
					if (def is LockedAreaDef)
					{
						var clanLockArea = _dataCenter.MapModel.GetMapItems<ClanLockedAreaModel>().First();
						if (!clanLockArea.CanUpgrade(false))
							continue;
					}
					else
						continue;
				}

				// Count and limit are looked up once per type in each Filter run.
				if (!TypeCountLimitMap.ContainsKey(def.type))
					TypeCountLimitMap.Add(def.type, new MarketItemsComparer.CountType(MapModel.GetMapItemsCountByType(def.type), MapModel.GetMapItemsLimit(def.type)));

				// The level asked for is for the next item of this type: with 2 built, it asks for
				// count 3.
				var entry = new MarketElementData(defId, def, GetRequiredHeadquartersLevel(def.type, TypeCountLimitMap[def.type].Count + 1));
				_entries.Add(entry);
			}
			return TypeCountLimitMap;
		}

		protected virtual void ItemClicked(MapItemElement me)
		{
			// A locked item shows its locked info if there is any, and nothing else happens.
			if (me.Locked)
			{
				if (!string.IsNullOrEmpty(me.LockedInfo))
					_guiManager.ShowAlert(me.LockedInfo);
				return;
			}

			// In the carrier game state, buying is blocked with a war alert unless the clan
			// restriction allows editing carrier items.
			if (GameStateTools.IsCarrier(GameStateManager.GameState) &&
				!_dataCenter.ClanManager.GetSelfMapRestriction().CanEditCarrierItems())
			{
				_guiManager.ShowAlert(Elravan.Locale.Locale.TryGet("buiding_locked_during_war"));

				return;
			}

			var data = me.Data;

			// Items with a slot type need a free slot of that type and throw when none is left.
			if (data.Def.slotType != null)
			{
				var slotId = MapModel.GetAvailableSlot(data.Def.slotType);
				if (slotId == null)
					throw new Exception("Нет доступного слота типа " + data.Def.slotType + " для установки объекта " + data.DefId);

				// The second argument is true only for items with a positive build duration; the
				// callback gets whether resources were enough.
				ResourceSpendTool.Process(me.Cost, data.Def.buildDuration > 0, _guiManager, _resourceCostHandler,
					MapModel, _resourcesAccessor(),
					(enough, builders) => OnResourceSpentOnSlot(enough, me, slotId));
			}
			else
			{
				// The shop closes first: showing the home screen again clears the selection, which would discard the tool.
				_guiManager.TryGet<ScreenMarket>(z => z.Close());
				BuyTool.Create<BuyTool>(data.DefId, _dataCenter, _logic, _guiManager);
			}
		}

		/// <summary>
		/// Buys into the slot, passing not-enough on as a flag, points the camera at the slot when
		/// its position exists, then rechecks limits, sends the statistic and closes the market.
		/// </summary>
		private void OnResourceSpentOnSlot(bool enough, MapItemElement me, string slotId)
		{
			var defId = me.Data.DefId;
			var mil = MapItemLocation.Create(GameStateManager.GameState, _logic, _dataCenter);
			mil.BuyMapItemInSlot(defId, slotId, !enough);

			if (_dataCenter.LocationView.LevelData.GetSlotPosition(slotId) != null)
			{
				Vector3 lookPoint = _dataCenter.LocationView.LevelData.GetSlotPosition(slotId).position;
				CameraManager.Instance.SetLookPoint(lookPoint);
			}

			me.RecheckLimitsState();
			SendPurchaseEvent(me);
			_guiManager.TryGet<ScreenMarket>(z => z.Close());
		}

		/// <summary>
		/// Each new carousel item gets the shared environment, and its clicks are routed to
		/// ItemClicked.
		/// </summary>
		public override ICarouselItem<MarketElementData> Create(RectTransform parent)
		{
			var instance = _itemPrefab.gameObject.InstantiateInParent<MapItemElement>(parent);
			instance.SetEnvironment(_dataCenter, _guiManager, _marketManager, _logic);
			instance.Clicked += ItemClicked;
			return instance;
		}

		/// <summary>
		/// Reports the build cost; when the player lacks resources, the deficit is taken out and
		/// its price from GetResourcesCost under "building" is added. Example: costing 100 while
		/// holding 70 reports 70 plus the price of the 30 missing.
		/// </summary>
		private void SendPurchaseEvent(MapItemElement element)
		{
			var data = element.Data;
			var cost = PlayerResources.Create(data.Def.buildCost);
			PlayerResources deficit;
			if (!_dataCenter.PlayerModel.IsResourcesEnough(cost, out deficit))
			{
				cost -= deficit;
				cost += PlayerResources.Create(_logic.Queries.GetResourcesCost(deficit.GetData(), "building"));
			}
			var e = StatisticSystem.CreateEvent<BuildingPurchaseEvent>();
			e.BuildingName = data.DefId;
			e.MarketType = data.Def.marketType;
			e.SetCost(cost);
			// Divided by 1000 and truncated: 90500 gives 90.
			e.BuildTime = data.Def.buildDuration.HasValue ? (int)(data.Def.buildDuration.Value / 1000) : 0;
			// The count minus one is sent as the current building count.
			e.CurrentBuildingCount = element.Count - 1;
			e.MaxBuildingCount = element.Limit;
			StatisticSystem.SendEvent(e);
		}

		protected override MarketElementData GetScrollEntry(string element)
		{
			// Matches an entry against the raw string through the entry's Equals.
			return _entries.FirstOrDefault(t => t != null && t.Equals(element));
		}

		public override void ShowItem(string element, bool highlight = true, Action cb = null)
		{
			base.ShowItem(element, highlight, cb);

			// After scrolling, alerts when the item's headquarters restriction is above the
			// current level; the alert shows that level plus one, so a requirement of 4 shows 5.
			if (_logic.Defs.mapItems.ContainsKey(element))
			{
				var restriction = _logic.Defs.mapItems[element].restriction;
				int requiredDetector;
				if (restriction != null && restriction.HasHeadquartersRestriction(out requiredDetector) && requiredDetector > MapModel.HeadquartersModel.Level)
					_guiManager.ShowAlert(Elravan.Locale.Locale.TryGet("headquarters_upgrade_required", requiredDetector + 1));
			}
		}

		protected virtual int GetRequiredHeadquartersLevel(string defType, int requiredCount)
		{
			return MapModel.GetRequiredHeadquartersLevel(defType, requiredCount);
		}
	}

	/// <summary>
	/// Default market order, built from the per-type count and limit map of the same Filter run.
	/// </summary>
	public class MarketItemsComparer : IComparer<MarketElementData>
	{
		public delegate int RequiredLevelHandler(string defType, int requiredCount);

		private IDataCenter _dataCenter;
		/// <summary>
		/// Replaced by the constructor's map; any type missing from it makes Compare throw.
		/// </summary>
		private Dictionary<string, CountType> _typeCountLimitMap = new Dictionary<string, CountType>();

		public struct CountType
		{
			public int Count;
			public int Limit;

			public CountType(int _count, int _limit)
			{
				Count = _count;
				Limit = _limit;
			}
		}

		public MarketItemsComparer(IDataCenter dataCenter, Dictionary<string, CountType> typeCountLimitMap)
		{
			_dataCenter = dataCenter;
			_typeCountLimitMap = typeCountLimitMap;
		}

		/// <summary>
		/// Items under their type limit come first, with higher marketWeight first and then types
		/// with none built first. Among items at their limit, those whose required level differs
		/// from the own headquarters level come before those equal to it, then lower required level
		/// first, then types with none built.
		/// </summary>
		public int Compare(MarketElementData a, MarketElementData b)
		{
			var defA = a.Def;
			var defB = b.Def;

			var CountA = _typeCountLimitMap[defA.type].Count;
			var LimitA = _typeCountLimitMap[defA.type].Limit;
			var CountB = _typeCountLimitMap[defB.type].Count;
			var LimitB = _typeCountLimitMap[defB.type].Limit;

			var availableA = CountA < LimitA;
			var availableB = CountB < LimitB;

			//если оба доступны, сортируем по весу
			if (availableA && !availableB)
				return -1;
			else if (!availableA && availableB)
				return 1;
			else if (availableA && availableB)
			{
				var weightA = defA.marketWeight ?? 0;
				var weightB = defB.marketWeight ?? 0;
				if (weightA > weightB)
					return -1;
				else if (weightA < weightB)
					return 1;
				else
				{
					if (CountA == 0 && CountB > 0)
						return -1;
					if (CountA > 0 && CountB == 0)
						return 1;
					return 0;
				}
			}
			else if (!availableA && !availableB)
			{
				var requiredLevelA = a.RequiredLevel;
				var requiredLevelB = b.RequiredLevel;

				// Example: with headquarters level 5, an item requiring 5 is placed after one
				// requiring 7.
				var isNowExpandedA = _dataCenter.MapModel.OwnHeadquartersLevel == requiredLevelA;
				var isNowExpandedB = _dataCenter.MapModel.OwnHeadquartersLevel == requiredLevelB;

				if (!isNowExpandedA && isNowExpandedB)
					return -1;
				else if (isNowExpandedA && !isNowExpandedB)
					return 1;
				else
				{
					if (requiredLevelA < requiredLevelB)
						return -1;
					else if (requiredLevelA > requiredLevelB)
						return 1;
					else
					{
						if (CountA == 0 && CountB > 0)
							return -1;
						if (CountA > 0 && CountB == 0)
							return 1;
						return 0;
					}
				}
			}
			return 0;
		}
	}

	/// <summary>
	/// Orders market entries by one facility's level requirement in each def's restriction.
	/// </summary>
	public class GuerillaMarketItemsComparer : IComparer<MarketElementData>
	{
		private Dictionary<string, MapItemDef> _mapItems;
		private string _facilityDefId;
		private int _facilityLevel;

		public GuerillaMarketItemsComparer(Dictionary<string, MapItemDef> mapItems, string facilityDefId,int facilityLevel)
		{
			_mapItems = mapItems;
			_facilityDefId = facilityDefId;
			_facilityLevel = facilityLevel;
		}

		/// <summary>
		/// Items the predicate marks come first, lower weight first; the rest follow by required
		/// facility level ascending, with a missing requirement counted as 0, then lower weight
		/// first.
		/// </summary>
		public int Compare(MarketElementData a, MarketElementData b)
		{
			var defA = a.Def;
			var defB = b.Def;

			var unavailableA = TransientMapItemsUnavailableSortPredicate(a.DefId);
			var unavailableB = TransientMapItemsUnavailableSortPredicate(b.DefId);

			var weightA = defA.marketWeight ?? 0;
			var weightB = defB.marketWeight ?? 0;

			if (unavailableA && !unavailableB)
				return -1;

			if (!unavailableA && unavailableB)
				return 1;

			if (unavailableA && unavailableB)
			{
				if (weightA > weightB)
					return 1;
				if (weightA < weightB)
					return -1;
			}
			else if (!unavailableA && !unavailableB)
			{
				int levelA = GetMapItemFacilityLevel(a.DefId);
				int levelB = GetMapItemFacilityLevel(b.DefId);

				if (levelA < levelB)
					return -1;
				if (levelA > levelB)
					return 1;
				else
				{
					if (weightA > weightB)
						return 1;
					if (weightA < weightB)
						return -1;
				}
			}

			return 0;
		}

		/// <summary>
		/// True only when the restriction lists the facility at a level no higher than
		/// _facilityLevel: a requirement of 3 with facility level 3 is true, and no restriction is
		/// false.
		/// </summary>
		private bool TransientMapItemsUnavailableSortPredicate(string mapItemId)
		{
			if (_mapItems[mapItemId].restriction != null &&
				_mapItems[mapItemId].restriction.mapItems != null &&
				_mapItems[mapItemId].restriction.mapItems.ContainsKey(_facilityDefId) &&
				_mapItems[mapItemId].restriction.mapItems[_facilityDefId] <= _facilityLevel)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns the facility level listed in the restriction, or 0 when it is absent.
		/// </summary>
		private int GetMapItemFacilityLevel(string mapItemId)
		{
			if (_mapItems[mapItemId].restriction != null &&
				_mapItems[mapItemId].restriction.mapItems != null &&
				_mapItems[mapItemId].restriction.mapItems.ContainsKey(_facilityDefId))
			{
				return _mapItems[mapItemId].restriction.mapItems[_facilityDefId];
			}
			return 0;
		}
	}
}
