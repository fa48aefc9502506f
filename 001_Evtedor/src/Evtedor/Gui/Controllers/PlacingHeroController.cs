/*
 * Decides what happens when a hero is dropped on a target (a base, mine, carrier, training squad
 * or NPC chain slot): the camera is refocused, a limit or lock dialog is shown, or placement
 * starts. PlaceHero is the entry point. It handles re-selection and same-place drops, counts
 * placed heroes against the target's limit, then sends free heroes straight to placement and busy
 * heroes through OnChangeHeroPlace. Base, mine and carrier targets go to AddHeroOnBase, which
 * spawns a HeroTool near the screen centre. Squad and NPC chain targets go to FinishHeroPlacement,
 * which confirms before moving a busy hero to storage. LookAtHero, shared by several paths,
 * travels to a hero's current place and selects it.
 */
using Elravan.Gui;
using Elravan.SharedLogic;
using Evtedor.Gui.Controllers;
using Evtedor.SharedLogic;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using System;
using System.Linq;
using Evtedor.Common;
using Elravan.Log;
using Evtedor.Models;
using Evtedor.Tools;
using Evtedor.Services;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Utils;
using Evtedor.Views;
using UnityEngine;
using Elravan.Locale;
using Evtedor.Gui.Data;
using Evtedor.Gui.Controllers.Upgrade;

