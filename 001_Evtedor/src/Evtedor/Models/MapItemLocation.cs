/*
 * Gives the map screen one set of map-item operations (buy, build, move, swap, upgrade, hero
 * placement, purchase checks and storage fill ratio) with two backends, picked once by Create from
 * the game state. The clan variant sends carrier server commands and consults war-time role
 * restrictions. The player variant hands each call to _logic.Commands. Both variants attach
 * resource-change handlers in their constructor and detach them in Dispose, raising FilledChanged
 * so listeners can call GetFilled again. Dispose must be called so the handlers stop holding on to
 * this object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Server;
using Elravan.SharedLogic;
using Evtedor.Clan;
using Evtedor.Common;
using Evtedor.Extension;
using Evtedor.Models;
using Evtedor.Models.MapItemTickStateStrategies;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Statistic;
using Evtedor.Statistic.Events;
using Evtedor.Tools;
using Evtedor.Views.Common;
using lanvetor.evtedor.gameData;
using UnityEngine;

namespace Evtedor.Models
{
	public abstract class MapItemLocation : IDisposable
	{
		protected ISharedLogic _logic;
		protected IDataCenter _dataCenter;

		/// <summary>
		/// The resource pool that purchase validation checks against: clan resources in the carrier
		/// variant and the player's own resources in the base variant.
		/// </summary>
		protected abstract PlayerResources Resources { get; }

		/// <summary>
		/// Carries no arguments. Subscribers learn only that some watched amount or capacity
		/// changed and must query GetFilled themselves.
		/// </summary>
		public event Action FilledChanged;

		/// <summary>
		/// Carrier states get the clan-backed variant, and every other state gets the player-backed
		/// one.
		/// </summary>
		public static MapItemLocation Create(GameState state, ISharedLogic logic, IDataCenter dataCenter)
		{
			if (state.IsCarrier())
				return new ClanBaseMapItemLocation(logic, dataCenter);
			else
				return new PlayerBaseMapItemLocation(logic, dataCenter);
		}

		/// <summary>
		/// The player variant does not override this and so stays true. Only the clan variant
		/// replaces it with a role- and war-dependent check.
		/// </summary>
		public virtual bool IsHeroMovable(int itemId)
		{
			return true;
		}

		protected MapItemLocation(ISharedLogic logic, IDataCenter dataCenter)
		{
			_logic = logic;
			_dataCenter = dataCenter;
		}

		public abstract void BuyMapItem(string defId, int x, int y, bool spendReal);
		public abstract void BuyMapItemInSlot(string defId, string slotId, bool spendReal);
		public abstract void FinishMapItemBuilding(int itemId);
		public abstract void AbortMapItemBuilding(int itemId);
		public abstract void MoveMapItem(int itemId, int x, int y, Action callback);
		public abstract void SwapMapItems(int itemId1, int x1, int y1, int itemId2, int x2, int y2, Action onSwapComplete);
		public abstract void StartMapItemUpgrade(int itemId, bool instantly, bool spendReal, Action callback);
		public abstract void PlaceHero(int heroId, int x, int y);
		public abstract void MoveHeroToStorage(int itemId, int heroId);
		public abstract bool IsMovable(int itemId);
		public abstract bool IsHeroRemovable(int itemId);
		public abstract void FinishMapItemUpgrade(int itemId);
		public abstract ITickingStateStrategy CreateDamageStrategy(IMapItemModel model);

		public abstract void ProcessPurchasing(PlayerResources cost, bool checkBuilders, IGuiManager guiManager, ResourceSpendTool.Callback callback, Dictionary<string, int> materialCost = null);

		/// <summary>
		/// Current amount divided by capacity, so 300 of a 1000 capacity gives 0.3.
		/// </summary>
		public abstract float GetFilled(string resource);

		public abstract void Dispose();

		/// <summary>
		/// Mutating calls go to carrier-specific server commands, and the spendReal arguments are
		/// not passed on.
		/// </summary>
		private class ClanBaseMapItemLocation : MapItemLocation
		{

			public ClanBaseMapItemLocation(ISharedLogic logic, IDataCenter dataCenter) : base(logic, dataCenter)
			{
				// With no clan at construction nothing is subscribed, and Dispose repeats the same
				// null checks so it skips unsubscribing.
				if (_logic.Clan == null)
					return;
				if (_logic.Clan.resources != null)
				{
					_logic.Clan.resources.ItemChanged += OnResourceChanged;
				}
			}

			public override void BuyMapItem(string defId, int x, int y, bool spendReal)
			{
				_logic.ServerCommands.BuyCarrierMapItem(defId, x, y);
			}

			public override void Dispose()
			{
				if (_logic.Clan == null)
					return;

				if (_logic.Clan.resources != null)
				{
					_logic.Clan.resources.ItemChanged -= OnResourceChanged;
				}
			}

			public override void BuyMapItemInSlot(string defId, string slotId, bool spendReal)
			{
				_logic.ServerCommands.BuyCarrierMapItemInSlot(defId, slotId);
			}

			public override void FinishMapItemBuilding(int itemId)
			{
				_logic.ServerCommands.FinishCarrierMapItemBuilding(itemId);
			}

			public override void AbortMapItemBuilding(int itemId)
			{
				_logic.ServerCommands.AbortCarrierMapItemBuilding(itemId);
			}

            public override bool IsMovable(int itemId)
            {
                lanvetor.evtedor.clanData.ClanMember member;
                // member stays null when the current user is not in the member list, and that
                // value is what ClanMemberRole.Create receives.
                _logic.Clan.members.TryGetValue(_logic.Data.self.userId, out member);

                // The answer depends only on the member's role and the clan war state, so every
                // item gets the same result.
                var mapRestriction = new WarMapRestriction(ClanMemberRole.Create(member), _logic.Clan.war);
                var result = mapRestriction.CanEditCarrierItems();

                return result;
            }

			public override bool IsHeroRemovable(int itemId)
			{
				lanvetor.evtedor.clanData.ClanMember member;
				_logic.Clan.members.TryGetValue(_logic.Data.self.userId, out member);

				// Finds the clan hero entry placed on this item and compares its key with the
				// local player id. When nothing matches, FirstOrDefault yields a default pair, and
				// the default key is compared instead.
				var isOwnHero = _dataCenter.ClanManager.OwnClan.heroes.FirstOrDefault(kvp => kvp.Value.mapItemId == itemId && kvp.Value.mapItemId.HasValue).Key == _dataCenter.PlayerModel.PlayerId;

				var mapRestriction = new WarMapRestriction(ClanMemberRole.Create(member), _logic.Clan.war);
				var result = mapRestriction.CanRemoveCarrierHeroes(isOwnHero);

				return result;
			}

			public override bool IsHeroMovable(int itemId)
			{
				// Becomes true only when the item is a hero place whose hero is among the player's
				// own heroes and is recorded on this same item. The value is then passed to
				// CanMoveCarrierHeroes.
				var enemy = false;
				// Without a loaded clan or clan map the answer is false, unlike the base default
				// of true.
				if (_logic.Clan != null && _logic.Clan.map != null)
				{
					foreach (var mapItem in _logic.Clan.map.items)
					{
						if (mapItem.Value.itemId == itemId)
						{
							if (mapItem.Value is HeroPlace)
							{
								var heroId = ((HeroPlace)mapItem.Value).heroId;

								enemy = _logic.Data.self.heroes.ContainsKey(heroId) 
								        && _logic.Data.self.heroes[heroId].mapItemId == itemId;
								// Scanning stops at the first hero place with this item id.
								break;
							}
						}
					}
					lanvetor.evtedor.clanData.ClanMember member;
					_logic.Clan.members.TryGetValue(_logic.Data.self.userId, out member);
					var mapRestriction = new WarMapRestriction(ClanMemberRole.Create(member), _logic.Clan.war);
					var result = mapRestriction.CanMoveCarrierHeroes(enemy);
					return result;
				}
				return false;
			}

			public override void FinishMapItemUpgrade(int itemId)
			{
				_logic.ServerCommands.FinishCarrierMapItemUpgrade(itemId);
			}

			public override void MoveMapItem(int itemId, int x, int y, System.Action callback)
			{
                var serverCommand = _logic.ServerCommands.MoveCarrierMapItem(itemId, x, y);
                // The caller's callback runs only on successful completion. Failure is handled by
                // the extra error handler below.
                serverCommand.Complete += _ =>
                {
				    if (callback != null)
					    callback();
                };

			    // On a server error the item view snaps back to the model's coordinates, so a
			    // rejected drag does not leave the item drawn at the new spot.
			    SetAdditionalErrorHandler(serverCommand, () => 
                {
				    ResetMapItemViewPosition(itemId);
			    });
			}

			public override void SwapMapItems(int itemId1,
				int x1,
				int y1,
				int itemId2,
				int x2,
				int y2,
				Action onSwapComplete)
			{
                var serverCommand = _logic.ServerCommands.SwapCarrierMapItems(itemId1, x1, y1, itemId2, x2, y2);
                serverCommand.Complete += (task) =>
                {
				    if (onSwapComplete != null)
					    onSwapComplete();
                };

			    // A failed swap resets both views, because both were moved locally.
			    SetAdditionalErrorHandler(serverCommand, () =>
			    {
				    ResetMapItemViewPosition(itemId1);
				    ResetMapItemViewPosition(itemId2);
			    });
			}

			private void SetAdditionalErrorHandler(ServerCommandTask serverCommand, Action errorHandler)
			{
				// The existing handler must be read before ErrorUnique is replaced. Read
				// afterwards, it would be the new lambda itself and would call itself without end.
				var defaultHandler = serverCommand.ErrorUnique;
				serverCommand.ErrorUnique = task =>
				{
					// The original handler runs first, receiving the command object rather than
					// the lambda's argument, and then the extra handler runs.
					if (defaultHandler != null)
						defaultHandler(serverCommand);

					if (errorHandler != null)
						errorHandler();
				};
			}

			private void ResetMapItemViewPosition(int itemId)
			{
				// A missing view is skipped quietly.
				var itemView = _dataCenter.MapView.GetMapItemView(itemId);
				if (itemView != null)
					itemView.CurrentPosition = itemView.Model.Coords;
			}

			protected override PlayerResources Resources
			{
				get {
					// Builds a fresh PlayerResources from the clan's resources on every read.
					return PlayerResources.Create(_logic.Clan.resources);
				}
			}

			public override void StartMapItemUpgrade(int itemId,
				bool instantly,
				bool spendReal,
				Action callback)
			{
				var task = _logic.ServerCommands.UpgradeCarrierMapItem(itemId, instantly);
				// The callback is attached only when given and fires on completion. The instantly
				// flag goes to the server, while spendReal is not used.
				if (callback != null)
					task.Complete += _ => {
						callback();
					};
			}

			public override void PlaceHero(int heroId, int x, int y)
			{
				var task = _logic.ServerCommands.PlaceCarrierHero(heroId, x, y);
				task.Complete += t => {
					// Statistics are sent only after the server confirms, and only if the clan is
					// still present at that moment.
					if(_logic.Clan != null)
					{
						var evt = StatisticSystem.CreateEvent<HeroMineExposedEvent>();
						evt.IsClanBase = true;
						// Reports the level one-based: a current level of 0 is sent as 1.
						evt.BaseLevel = (uint)_dataCenter.ClanManager.GetCurrentLevel() + 1;
						foreach (var item in _logic.Clan.map.items.Values)
						{
							// Sums the defense power of each map item at its current level,
							// counting items without a value as 0. For example, items with 10,
							// none and 25 give 35.
							evt.BaseDefenseValue += (uint)_logic.Defs.mapItems[item.defId].levels[item.level].defensePower.GetValueOrDefault(0);
						}
						var hero = _logic.Data.self.heroes[heroId];
						evt.DefId = hero.defId;
						evt.HeroLevel = (uint)hero.level + 1;
						evt.FusionCount = (uint)hero.fusionCounter;
						StatisticSystem.SendEvent(evt);
					}
				};
			}

			public override void MoveHeroToStorage(int itemId, int ownerId)
			{
				// Removal is keyed by the map item alone, and the second argument is not
				// forwarded.
				_logic.ServerCommands.RemoveCarrierHero(itemId);
			}

			public override ITickingStateStrategy CreateDamageStrategy(IMapItemModel model)
			{
				return new CarrierDamageStrategy(model, _logic);
			}

			public override void ProcessPurchasing(
				PlayerResources cost,
				bool checkBuilders,
				IGuiManager guiManager,
				ResourceSpendTool.Callback callback,
				Dictionary<string, int> materialCost = null)
			{
				var resourceSpendTool = new ResourceSpendTool(cost, guiManager, this.Resources, null);
				// On success, callback receives true for both flags. On failure the callback is
				// never invoked, and only a dialog is shown.
				if (resourceSpendTool.Validate(checkBuilders, _dataCenter.MapModel))
				{
					callback(true, true);
				}
				else
				{
					var dialog = guiManager.ShowDialog<Gui.Controllers.SimpleDialog>();
					var title = string.Empty;
					var text = string.Empty;
					Action okAction = null;

                    // Enough resources means the check failed on builders. OK then focuses the
                    // camera on the first item found building or upgrading and selects its view.
                    if (resourceSpendTool.ResourcesEnough)
                    {
                        title = "builders_required_dialog_label";
                        text = "clan_builders_not_enough";
                        okAction = () =>
                        {
                            var items = _dataCenter.MapModel.GetMapItems();
                            foreach (var item in items)
                            {
                                if (item.State.IsBuilding() || item.State.IsUpgrading())
                                {
                                    var target = new Vector3(item.Coords.x, 0, item.Coords.y);
                                    CameraManager.Instance.SetLookPoint(target);
                                    _dataCenter.MapView.GetMapItemView(item.ItemId).SetSelected();
                                    break;
                                }
                            }
                        };
                    }
                    else
                    {
                        // Resources are short here. The message differs only in whether builders
                        // are also lacking, and both cases open the clan bank dialog on OK.
                        if (resourceSpendTool.HasFreeBuilders)
                        {
                            title = "not_enough_resources_title";    
                            text = "clan_resources_not_enough";
                        }
                        else
                        {
                            title = "not_enough_resources_title";    
                            text = "clan_res_and_builders_not_enough";
                        }
                        okAction = () => {
                            var controller = guiManager.ShowDialog<Gui.Controllers.ClanBankDialog.ClanBankDialog>(true);
                            controller.Init();
                        };
                    }

					// The title and text strings are passed to InitOkDialog as set above, with a
					// fixed button string.
					dialog.InitOkDialog(title, text, "goto_button");
				    dialog.OnOkCallback += okAction;
				}
			}

			/// <summary>
			/// Matches the clan resources ItemChanged signature. The resource name and value are
			/// ignored.
			/// </summary>
			void OnResourceChanged(string resource, int? value = null)
			{
				if(FilledChanged != null)
					FilledChanged();
			}

			public override float GetFilled(string resource)
			{
				// The amount is cast to float before dividing, so 250 of 1000 gives 0.25 rather
				// than integer 0. A zero capacity yields infinity or NaN instead of throwing.
				return (float)_dataCenter.ClanManager.GetResource(resource) / _dataCenter.ClanManager.GetResourceCapacity(resource);
			}
		}

		/// <summary>
		/// Every mutating call is forwarded to _logic.Commands, which take completion callbacks
		/// directly.
		/// </summary>
		private class PlayerBaseMapItemLocation : MapItemLocation
		{
			public PlayerBaseMapItemLocation(ISharedLogic logic, IDataCenter dataCenter) : base(logic, dataCenter)
			{
				// Both amount and limit changes move the fill ratio, so both events raise
				// FilledChanged.
				_dataCenter.PlayerModel.ResourceChanged += OnResourceChanged;
				_dataCenter.PlayerModel.ResourceLimitChanged += OnResourceLimitChanged;
			}

			public override void Dispose()
			{
				_dataCenter.PlayerModel.ResourceChanged -= OnResourceChanged;
				_dataCenter.PlayerModel.ResourceLimitChanged -= OnResourceLimitChanged;
			}

			public override void MoveMapItem(int itemId, int x, int y, System.Action callback)
			{
				_logic.Commands.MoveMapItem(itemId, x, y, callback);
			}

			public override void SwapMapItems(int itemId1,
				int x1,
				int y1,
				int itemId2,
				int x2,
				int y2,
				Action onSwapComplete)
			{
				// Wrapping the callback lets a null onSwapComplete pass through without a null
				// check in Commands.
				_logic.Commands.SwapMapItems(itemId1, x1, y1, itemId2, x2, y2, () => {
					if (onSwapComplete != null)
						onSwapComplete();
				});
			}

			protected override PlayerResources Resources
			{
				get {
					return PlayerResources.Create(_logic.Data.self.player.resources);
				}
			}

			public override bool IsMovable(int itemId)
			{
				// Movability comes from the item definition's canMove flag. The item returned by
				// GetMapItem is dereferenced without a null check.
				var defId = _dataCenter.MapModel.GetMapItem(itemId).DefId;
				return _logic.Defs.mapItems[defId].canMove;
			}

			public override bool IsHeroRemovable(int itemId)
			{
				return true;
			}

			public override void BuyMapItem(string defId, int x, int y, bool spendReal)
			{
				_logic.Commands.BuyMapItem(defId, x, y, spendReal);
			}

			public override void BuyMapItemInSlot(string defId, string slotId, bool spendReal)
			{
				_logic.Commands.BuyMapItemInSlot(defId, slotId, spendReal, null);
			}

			public override void FinishMapItemBuilding(int itemId)
			{
				_logic.Commands.FinishMapItemBuilding(itemId);
			}

			public override void AbortMapItemBuilding(int itemId)
			{
				_logic.Commands.AbortMapItemBuilding(itemId);
			}

			public override void StartMapItemUpgrade(int itemId, bool instantly, bool spendReal, System.Action callback)
			{
				_logic.Commands.StartMapItemUpgrade(itemId, instantly, spendReal, callback);
			}

			public override void PlaceHero(int heroId, int x, int y)
			{
				// The statistics event is sent right after issuing the command without waiting for
				// its result, and only when the map has a mine level. IsClanBase keeps its
				// default.
				_logic.Commands.PlaceHero(heroId, x, y, null);

				if (_logic.Data.map.mineLevel != null)
				{
					var evt = StatisticSystem.CreateEvent<HeroMineExposedEvent>();
					// A one-based mine level, so a value of 4 is reported as 5.
					evt.BaseLevel = (uint)_logic.Data.map.mineLevel.Value + 1;
					foreach(var item in _logic.Data.map.items.Values)
					{
						evt.BaseDefenseValue += (uint)_logic.Defs.mapItems[item.defId].levels[item.level].defensePower.GetValueOrDefault(0);
					}
					var hero = _logic.Data.self.heroes[heroId];
					evt.DefId = hero.defId;
					evt.HeroLevel = (uint)hero.level + 1;
					evt.FusionCount = (uint)hero.fusionCounter;
					StatisticSystem.SendEvent(evt);
				}
			}

			public override void MoveHeroToStorage(int itemId, int heroId)
			{
				// Only heroId is forwarded, and the map item id is not used.
				_logic.Commands.MoveHeroToStorage(heroId);
			}

			public override void FinishMapItemUpgrade(int itemId)
			{
				_logic.Commands.FinishMapItemUpgrade(itemId);
			}

			public override ITickingStateStrategy CreateDamageStrategy(IMapItemModel model)
			{
				// A damage strategy exists only on the player's own map. Elsewhere null is
				// returned, which callers must handle.
				if(_logic.Data.map.owner != _logic.Data.self.userId)
					return null;

				return new DamageStrategy(model, _logic, _logic.MapTicks);
			}

			public override void ProcessPurchasing(
				PlayerResources cost,
				bool checkBuilders,
				IGuiManager guiManager,
				ResourceSpendTool.Callback callback,
				Dictionary<string, int> materialCost = null)
		    {
                // ResourceSpendTool.Process receives a converter that maps a PlayerResources
                // through _logic.Queries.GetResourcesCost under the "building" tag. A material
                // check is added only when materialCost is supplied.
                ResourceSpendTool.Process(cost, checkBuilders, guiManager,
					res => PlayerResources.Create(_logic.Queries.GetResourcesCost(res.GetData(), "building")),
		            _dataCenter.MapModel,
					Resources,
					callback,
					null,
                    materialCost != null ? new MaterialSpendTool(materialCost, _logic) : null
		        );
			}

			/// <summary>
			/// The value is ignored, because listeners recompute the ratio through GetFilled.
			/// </summary>
			void OnResourceChanged(string resource, int value)
			{
				if(FilledChanged != null)
					FilledChanged();
			}

			void OnResourceLimitChanged(string resource, int value)
			{
				if(FilledChanged != null)
					FilledChanged();
			}

			public override float GetFilled(string resource)
			{
				// Same float ratio as the clan variant, using the player's capacity. A capacity of
				// 0 gives infinity or NaN.
				return (float)_dataCenter.PlayerModel.GetResource(resource) / _dataCenter.PlayerModel.GetCapacity(resource);
			}
		}
	}
}
