/*
 * Keeps the state of a crafting workshop on the map. It builds a crafting strategy for the
 * "crafting" state and works out whether any blueprint can be crafted from the player's own and
 * clan consumables. It also starts, collects and speeds up crafts through server commands, and
 * lists upcoming unlocks by level. Events on the workshop, the player's consumables and the clan
 * lead to one recomputation path, OnHeroBoostConsumableChanged, which refreshes
 * _anyRecipeAvailable and raises AvailableConsumablesChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Facebook.Unity;
using Elravan.Common;
using Elravan.Log;
using Elravan.Locale;
using Elravan.SharedLogic;
using Evtedor.Common;
using Evtedor.Extension;
using Evtedor.Fx.Chest;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Data;
using Evtedor.Locales;
using Evtedor.Models.MapItemTickStateStrategies;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using lanvetor;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;

namespace Evtedor.Models
{
	public class WorkshopModel : MapItemModel<WorkshopDef, MapItemLevelDef>, INewItemsContainable
	{
		public event Action<string> WorkshopStateChanged;

		public event Action AvailableConsumablesChanged;

		private Workshop _workshop;

		/// <summary>
		/// Holds a "crafting" state that arrived while _workshop was still unset, so the strategy
		/// can be built later in the constructor.
		/// </summary>
		private MapItemState _statetemp;

		/// <summary>
		/// Cached icon key of the active blueprint's result consumable. It is filled by
		/// OnBlueprintChanged or lazily by ResultConsumableIconId.
		/// </summary>
		private string _finishedBlueprintSpriteKey;

		private bool _anyRecipeAvailable;

		/// <summary>
		/// The clan instance whose warChanged already has a handler from this model. OnClanChanged
		/// compares against it so a handler is added only when the clan object is different.
		/// </summary>
		private object _warHandlerClan;

		private SaleData SaleData
		{
			get
			{
				return _dataCenter.SalesModel.GetActiveCraftSale();
			}
		}

		public bool IsSpeedUpDiscountAvailable
		{
			get { return SaleData != null; }
		}

		public int SpeedUpDiscount
		{
			get
			{
				var saleData = SaleData;
				// Returns 0 when no craft sale is active, so callers can read the discount without
				// checking IsSpeedUpDiscountAvailable first.
				return saleData != null ? saleData.type.craft.discount : 0;
			}
		}

		public string ActiveBlueprintId
		{
			get { return _workshop.blueprintId; }
		}

		public bool AnyRepiceAvailable
		{
			get
			{
				return _anyRecipeAvailable;
			}
		}

		public WorkshopModel(Workshop item, WorkshopDef def, ISharedLogic sharedLogic,
			ITickScheduler tickScheduler, ObstaclesController obstaclesController, IDataCenter dataCenter)
			: base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
		{
			_workshop = item;

			StateChanged += OnStateChanged;

			_workshop.blueprintIdChanged += OnBlueprintChanged;
			_sharedLogic.Data.self.heroBoostConsumablesChanged += OnHeroBoostConsumablesChanged;
            // The personal consumables dictionary can be null here. Later replacements are handled
            // by OnHeroBoostConsumablesChanged, which subscribes to the new dictionary.
            if (_sharedLogic.Data.self.heroBoostConsumables != null)
            {
                _sharedLogic.Data.self.heroBoostConsumables.ItemChanged += OnHeroBoostConsumableChanged;
            }

			var userId = _sharedLogic.Data.self.userId;
            // Clan hooks are added only if the current user is listed among the clan's members.
            // Otherwise the members lookup would have no entry for this user.
            if (_sharedLogic.Clan != null && _sharedLogic.Clan.members.ContainsKey(userId))
            {
                _sharedLogic.Clan.members[userId].clanHeroBoostConsumablesChanged += OnClanHeroBoostConsumablesChanged;
                _sharedLogic.Clan.warChanged += clanWarData => OnHeroBoostConsumableChanged();
                _warHandlerClan = _sharedLogic.Clan;
            }
            this.OnClanHeroBoostConsumablesChanged();

			// If InitSpecialStateStrategy ran before _workshop was assigned, it parked the
			// crafting state. Replaying it here builds the CraftingStrategy now that the blueprint
			// id can be read.
			if (_statetemp != null)
			{
				InitSpecialStateStrategy(_statetemp);
			}

			UpdateAnyRecipeWasAvailableToCraftValue();

			// OnClanChanged is called once right away so the clan-dependent setup and the
			// availability event also run for the clan present at construction.
			_sharedLogic.ClanChanged += OnClanChanged;
			OnClanChanged();
		}

		/// <summary>
		/// Recomputes _anyRecipeAvailable. It is true if some blueprint has a satisfied
		/// restriction, passes the clan-material check, and has every required consumable in the
		/// merged pool in at least the required count. For example, a blueprint needing {"ore": 3}
		/// fails when the pool holds ore 2 or no ore at all.
		/// </summary>
		private void UpdateAnyRecipeWasAvailableToCraftValue()
		{
			var available = new Dictionary<string, int>();
			if (_dataCenter.Data.self.heroBoostConsumables != null)
			{
				available.AddAllKVPFrom(_dataCenter.Data.self.heroBoostConsumables);
			}
			if (_sharedLogic.Clan != null && _sharedLogic.Clan.members[_sharedLogic.Data.self.userId].clanHeroBoostConsumables != null)
			{
				available.AddAllKVPFrom(_sharedLogic.Clan.members[_sharedLogic.Data.self.userId].clanHeroBoostConsumables);
			}

			// The flag is reset before the early return, so an empty pool of consumables always
			// reports false without looking at any blueprint.
			_anyRecipeAvailable = false;
			if (available.Count <= 0)
			{
				return;
			}

			foreach (var kvp in _dataCenter.Defs.craftBlueprints)
			{
				if (_dataCenter.RestrictionManager.IsRestrictionSatisfied(kvp.Value.restriction))
				{
					// The material check sets the starting value, and any short consumable then
					// turns it back to false. The loop stops at the first blueprint that stays
					// true.
					this._anyRecipeAvailable = IsMaterialTypeCraftAvailable(kvp.Key);

					foreach (var consumableCountPair in kvp.Value.requiredConsumables)
					{
						if (!available.ContainsKey(consumableCountPair.Key) || available[consumableCountPair.Key] < consumableCountPair.Value)
						{
							this._anyRecipeAvailable = false;
						}
					}

					if (this._anyRecipeAvailable)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Returns the workshop level named for this workshop's def in the abilities tab
		/// restriction, or 0 when the restriction does not mention it.
		/// </summary>
		public int GetAbilitiesTabUnlockLevel()
		{
			var restriction = _sharedLogic.Defs.workshopAbilitiesUpgradeSettings.tabUnlockRestriction;
			var unlockLevel = 0;
			if (restriction.mapItems != null &&
			    restriction.mapItems.ContainsKey(this._workshop.defId))
			{
				unlockLevel = restriction.mapItems[this._workshop.defId];
			}
			return unlockLevel;
		}

		/// <summary>
		/// Blueprints whose result is not a clan material are always allowed. Clan materials need
		/// both a clan and an active clan war.
		/// </summary>
		private bool IsMaterialTypeCraftAvailable(string blueprintId)
		{
			var craftBlueprint = _sharedLogic.Defs.craftBlueprints[blueprintId];
			var heroBoostConsumable = _sharedLogic.Defs.heroBoostConsumables[craftBlueprint.resultConsumable];
			return !heroBoostConsumable.IsClanMaterial() || (this._sharedLogic.Clan != null && this._sharedLogic.Clan.war != null);
		}

		public PlayerResources SpeedUpCost
		{
			get { return _tickingStateStrategy != null ? _tickingStateStrategy.GetSpeedUpCost() : null; }
		}

		public int SpeedUpPrice
		{
			get
			{
				if (_tickingStateStrategy == null)
				{
					return 0;
				}
				var remainingTime = _tickingStateStrategy.GetRemainingTime();
				// Prices the remaining time directly and reads the "real" currency entry from the
				// resulting cost map.
				return _tickingStateStrategy.GetSpeedUpCostByTime(remainingTime)["real"];
			}
		}

		public int DiscountedSpeedUpPrice
		{
			get
			{
				// Takes the value of the first entry of the strategy's speed-up cost, as opposed
				// to SpeedUpPrice, which prices the raw remaining time.
				return _tickingStateStrategy != null ? _tickingStateStrategy.GetSpeedUpCost().First().Value : 0;
			}
		}

		/// <summary>
		/// Runs on clan changes and once from the constructor. It aborts a clan-material craft that
		/// cannot continue, hooks the new clan's consumables and war events, and then recomputes
		/// availability.
		/// </summary>
		private void OnClanChanged(ClanData data = null)
		{
			if (!string.IsNullOrEmpty(this._workshop.blueprintId))
			{
				var craftBlueprint = _sharedLogic.Defs.craftBlueprints[this._workshop.blueprintId];
				var bst = _sharedLogic.Defs.heroBoostConsumables[craftBlueprint.resultConsumable];
				// A running craft of a clan material is aborted only when the player has no clan
				// and the map is the player's primary owned map.
				if (bst.IsClanMaterial() && _workshop.state.stateId == "crafting" && _sharedLogic.Clan == null && _dataCenter.MapModel.IsPrimaryOwnedMap())
				{
					_tickingStateStrategy.Abort();
				}
			}

			if (_sharedLogic.Clan != null)
			{
				_sharedLogic.Clan.members[_sharedLogic.Data.self.userId].clanHeroBoostConsumablesChanged += OnClanHeroBoostConsumablesChanged;
				// The war handler is a lambda and cannot be removed later, so the reference check
				// keeps one clan instance from getting it again on every call.
				if (!ReferenceEquals(_warHandlerClan, _sharedLogic.Clan))
				{
					_sharedLogic.Clan.warChanged += clanWarData => OnHeroBoostConsumableChanged();
					OnClanHeroBoostConsumablesChanged();
					_warHandlerClan = _sharedLogic.Clan;
				}
			}

			OnHeroBoostConsumableChanged();
		}

		/// <summary>
		/// Called when the personal consumables dictionary is replaced. It hooks ItemChanged on the
		/// new dictionary so changes to single items still reach the recomputation.
		/// </summary>
		private void OnHeroBoostConsumablesChanged(Dictionary<string, int> dic)
		{
			if (_sharedLogic.Data.self.heroBoostConsumables != null)
				_sharedLogic.Data.self.heroBoostConsumables.ItemChanged += OnHeroBoostConsumableChanged;
		}

		private void OnClanHeroBoostConsumablesChanged(Dictionary<string, int> dic = null)
		{
			if (_sharedLogic.Clan != null &&
			    _sharedLogic.Clan.members[_sharedLogic.Data.self.userId].clanHeroBoostConsumables != null)
			{
				_sharedLogic.Clan.members[_sharedLogic.Data.self.userId].clanHeroBoostConsumables.ItemChanged += OnHeroBoostConsumableChanged;
			}
		}

		/// <summary>
		/// Both parameters are ignored. Any change, whether personal, clan or war, leads to a full
		/// recomputation followed by the notification.
		/// </summary>
		private void OnHeroBoostConsumableChanged(string id = null, int? value = null)
		{
			UpdateAnyRecipeWasAvailableToCraftValue();
			if (AvailableConsumablesChanged != null)
				AvailableConsumablesChanged.Invoke();
		}

		public bool SpeedUpDiscountAvailable(string blueprint)
		{
			var saleData = SaleData;
			return saleData != null && saleData.type.craft.blueprints.Contains(blueprint);
		}

		public bool ActiveBlueprintSpeedUpDiscountAvailable()
		{
			return SpeedUpDiscountAvailable(ActiveBlueprintId);
		}

		public void Craft(string blueprintId, bool enough)
		{
			// The server command gets the inverse of enough, so a craft started without enough
			// resources is flagged for the server.
			_sharedLogic.ServerCommands.StartCraft(ItemId, blueprintId, !enough);
		}

		public string ResultConsumableIconId()
		{
			if (string.IsNullOrEmpty(_finishedBlueprintSpriteKey))
			{
				OnBlueprintChanged(_workshop.blueprintId);
			}
			return _finishedBlueprintSpriteKey;
		}

		/// <summary>
		/// Only the "crafting" state gets a special strategy. Its tick duration is the active
		/// blueprint's duration converted to long.
		/// </summary>
		protected override void InitSpecialStateStrategy(MapItemState mapItemState)
		{
			if (mapItemState.stateId == "crafting")
			{
				if (_workshop == null)
				{
					_statetemp = mapItemState;
					return;
				}

				var blueprint = _sharedLogic.Defs.craftBlueprints[_workshop.blueprintId];
				var time = blueprint.duration;
				_tickingStateStrategy = new CraftingStrategy(this, _sharedLogic, _dataCenter, _tickScheduler,
					(long) time);
			}
		}

		private void OnBlueprintChanged(string blueprintId)
		{
			if (!string.IsNullOrEmpty(blueprintId))
			{
				var resultConsumableId = _sharedLogic.Defs.craftBlueprints[blueprintId].resultConsumable;
				var icon = _sharedLogic.Defs.heroBoostConsumables[resultConsumableId].icon;

				_finishedBlueprintSpriteKey = icon;
			}
		}

		public void TryCollect(IGuiManager guiManager)
		{
			// Collecting is allowed only when the UI is not locked and the workshop reports
			// "ready". Otherwise the call does nothing.
			if (!UiLockController.Locked && State.stateId == "ready")
			{
				_sharedLogic.ServerCommands.CollectCraft(ItemId, false);
				ShowBoostConsumablesRewardCollected(guiManager);
			}
		}

		public void TrySpeedup(IGuiManager guiManager, Action onShopEnteredCallback)
		{
			// The confirm callback speeds up first and then shows the reward for the active
			// blueprint. A shop-entry callback is attached only when a dialog was actually
			// returned.
			var dialog = SpeedupDialog.Show(guiManager, _tickingStateStrategy.SpeedUpEntry, SpeedUpCost, 
				() =>
				{
					SpeedUp();
					ShowBoostConsumablesRewardCollected(guiManager);
				}, null, null);

            if(dialog != null && onShopEnteredCallback != null)
                dialog.OnShopEntered += onShopEnteredCallback;
		}

		public override void Dispose()
		{
			_sharedLogic.ClanChanged -= OnClanChanged;

			// Setting the public events to null drops all outside listeners before the base class
			// tears down.
			WorkshopStateChanged = null;
			AvailableConsumablesChanged = null;
			_workshop.blueprintIdChanged -= OnBlueprintChanged;

			_sharedLogic.Data.self.heroBoostConsumablesChanged -= OnHeroBoostConsumablesChanged;
			if (_sharedLogic.Data.self.heroBoostConsumables != null)
			{
				_sharedLogic.Data.self.heroBoostConsumables.ItemChanged -= OnHeroBoostConsumableChanged;
			}
			
			base.Dispose();
		}

		void OnStateChanged(int itemId)
		{
			if (WorkshopStateChanged != null)
				WorkshopStateChanged(State.stateId);
		}

		/// <summary>
		/// Returns how many levels are still missing for the blueprint at this workshop. For
		/// example, requirement 5 at level 3 gives 2, and at level 6 it gives 0 because of the
		/// clamp. A blueprint without a requirement for this def gives 0.
		/// </summary>
		public int GetRequiredUpgradeCountForBlueprint(CraftBlueprintDef blueprint)
		{
			var upgradeCount = 0;
			if (blueprint.restriction != null && blueprint.restriction.mapItems != null &&
			    blueprint.restriction.mapItems.ContainsKey(DefId))
			{
				upgradeCount = blueprint.restriction.mapItems[DefId];
			}
			return Mathf.Max(upgradeCount - this._workshop.level, 0);
		}

		public void ShowBoostConsumablesRewardCollected(IGuiManager guiManager)
		{
			// Listeners are told "idle" right away, without waiting for the server state. The
			// chest popup then shows one unit of the active blueprint's result consumable.
			if (WorkshopStateChanged != null)
				WorkshopStateChanged("idle");
			
			var openChestManager = new OpenChestManager(_sharedLogic, guiManager, _dataCenter);
			var consumableResult = new OpenChestResult(new CollectHeroBoostConsumableResult(_sharedLogic.Defs.craftBlueprints[ActiveBlueprintId].resultConsumable, 1));

			openChestManager.ShowChestResult(new[] { consumableResult });
		}

		public bool UseStateView
		{
			get { return true; }
		}

		/// <summary>
		/// Builds one entry per blueprint and one per abilities upgrade. Each entry is keyed by the
		/// workshop level that unlocks it, and the list is returned sorted by that level.
		/// </summary>
		public List<NextLevelItemEntry> GetNewLevelItems()
		{
			var result = new List<KeyValuePair<int, NextLevelItemEntry>>();
			foreach (var kvp in _sharedLogic.Defs.craftBlueprints)
			{
				var restriction = kvp.Value.restriction;
				var state = NextLevelItemEntry.StateType.Unavailable;
				var heroBoostConsumableDef = _sharedLogic.Defs.heroBoostConsumables[kvp.Value.resultConsumable];
				NextLevelItemEntry entry = null;
				int order = 0;
				string levelString = String.Empty;
				if (_dataCenter.RestrictionManager.IsRestrictionSatisfied(restriction))
				{
					state = NextLevelItemEntry.StateType.Available;
					levelString = Locale.TryGet("open");
				}
				else
				{
					if (restriction.mapItems != null && restriction.mapItems.ContainsKey(DefId))
					{
						order = restriction.mapItems[DefId];
						// An item that unlocks at the very next level is marked New. For example,
						// at Level 2 with requirement 3 the entry is New, and the label is
						// formatted with 4 because the display adds one.
						if (order == Level + 1)
						{
							state = NextLevelItemEntry.StateType.New;
						}

						levelString = Locale.TryGet("lvl_formatted", restriction.mapItems[DefId] + 1);
					}
					else
					{
						// Such a blueprint keeps order 0 and Unavailable, so it still gets an
						// entry and sorts to the front.
						Tracer.LogError("Improper restriction: " + kvp.Value.restriction);
					}
				}

				entry = new NextLevelItemEntry(
					heroBoostConsumableDef.icon,
					0.65f,
					levelString,
					state,
					heroBoostConsumableDef.name,
					heroBoostConsumableDef.desc
					);

				result.Add(new KeyValuePair<int, NextLevelItemEntry>(order, entry));
			}

			for (int i = 0; i < _sharedLogic.Defs.workshopAbilitiesUpgradeSettings.upgradeEntries.Length; ++i)
			{
				var order = 0;
				var levelString = String.Empty;
				var state = NextLevelItemEntry.StateType.Unavailable;
				var upgradeEntry = _sharedLogic.Defs.workshopAbilitiesUpgradeSettings.upgradeEntries[i];
				// An upgrade without a requirement for this def stays Unavailable with an empty
				// label and order 0.
				if (upgradeEntry.upgradeRestriction.mapItems != null && 
					upgradeEntry.upgradeRestriction.mapItems.ContainsKey(DefId))
				{
					order = upgradeEntry.upgradeRestriction.mapItems[this.DefId];
					if (_dataCenter.RestrictionManager.IsRestrictionSatisfied(upgradeEntry.upgradeRestriction))
					{
						state = NextLevelItemEntry.StateType.Available;
						levelString = Locale.TryGet("open");
					}
					else
					{
						if (order == Level + 1)
						{
							state = NextLevelItemEntry.StateType.New;
						}

						levelString = Locale.TryGet(
							"lvl_formatted",
							upgradeEntry.upgradeRestriction.mapItems[DefId] + 1);
					}
				}

				var entry = new NextLevelAbilitiesUnlockEntry(null,
					0.65f,
					levelString,
					state,
					LocaleDictionary.WorkshopLocale.NewAbilityLevelName.Key,
					LocaleDictionary.WorkshopLocale.NewAbilityLevelDesc.Key)
				{
					LevelUnlocked = i + 2
				};
				
				result.Add(new KeyValuePair<int, NextLevelItemEntry>(order, entry));
			}

			result.Sort(CompareNextItems);

			return result
				.Select(e => e.Value)
				.ToList();
		}

		/// <summary>
		/// Sorts in ascending order of unlock level. Subtracting the keys works because they are
		/// small level numbers.
		/// </summary>
		private int CompareNextItems(KeyValuePair<int, NextLevelItemEntry> item1, KeyValuePair<int, NextLevelItemEntry> item2)
		{
			return item1.Key - item2.Key;
		}

	}
}