namespace Evtedor.Gui.Controllers
{
    public static class PlacingHeroController
    {
		/// <summary>
		/// onClose is invoked without a null check on several paths (same-place drop, HQ upgrade
		/// dialog, free placement), so callers must pass a non-null action; onHeroSelect may be
		/// null.
		/// </summary>
		public static void PlaceHero(ISharedLogic sharedLogic, IDataCenter dataCenter, IGuiManager guiManager, int heroId, HeroActionData heroActionData, HeroActionData targetHeroActionData, Action<int> onHeroSelect, Action onClose)
        {			
            // placing hero to the place with hero already
            if (targetHeroActionData.Type == HeroActionType.Select)
            {
                // The dragged hero's id is handed back as a selection; nothing is placed and no
                // dialog is shown.
                if (onHeroSelect != null)
                    onHeroSelect(heroId);
                
                return;
            }

            // && binds tighter than ||, so this reads as (both Base or both Mine) and same MapId.
            // Example: a hero on a Mine with MapId 7 dropped on that same Mine is treated as
            // already there.
            bool isSameBase = (targetHeroActionData.Type == HeroActionType.Base && heroActionData.Type == HeroActionType.Base ||
                               targetHeroActionData.Type == HeroActionType.Mine && heroActionData.Type == HeroActionType.Mine) &&
                               heroActionData.MapId == targetHeroActionData.MapId;
            // Any Carrier-to-Carrier drop counts regardless of map. Otherwise the squad ids must
            // match, the target must be Squad and the source must not be NpcChain.
            bool isSameTraining = targetHeroActionData.Type == HeroActionType.Carrier && heroActionData.Type == HeroActionType.Carrier ||
                                  heroActionData.SquadId.HasValue && targetHeroActionData.SquadId == heroActionData.SquadId &&
                                  targetHeroActionData.Type == HeroActionType.Squad && heroActionData.Type != HeroActionType.NpcChain;
            // The hero stays where it is: the camera jumps to it and the screen closes.
            if (isSameBase || isSameTraining)
            {
                LookAtHero(sharedLogic, dataCenter, guiManager, heroId, heroActionData);
                onClose();
                return;
            }
            
            bool isMainBase = dataCenter.MapModel.IsPrimaryOwnedMap();
			bool isCarrier = targetHeroActionData.Type == HeroActionType.Carrier;
            int heroesCount = 0;

            // For a carrier the count is 0 or 1: 1 when the clan heroes table holds an entry keyed
            // by the current user's id.
            if (isCarrier)
            {
				if (sharedLogic.Clan != null && sharedLogic.Clan.heroes != null &&
					sharedLogic.Clan.heroes.ContainsKey(sharedLogic.Data.self.userId))
				{
					heroesCount = 1;
				}
            }
            else
            {
                // Other targets count the "heroPlace" items on the currently loaded map.
                heroesCount = dataCenter.MapModel.GetMapItemsCountByType("heroPlace");
            }

            // max stays 0 if no branch below applies, so a Base, Mine or Carrier target then
            // always counts as full (0 >= 0).
            int max = 0;
            if (isMainBase)
			{
				max = dataCenter.MapModel.GetMapItemsLimit("heroPlace");
			} 
			else if (targetHeroActionData.CellId != null)
			{
				// Precondition: CellId must name a mine cell definition; the cast throws for any
				// other cell type.
				max = ((GlobalMapCellMineDef)sharedLogic.Defs.globalMap.cells[targetHeroActionData.CellId]).heroLimit;
			}
			else if (isCarrier)
			{
				max = 1;
			}

            // Only slot-like targets are checked for death and capacity; Squad and NpcChain
            // targets skip both checks.
            if ((targetHeroActionData.Type == HeroActionType.Base ||
                targetHeroActionData.Type == HeroActionType.Mine ||
                targetHeroActionData.Type == HeroActionType.Carrier))
            {
                if (dataCenter.HeroesModel.Heroes[heroId].Dead)
                {
                    guiManager.ShowAlert(Locale.TryGet("hero_dead"));
                    return;
                }

                // Every path inside this block returns, so the free-hero placement below only runs
                // when the slot has room.
                if (heroesCount >= max)
                {
                    if (isMainBase)
                    {
                        // Asks which HQ level unlocks one more hero place. For example, with max 3
                        // this is the level needed for a fourth slot.
                        int requiredHqLevel = dataCenter.MapModel.GetRequiredHeadquartersLevel("heroPlace", max + 1);
                        var ownHqLevel = dataCenter.MapModel.OwnHeadquartersLevel;
                        // When a higher HQ level would raise the limit, an upgrade offer is shown.
                        // Otherwise control falls through to the plain "full" notice below.
                        if (requiredHqLevel > ownHqLevel && dataCenter.MapModel.IsPrimaryOwnedMap())
                        {
                            onClose();
                            var dialog = guiManager.ShowDialog<SimpleDialog>(true);
                            dialog.InitYesNoDialogWithArgs(
                                "max_hero_placed_label",
                                "not_enough_hero_place_upgradable",
                                "goto_button",
                                "cancel_button",
                                requiredHqLevel + 1);

                            // If the HQ is already in its "upgrade" state, a speed-up is offered
                            // and accepting calls SpeedUp; otherwise the upgrade dialog for the HQ
                            // opens.
                            dialog.OnYesCallback += () =>
                            {
								var headquartersModel = dataCenter.MapModel.HeadquartersModel;
								if (headquartersModel.State.stateId == "upgrade")
								{
                                    var msg = new StringsEntry("speed_up_dialog_label", "upgrade_speed_up_dialog_question", headquartersModel.MapItemDef.name);
								    SpeedupDialog.Show(guiManager, msg, headquartersModel.TickingStateInfo.GetSpeedUpCost(), () =>
									{
										headquartersModel.SpeedUp(null);
									});
								}
								else
								{
	                                guiManager.ShowDialog<UpgradeDialog>(true).Init(dataCenter.MapModel.HeadquartersModel);
								}                                
                            };
                            return;
                        }
                    }
                    else
                    {
                        // Off the primary map a full carrier only gets a notice. A full mine or
                        // other base instead starts a swap in which the target's current occupant
                        // (ReplacingHeroId) is handed on to the placement tool.
                        if (isCarrier)
                        {
							var dialog = guiManager.ShowDialog<SimpleDialog>(true);
							dialog.InitOkDialog(
							 "max_hero_placed_label",
							 "not_enough_hero_place_carrier",
							 "ok_button", false);
							return;
                        }

                        OnChangeHeroPlace(sharedLogic, dataCenter, guiManager, heroActionData, targetHeroActionData, heroId, targetHeroActionData.ReplacingHeroId, onClose);
                        return;
                    }

                    {
                        // Reached on the primary map when the HQ level cannot unlock another
                        // place.
                        var dialog = guiManager.ShowDialog<SimpleDialog> (true);
                        dialog.InitOkDialog ("max_hero_placed_label", "not_enough_hero_place", "ok_button", false);
                    }

                    return;
                }
            }
            
            if (heroActionData.Type == HeroActionType.Free)
            {
				if ((targetHeroActionData.Type == HeroActionType.Base || 
					 targetHeroActionData.Type == HeroActionType.Mine ||
					 targetHeroActionData.Type == HeroActionType.Carrier) &&
					heroesCount < max)
				{
					// Closed first: the hero screen's close shows the state's screen, which clears the
					// selection, and so would end the placing tool made here.
                    onClose();
					AddHeroOnBase(sharedLogic, heroActionData, targetHeroActionData, dataCenter, guiManager, heroId);
				}
                else if (targetHeroActionData.Type == HeroActionType.NpcChain)
                {
                    // The level passed is the last opened NPC chain event id. SquadId.Value throws
                    // if the target carries no SquadId.
                    var level = dataCenter.NpcChainsModel.LastOpenedNpcChainEventId;	
                    sharedLogic.Commands.SetNpcChainHero(level, targetHeroActionData.SquadId.Value, heroId, onClose);
                }
				else if (targetHeroActionData.Type == HeroActionType.Squad)
				{
                    if (!targetHeroActionData.SquadId.HasValue)
                        throw new Exception("targetHeroActionData.Type == Squad but SquadId is null");

					var trainingGroundId = targetHeroActionData.SquadId.Value;
                    // The camera is moved right after the command is issued; it does not wait for
                    // onClose.
                    sharedLogic.Commands.AddHeroToTrainingGround(trainingGroundId, heroId, onClose);
					// Focus camera on TrainingGround
					var mapItem = dataCenter.MapModel.GetMapItem<TrainingGroundModel>(trainingGroundId);
					if (mapItem != null)
					{
						var position = dataCenter.LocationView.LevelData.GetSlotPosition(mapItem.SlotId).position;
						CameraManager.Instance.SetLookPoint(position);
					}
                    else
                        Tracer.LogError("Can't find TrainingGroundModel with id : " + trainingGroundId, TagType.GUI);
				}
            }
            else if ((heroActionData.Type == HeroActionType.Carrier) && !dataCenter.ClanManager.GetSelfMapRestriction().CanRemoveCarrierHeroes(true))
            {
                // A carrier hero cannot be removed while the clan map restriction forbids it. If
                // the current user is among the war's dead heroes, the button only closes;
                // otherwise it goes to the hero. The remaining war time, in milliseconds, is
                // formatted into the text.
                var dialog = guiManager.ShowDialog<SimpleDialog>(true);
                var btnText = string.Empty;
                Action callback;
                if (IsClanWarHeroDead(sharedLogic))
                {
                    btnText = "close_button";
                    callback = onClose;
                }
                else
                {
                    btnText = "goto_button";
                    callback = () =>
                    {
                        LookAtHero(sharedLogic, dataCenter, guiManager, heroId, heroActionData);
                        onClose();
                    };
                }

                dialog.InitOkDialogWithArgs("hero_locked_during_war_title", "hero_locked_during_war",
                    btnText, Converter.MsToFormatedString(dataCenter.ClanManager.GetWarEndTimeLeft(), false, false, false));
                dialog.OnOkCallback += callback;
            }
            else
            {
                // Any other busy hero is moved without replacing anyone.
                OnChangeHeroPlace(sharedLogic, dataCenter, guiManager, heroActionData, targetHeroActionData, heroId, null, onClose);
            }
        }

        /// <summary>
        /// Places a hero once its target is known. A free hero is placed at once; a busy one is
        /// placed only after the player confirms the move in a dialog. The position's x and z are
        /// cast to int, which truncates toward zero (12.7 becomes 12).
        /// </summary>
        public static void FinishHeroPlacement(ISharedLogic sharedLogic, IDataCenter dataCenter, IGuiManager guiManager, HeroActionData currentHeroActionData, HeroActionData targetHeroActionData,  int heroId, bool isOutside, TrainingGroundView tgView, Vector3 position, int? replacingHeroId, MapItemLocation mapItemLocation = null, Action onClose = null)
        {
            var hero = sharedLogic.Data.self.heroes[heroId];

            // The current occupant is sent to storage with no completion callback, so the new
            // placement does not wait for it.
            if (replacingHeroId.HasValue)
            {
                guiManager.ShowAlert(Locale.TryGet("change_hero_mine"));
                sharedLogic.Commands.MoveHeroToStorage(replacingHeroId.Value, null);
            }

            // The first matching branch wins: the in-map location, then the training ground view,
            // then the Squad target, then the NpcChain target. If none match, nothing is placed
            // and onClose is not called. Only the in-map branch calls onClose directly; the others
            // pass it to the command.
            Action placeHeroOnMap = () =>
            {
                if (guiManager != null)
                {
                    if (!isOutside && mapItemLocation != null)
                    {
                        mapItemLocation.PlaceHero(heroId, (int) position.x, (int) position.z);

                        if (onClose != null)
                            onClose();
                    }
					else if (tgView != null)
					{
                        sharedLogic.Commands.AddHeroToTrainingGround(tgView.BuildingId, heroId, onClose);
					}
					else if (targetHeroActionData.SquadId.HasValue && targetHeroActionData.Type == HeroActionType.Squad)
					{
					    sharedLogic.Commands.AddHeroToTrainingGround(targetHeroActionData.SquadId.Value, heroId, onClose);
					}
                    else if (targetHeroActionData.Type == HeroActionType.NpcChain)
                    {
                        var level = dataCenter.NpcChainsModel.LastOpenedNpcChainEventId;	
                        sharedLogic.Commands.SetNpcChainHero(level, targetHeroActionData.SquadId.Value, heroId, onClose);
                    }
                }
            };

            // просто ставим на пустую базу
            if (currentHeroActionData.Type == HeroActionType.Free)
            {
                placeHeroOnMap();
                return;
            }

            // Будем перемещать с конкретной базы
            var heroDef = sharedLogic.Defs.heroes[hero.defId];

            // Picks the dialog text for the hero's current place. Free heroes never reach here,
            // and any unlisted type keeps the base text.
            string description = String.Empty;
            description = "change_hero_base_place";
            switch (currentHeroActionData.Type)
            {
                case HeroActionType.Base:
				    description = "change_hero_base_place";
                    break;
                case HeroActionType.Squad:
                    description = "change_hero_training_place";
                    break;

                case HeroActionType.Mine:
                    description = "change_hero_mine_place";
                    break;

                case HeroActionType.Carrier:
                    description = "change_hero_carrier_place";
                    break;

                case HeroActionType.NpcChain:
                    description = "change_hero_npcchain_place";
                    break;
            }

            var confirmDialog = guiManager.ShowDialog<SimpleDialog>(true);

            // When the hero is moving between NPC chain slots, the Yes button becomes "cancel" and
            // no camera jump is made.
            bool samePlaceInNpcChain = targetHeroActionData.Type == currentHeroActionData.Type && currentHeroActionData.Type == HeroActionType.NpcChain;
            confirmDialog.InitYesNoDialogWithArgs("hero_already_busy_label", description,
                samePlaceInNpcChain ? "cancel_button" : "goto_button", "change_hero_place_button",
                Locale.TryGet(heroDef.name));
            // Yes means "go to the hero" (or cancel), then closes both the screen and the dialog.
            confirmDialog.OnYesCallback += () =>
            {
                if (!samePlaceInNpcChain)
                {
                    LookAtHero(sharedLogic, dataCenter, guiManager, heroId, currentHeroActionData);
                }
                
                if (onClose != null)
                    onClose();
                confirmDialog.OnClose();
            };

            // No means "change place": the hero goes to storage first and is placed only in that
            // command's callback, so the two steps happen in order.
            confirmDialog.OnNoCallback += () =>
            {
                sharedLogic.Commands.MoveHeroToStorage(heroId, () =>
                {
                    placeHeroOnMap();
                    confirmDialog.OnClose();
                });
            };
        }
        
        /// <summary>
        /// True only when the clan, its war and the war's dead-hero table all exist and that table
        /// holds the current user's id.
        /// </summary>
        private static bool IsClanWarHeroDead(ISharedLogic logic)
        {
            return logic.Clan != null &&
                   logic.Clan.war != null &&
                   logic.Clan.war.deadHeroes != null &&
                   logic.Clan.war.deadHeroes.ContainsKey(logic.Data.self.userId);
        }

        /// <summary>
        /// Moves the camera to the hero's current place and selects it there. When that place is on
        /// another map, the carrier or the NPC chain map, the game state is switched first. Throws
        /// on a null actionData and only logs a warning for Free heroes.
        /// </summary>
        private static void LookAtHero(ISharedLogic sharedLogic, IDataCenter dataCenter, IGuiManager guiManager, int heroId, HeroActionData actionData)
        {
            if (actionData == null)
                throw new ArgumentNullException("actionData");
            if (actionData.Type == HeroActionType.Free)
            {
                Tracer.LogWarning("Can't LookAtHero in Free state : " + heroId, TagType.GUI);
                return;
            }

            var curHero = dataCenter.HeroesModel.Heroes[heroId].Data;
            if (actionData.Type == HeroActionType.Base || actionData.Type == HeroActionType.Mine || actionData.Type == HeroActionType.Carrier)
            {
                // Slot-type heroes must have a map item id; without one this throws.
                if (curHero.mapItemId == null)
                    throw new Exception("mapItemId is null for hero : " + heroId);

                // The callback is deferred so it can run after a state switch has loaded the
                // target map.
                Action callback = ()=> 
                {
                    var mapItem = dataCenter.MapModel.GetMapItem<HeroPlaceModel>(curHero.mapItemId.Value);
                    if (mapItem != null)
                    {
                        var position = new Vector3(mapItem.Coords.x, 0, mapItem.Coords.y);
                        CameraManager.Instance.SetLookPoint(position);                           
                        
                        var mapItemView = dataCenter.MapView.GetMapItemView(curHero.mapItemId.Value);
                        if (mapItemView != null)
                            mapItemView.SetSelected();
                    }
                };

                // The hero counts as elsewhere when it has a MapId that differs from the loaded
                // map, or when the player is currently on their own carrier.
                bool looking4AnotherOwner = (actionData.MapId != null && (actionData.MapId != sharedLogic.Data.map.id || GameStateTools.IsOurCarrier(GameStateManager.GameState)));

                // A hero without a MapId counts as on the carrier when some clan hero holds the
                // same map item id.
                bool carrier = actionData.MapId == null && sharedLogic.Clan != null && sharedLogic.Clan.heroes != null && sharedLogic.Clan.heroes.Any(h => h.Value.mapItemId == actionData.MapItemId);

				// Inside this branch, a Carrier-type hero without the carrier flag matches no
				// inner case, so no navigation or callback happens.
				if (looking4AnotherOwner || carrier || GameStateTools.IsNpcChainGlobalMap(GameStateManager.GameState))
				{
                    if (carrier)
                        GameStateManager.GoToOurCarrier(callback);
					else if (actionData.Type == HeroActionType.Mine)
					{
						string cellId = sharedLogic.Queries.GetCellIdByMapId(actionData.MapId);
						GameStateManager.GoToMine(actionData.MapId, cellId, callback);
					}
					else if (actionData.Type == HeroActionType.Base)
						GameStateManager.ReturnHome(callback);
				}
		        else
		        {
                    callback();
				}
            }
			else if (actionData.Type == HeroActionType.Squad)
			{
				// Squad heroes must have a SquadId; .Value throws otherwise.
				int groundId = actionData.SquadId.Value;
                Action callback = () => 
                {
                    var trainingGround = dataCenter.MapModel.GetMapItem<TrainingGroundModel>(groundId);
                    var position = dataCenter.LocationView.LevelData.GetSlotPosition(trainingGround.SlotId).position;
                    CameraManager.Instance.SetLookPoint(position);
                    dataCenter.MapView.GetMapItemView(groundId).SetSelected();
                };

				// Training grounds are on the home map, so the game returns home first when it is
				// on the NPC chain map or off the primary owned map.
				if (GameStateTools.IsNpcChainGlobalMap(GameStateManager.GameState) || !dataCenter.MapModel.IsPrimaryOwnedMap())
				{
                    GameStateManager.ReturnHome(callback);
				}
				else
				{
                    callback();
				}
            }
			else if (actionData.Type == HeroActionType.NpcChain)
			{
				// Opens the NPC chain map at the hero's slot, then shows the units dialog in
				// front.
				GameStateManager.OpenNpcChainGlobalMap(actionData.NpcChainSlotId, () =>
				{
					guiManager.TryGetOrCreate<NpcChainUnitsDialog>(DisplayMode.DialogAddFront).Init();
				});
			}
        }

        /// <summary>
        /// Routes a busy hero to its new target. FinishHeroPlacement takes over onClose, so
        /// callClose is cleared for that path. Otherwise onClose runs at the end, even when a Squad
        /// or NpcChain target without a SquadId places nothing.
        /// </summary>
        private static void OnChangeHeroPlace(ISharedLogic sharedLogic, IDataCenter dataCenter, IGuiManager guiManager, HeroActionData currentHeroActionData, HeroActionData targetHeroActionData, int heroId, int? replacingHeroId = null, Action onClose = null)
        {
            Tracer.Log("OnChangeHeroPlace : " + targetHeroActionData.Type + " Hero Id : " + heroId, TagType.GUI);
            bool callClose = true;
            if (targetHeroActionData.Type == HeroActionType.Base ||
                targetHeroActionData.Type == HeroActionType.Mine ||
                targetHeroActionData.Type == HeroActionType.Carrier)
            {
                // AddHeroOnBase does not receive onClose, so the screen closes right after the
                // placement tool is created.
                AddHeroOnBase(sharedLogic, currentHeroActionData, targetHeroActionData, dataCenter, guiManager, heroId, replacingHeroId);
            }
            else if (targetHeroActionData.Type == HeroActionType.Squad || 
                     targetHeroActionData.Type == HeroActionType.NpcChain)
            {
                if (targetHeroActionData.SquadId != null)
                {
                    callClose = false;
                    FinishHeroPlacement(sharedLogic, dataCenter, guiManager, currentHeroActionData, targetHeroActionData, heroId, false, null, Vector3.zero, replacingHeroId, null, onClose);
                }
            }
			
            if (callClose && onClose != null)
                onClose();
        }

        /// <summary>
        /// Creates the placement tool: a MapItemBase instance parented under the common objects,
        /// put on the nearest free cell to the screen centre, with the camera aimed at it.
        /// </summary>
        private static void AddHeroOnBase(ISharedLogic sharedLogic, HeroActionData currentHeroActionData, HeroActionData targetHeroActionData, IDataCenter dataCenter, IGuiManager guiManager, int heroId, int? replacingHeroId = null)
        {
            var mapItemBasePrefab = Resources.Load<GameObject>("Common/MapItemBase");
            GameObject toolObject = GameObject.Instantiate(mapItemBasePrefab);
            GameObjectManager.Instance.MoveToParent(GoType.Common, toolObject.transform);

            // Ray from the screen centre to the ground; if nothing is hit, the search starts from
            // the world origin.
            var col = CameraManager.Instance.GetGroundCollision(new Vector2(Screen.width / 2f, Screen.height / 2f));
            
            Vector2 position;
            // Searches for the nearest free rect of size 1. On failure only a warning is logged
            // and the tool is still put at whatever position the call returned.
            if (!dataCenter.MapModel.TryGetNearestFreeRect(Converter.Vector3ToVector2(col != null ? col.Value : Vector3.zero), 1, out position))
                Tracer.LogWarning("No free space to position hero",TagType.GUI);
            toolObject.transform.position = Converter.Vector2ToVector3(position);
            CameraManager.Instance.SetLookPoint(toolObject.transform.position);

            HeroTool heroTool = toolObject.AddComponent<HeroTool>();
            heroTool.Init(heroId, dataCenter, currentHeroActionData, targetHeroActionData, sharedLogic, guiManager, replacingHeroId);
        }
    }
}
