// Stand-in for the host's part of Unity: the start scene, built in code (no scene file). It holds
// the object with Evtedor.Core and FpsMeter, and a blank placeholder, holding the component asked of
// it, for each other scene object the client looks up (Core._globalMap, the canvases, the cameras,
// the event system), the camera manager holding one game camera per camera type, the canvases
// rendered through the UI camera, the home island's ground, and the global map's level (the places
// of its cells). It tells what the missing prefabs hold beyond blank objects (tabs, menus, buttons, settings, effects,
// NPC images, layouts, slots). It also points the client at the game server stand-in through the client's own
// config override, persistentDataPath/config.json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json.Nodes;
using Evtedor.Chat;
using Evtedor.Common;
using Evtedor.GlobalMap;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.BattleReports;
using Evtedor.Gui.Controllers.Chat;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.PreviewScreens;
using Evtedor.Gui.Controllers.Upgrade;
using Evtedor.Gui.Data;
using Evtedor.Tools;
using Evtedor.Tutorial;
using Evtedor.Views.Behaviours;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;

namespace Player
{
	public static class StartScene
	{
		/// <summary>The scene objects the client finds by type (FindObjectOfType, Instance set in Awake).</summary>
		private static readonly string[] SceneObjects =
		{
			"Evtedor.Gui.Canvases.StaticCanvas",
			"Evtedor.Gui.Canvases.DynamicCanvas",
			"Evtedor.Gui.Canvases.TopCanvas",
			"Evtedor.Common.CameraManager",
			"Evtedor.GameObjectManager",
			"Elravan.Notifications.LocalNotificationManager",
			"UnityEngine.EventSystems.EventSystem"
		};

		/// <summary>Scene types are found by name, as the scene names them: some are not in the build yet.</summary>
		private static Type Find(string name)
		{
			return typeof(FpsMeter).Assembly.GetType(name) ?? typeof(GameObject).Assembly.GetType(name);
		}

		/// <summary>A clan logo part's selector: its part prefab holds the element of the part.</summary>
		private static void LogoPart(Component selector, Type element)
		{
			((GameObject) selector.GetType().BaseType.GetField("_logoPartPrefab", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(selector)).AddComponent(element);
		}

		/// <summary>An entry for each resource the client names (PlayerResources), in default colours.</summary>
		private static object ResourceColors()
		{
			var entry = typeof(Evtedor.Fx.GrabResourceGuiEffect).GetNestedType("ResourceColorEntry", BindingFlags.NonPublic);
			var names = typeof(Evtedor.Models.PlayerResources).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.IsLiteral).Select(f => f.GetValue(null)).ToArray();
			var entries = Array.CreateInstance(entry, names.Length);
			for (var i = 0; i < names.Length; i++)
			{
				var value = Activator.CreateInstance(entry, true);
				entry.GetField("_resourceType", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(value, names[i]);
				entries.SetValue(value, i);
			}
			return entries;
		}

		/// <summary>The handler each battle offer's button calls (BattleOfferClickHandlers), by offer.</summary>
		private static readonly Dictionary<BattleOfferId, string> BattleOfferHandlers = new Dictionary<BattleOfferId, string>
		{
			{ BattleOfferId.BuildTrainingGround, "ShowTrainingGroundMarket" }, { BattleOfferId.LackOfHero, "ShowGoldChestMarket" },
			{ BattleOfferId.UnitUpgrades, "ShowUnitsUpgrade" }, { BattleOfferId.HelipadUpgrade, "ShowHelipadUpgrade" },
			{ BattleOfferId.TrainingGroundUpgrade, "ShowTrainigGroundUpgrade" }, { BattleOfferId.Default, "ShowMedalBagGroundMarket" },
			{ BattleOfferId.DockUpgrade, "ShowDockUpgrade" }, { BattleOfferId.StorageUpgrade, "ShowStorageUpgrade" },
		};

		private static void AddBattleOfferHandlers(Component panel)
		{
			var flags = BindingFlags.Instance | BindingFlags.NonPublic;
			var handlers = (UnityEngine.Object) panel.GetType().GetField("battleOfferClickHandlers", flags).GetValue(panel);
			foreach (var record in (BattleOfferRecord[]) panel.GetType().GetField("offers", flags).GetValue(panel))
			{
				record.localeKey = "battle_offer_" + record.offer;
				record.handler.AddPersistentListener(handlers, BattleOfferHandlers[record.offer]);
			}
		}

		private static void AddBattleEffects(Component manager)
		{
			var flags = BindingFlags.Instance | BindingFlags.NonPublic;
			manager.GetType().GetField("_effectPrefabs", flags).SetValue(manager, Enum.GetValues(typeof(Evtedor.Battle.Fx.BattleEffectType))
				.Cast<Evtedor.Battle.Fx.BattleEffectType>().Select(kind => new Evtedor.Battle.BattleEffectManager.EffectPrefab
					{ Type = kind, PrefabId = Find("Evtedor.Battle.Fx.Battle" + kind + "Effect") != null ? "Battle" + kind + "Effect" : "BattleEffectMesh" }).ToList());
			manager.GetType().GetField("_projectilePrefabs", flags).SetValue(manager, Enum.GetValues(typeof(Evtedor.Battle.BattleProjectileType))
				.Cast<Evtedor.Battle.BattleProjectileType>().Select(kind => new Evtedor.Battle.BattleEffectManager.ProjectilePrefabs { Type = kind, ProjectilePrefabId = "ProjectileObject" }).ToList());
		}

		/// <summary>A window's stats (its _stats list): a row object under the window for each, holding a part for each field
		/// of the window's Stat class (a text or an image, by the field's type), a child named after its field.</summary>
		private static void Stats(Component window, params string[] rows)
		{
			var field = window.GetType().GetField("_stats", BindingFlags.Instance | BindingFlags.NonPublic);
			var stats = (IList) Activator.CreateInstance(field.FieldType);
			foreach (var name in rows)
			{
				var row = new GameObject(name);
				row.transform.SetParent(window.transform, false);
				var stat = Activator.CreateInstance(field.FieldType.GetGenericArguments()[0]);
				foreach (var part in stat.GetType().GetFields())
				{
					var child = new GameObject(part.Name);
					child.transform.SetParent(row.transform, false);
					part.SetValue(stat, child.AddComponent(part.FieldType));
				}
				stats.Add(stat);
			}
			field.SetValue(window, stats);
		}

		/// <summary>Builds the scene; set as the scene the engine reloads.</summary>
		public static void Build()
		{
			// The bars of the missing prefabs (the home screen's resources) are value bars that write their amounts.
			PlayerLoop.PlaceholderHolds(typeof(ProgresBase), typeof(ProgressValue));
			// The global map's items hold their settings (the bubble) for the map.
			PlayerLoop.PlaceholderHolds(typeof(CommonMapItemSettings), typeof(GlobalMapItemSettings));
			// The squads menu's bottom buttons, looked up by name (the global map's screen).
			PlayerLoop.PlaceholderArrayHolds(typeof(TrainSquadsMenu), "_buttons", "StrengthenSquadsButton", "SpeedupTrainingButton");
			// A training ground's placement of its squad's units lays out one arrangement.
			PlayerLoop.PlaceholderArrayHolds(typeof(UnitPlacement), "_maps", "Map");
			// The battle screen gives no action button to the actions its squads' buttons and its retreat button run.
			PlayerLoop.PlaceholderHolds(typeof(ScreenBattle), "_excludedActions", () => new List<string> { "deploy", "deployMark", "retreat", "startRetreat" });
			// A building's prefab in battle is a defence's (it can aim and shoot; the others never do).
			PlayerLoop.PlaceholderHolds(typeof(Evtedor.Battle.View.MapItem), typeof(Evtedor.Battle.View.DefenseMapItem));
			// A unit's prefab animates its skinned mesh: an animation for each kind of move (no clip: the sound only).
			PlayerLoop.PlaceholderHolds(typeof(Evtedor.Battle.Visualization.AnimatorBase), typeof(Evtedor.Battle.Visualization.SkinMeshAnimator));
			PlayerLoop.PlaceholderHolds(typeof(Evtedor.Battle.Visualization.SkinMeshAnimator), animator => typeof(Evtedor.Battle.Visualization.SkinMeshAnimator)
				.GetField("_animationSetup", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(animator, Enum.GetValues(typeof(Evtedor.Battle.Visualization.AnimationType))
				.Cast<Evtedor.Battle.Visualization.AnimationType>().Select(kind => new Evtedor.Battle.Visualization.SkinMeshAnimation { AnimationType = kind }).ToList()));
			// The battle's effect manager (prefab BattleEffectManager) names a prefab for each kind of effect: one named after
			// the kind's own effect class (Battle<kind>Effect), else a mesh effect (an explosion); and a projectile for each kind of shot.
			PlayerLoop.PlaceholderHolds(typeof(Evtedor.Battle.BattleEffectManager), AddBattleEffects);
			// The clan war's end window: a row of each side's numbers for each of its stats (attacks, wins, the carrier's damage);
			// the war reports' windows: a war battle's (damage, points), the war's end (attacks, the carrier's damage, wins), its start (level, members, rating).
			PlayerLoop.PlaceholderHolds(typeof(ClanWarEndWindow), window => Stats(window, "_attacks", "_wins", "_carrierDamage"));
			PlayerLoop.PlaceholderHolds(typeof(BattleReportClanWarBattle), window => Stats(window, "_damage", "_points"));
			PlayerLoop.PlaceholderHolds(typeof(BattleReportClanWarEnd), window => Stats(window, "_attacks", "_carrierDamage", "_wins"));
			PlayerLoop.PlaceholderHolds(typeof(BattleReportClanWarBegin), window => Stats(window, "_level", "_members", "_rating"));
			// The lost battle's offer panel: a record for each offer, its text and its button's handler.
			PlayerLoop.PlaceholderArrayHolds(typeof(BattleOfferPanel), "offers", Enum.GetNames(typeof(BattleOfferId)));
			PlayerLoop.PlaceholderHolds(typeof(BattleOfferPanel), AddBattleOfferHandlers);
			// A path of the location's transport (the tribute's pickups, the boats) runs from a start to an end point.
			PlayerLoop.PlaceholderArrayHolds(typeof(Evtedor.Views.Common.TransportPath), "_path", "Start", "End");
			// The global map's popups: a button per action a cell offers.
			foreach (var popup in new[] { typeof(GlobalItemPopup), typeof(MineGlobalItemPopup) })
				PlayerLoop.PlaceholderArrayHolds(popup, "_buttons", "StartBattle", "PreviewBase", "ChangeEnemy", "GoHome");
			// A clan headhunting milestone's chest is a button that opens its reward's info.
			PlayerLoop.PlaceholderArrayHolds(typeof(Evtedor.Gui.Controllers.Clans.Headhunting.CompetitionInfo.UserMilestoneView), "_chestButtons", "_chestButton");
			// The previews' back button: a setting per place it leads back to.
			PlayerLoop.PlaceholderArrayHolds(typeof(LocalScreenBackButtonSettings), "_settings", "Home", "GlobalMap", "Carrier", "ClanWar", "NpcChain");
			// The folders of an opened chest lay out a slot for each reward that came out.
			PlayerLoop.PlaceholderArrayHolds(typeof(Evtedor.Fx.Chest.ChestMedal), "_containers", "_containers0", "_containers1", "_containers2");
			// A part of a mission's progress bar lays out (no) objects for each of its states.
			PlayerLoop.PlaceholderHolds(typeof(MissionProgressBarPart), "_layouts", () => Enum.GetValues(typeof(MissionProgressBarPart.ProgressPartState))
				.Cast<MissionProgressBarPart.ProgressPartState>().Select(state => new MissionProgressBarPart.StateLayout { state = state, activeGameOjects = new List<GameObject>() }).ToList());
			// The flying number of a collected resource has colours for each resource.
			PlayerLoop.PlaceholderHolds(typeof(Evtedor.Fx.GrabResourceGuiEffect), "_colorEntries", ResourceColors);
			// The shop's tabs (its prefab is missing): one a market type of buildings, the tab's button calling the shop's handler for it.
			PlayerLoop.PlaceholderHolds(Find("Evtedor.Gui.Controllers.ScreenPlayerMarket"), market => AddTabs(market, typeof(ScreenMarketTab), "Premium", "Economy", "Defense", "Support"));
			// The guerilla facility's market's tabs (its prefab is missing): one a market type of its buildings; its items
			// are temporary buildings, counted and limited by the facility's level (TemporaryMapItemElement).
			PlayerLoop.PlaceholderHolds(Find("Evtedor.Gui.Controllers.ScreenGuerillaMarket"), market =>
			{
				AddTabs(market, typeof(ScreenMarketTab), "GuerillaSupport", "GuerillaDefense", "GuerillaTemporaryBuff");
				var content = market.GetType().BaseType.GetField("_marketElementsContent", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(market);
				((GameObject) content.GetType().BaseType.GetField("_itemPrefab", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(content))
					.AddComponent(Find("Evtedor.Gui.Controllers.Elements.Market.TemporaryMapItemElement"));
			});
			// The clan market's tabs (its prefab is missing): one a market type of the carrier's buildings.
			PlayerLoop.PlaceholderHolds(Find("Evtedor.Gui.Controllers.ScreenClanMarket"), market => AddTabs(market, typeof(ScreenMarketTab), "ClanEconomy", "ClanDefense", "ClanSupport"));
			// The chest info dialog's cards (its prefab is missing): a card of a consumable, which the chests of the definitions hold, and a hero card for a chest of heroes.
			PlayerLoop.PlaceholderHolds(typeof(Evtedor.Gui.Controllers.ChestInfo.ChestInfoDialog), dialog =>
			{
				((GameObject) typeof(Evtedor.Gui.Controllers.ChestInfo.ChestInfoDialog).GetField("_heroConsumableCardPrefab", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).AddComponent<HeroBoostConsumableElement>();
				((GameObject) typeof(Evtedor.Gui.Controllers.ChestInfo.ChestInfoDialog).GetField("_heroCardPrefab", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).AddComponent<HeroSelectItem>();
			});
			// A map cell's hero cell popup (its prefab is missing) is a prefab holding a hero cell popup.
			PlayerLoop.PlaceholderHolds(typeof(CellMenuManager), "_heroCellPopupPrefab", () => Resources.Load<HeroCellPopup>("HeroCellPopup").gameObject);
			// The offer dialog's four tabs (its prefab is missing), with ids "0" to "3".
			PlayerLoop.PlaceholderHolds(typeof(OfferDialog), AddOfferTabs);
			// The black market dialog's reputation texts sit in help tooltips (its prefab is missing).
			PlayerLoop.PlaceholderHolds(typeof(BlackMarketDialog), dialog => { foreach (var field in new[] { "_force", "_loyality" })
				((Component) typeof(BlackMarketDialog).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).gameObject.AddComponent<ButtonHelpTooltip>(); });
			// A black market lot's prices (its prefab is missing): each price text in a block of its own, which hides where the lot has no such price.
			PlayerLoop.PlaceholderHolds(typeof(BlackMarketElement), AddPriceBlocks);
			// The achievements dialog's tabs (its prefab is missing): achievements and base skins.
			PlayerLoop.PlaceholderHolds(typeof(AchievementsDialog), dialog => AddTabs(dialog, typeof(DialogTab), "Achievements", "Skins"));
			// The training dialog's four tabs (its prefab is missing), one a training ground, tab i calling OnDialogTabSelected{i}.
			PlayerLoop.PlaceholderHolds(typeof(TrainingDialog), dialog => AddTabs(dialog, typeof(TrainingDialogTab), (i, id) => "OnDialogTabSelected" + i, "Ground1", "Ground2", "Ground3", "Ground4"));
			// The research dialog's tabs (its prefab is missing): units (and mines) and command post abilities.
			PlayerLoop.PlaceholderHolds(typeof(ResearchDialog), dialog => AddTabs(dialog, typeof(DialogTab), (i, id) => "On" + id + "Selected", "Units", "Actions"));
			// A hero card's death timer (prefab missing) shows only while its hero is dead, hidden until then.
			PlayerLoop.PlaceholderHolds(Find("Evtedor.Gui.Controllers.Elements.HeroCardInfoMediator"), info => ((Component) info.GetType().GetField("_deathTimer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(info)).gameObject.SetActive(false));
			// The clan dialogs' tabs (prefabs missing): search and create a clan; a clan's members, top, settings, headhunting and chest.
			PlayerLoop.PlaceholderHolds(typeof(Evtedor.Gui.Controllers.Clans.ClanDialog), dialog => AddTabs(dialog, typeof(DialogTab), "Search", "Alliance"));
			PlayerLoop.PlaceholderHolds(typeof(Evtedor.Gui.Controllers.Clans.ClanInfoDialog), dialog => AddTabs(dialog, typeof(DialogTab), "Members", "Top", "Settings", "ClanHeadhanting", "ClanChest"));
			// The clan logo dialog's parts (prefab missing): a front or a back is a sprite element, a colour a colour element.
			PlayerLoop.PlaceholderHolds(Find("Evtedor.Gui.Controllers.Clans.LogoPartSpriteSelector"), selector => LogoPart(selector, typeof(Evtedor.Gui.Controllers.Clans.LogoSpriteElement)));
			PlayerLoop.PlaceholderHolds(Find("Evtedor.Gui.Controllers.Clans.LogoPartColorSelector"), selector => LogoPart(selector, typeof(Evtedor.Gui.Controllers.Clans.LogoColorElement)));
			// The clan bank's tabs: donate, the donations' log, the speed-ups' log (their handlers On{id}Tab).
			PlayerLoop.PlaceholderHolds(typeof(Evtedor.Gui.Controllers.ClanBankDialog.ClanBankDialog), dialog => AddTabs(dialog, typeof(DialogTab), (i, id) => "On" + id + "Tab", "Donate", "Log", "SpeedupLog"));
			// The tabs of the clan bank's logs: the top of the members, the history (their handlers On{id}Tab).
			PlayerLoop.PlaceholderHolds(typeof(Evtedor.Gui.Controllers.ClanBankDialog.ClanBankLogContent), content => AddTabs(content, typeof(DialogTab), (i, id) => "On" + id + "Tab", "Top", "History"));
			// The clan laboratory's tabs, one a perks tree in the window's order (their handlers On{id}Tab).
			PlayerLoop.PlaceholderHolds(typeof(Evtedor.Gui.Controllers.LaboratoryWindow), window => AddTabs(window, typeof(DialogTab), (i, id) => "On" + id + "Tab", "Economy", "Defence", "Attack"));
			// A donation's slider (its prefab missing) has its fill and its handle.
			PlayerLoop.PlaceholderHolds(typeof(DonateSlider), slider => SliderParts((UnityEngine.UI.Slider) slider));
			// A clan member's row (and a row of the clan's and the clan bank's tops) has an icon for the first league, one for each of a league's three divisions, and one for the places.
			PlayerLoop.PlaceholderArrayHolds(typeof(Evtedor.Gui.Controllers.Clans.ClanMemberElement), "_leagueIcons", "League1");
			PlayerLoop.PlaceholderArrayHolds(typeof(Evtedor.Gui.Controllers.Clans.ClanMemberElement), "_divisionIcons", "Division1", "Division2", "Division3");
			PlayerLoop.PlaceholderArrayHolds(typeof(Evtedor.Gui.Controllers.Clans.ClanMemberElement), "_placeIcons", "Place");
			PlayerLoop.PlaceholderArrayHolds(typeof(Evtedor.Gui.Controllers.ClanBankDialog.ClanBankTopElement), "_placeIcons", "Place");
			PlayerLoop.PlaceholderArrayHolds(typeof(Evtedor.Gui.Controllers.Clans.ClanTopMemberElement), "_placeIcons", "Place");
			// A clan member's tooltip (its prefab missing) shows the clan member tooltip prefab: the member's name and a button an action.
			PlayerLoop.PlaceholderHolds(typeof(Evtedor.Gui.Controllers.Clans.ClanTooltipElement), element => PrefabTooltip(element, typeof(Evtedor.Gui.Controllers.Clans.ClanTooltipElement), "Gui/Clans/ClanMemberTooltip"));
			// The ratings dialog's tabs (its prefab is missing), in the order its handlers number them: tournament, world top, friends, clans.
			PlayerLoop.PlaceholderHolds(typeof(TopDialog), dialog => AddTabs(dialog, typeof(DialogTab), "Tournament", "Top", "Friends", "Clans"));
			// A row of the ratings (its prefab is missing) has an icon for each of the first three places and one for the others.
			PlayerLoop.PlaceholderArrayHolds(typeof(Assets.Evtedor.Gui.Controllers.TopPlayerFrame), "_placeIcons", "place1", "place2", "place3", "place");
			// A row's tooltip (another player's) shows the tooltip of buttons: the player's name and the visit button.
			PlayerLoop.PlaceholderHolds(typeof(Assets.Evtedor.Gui.Controllers.TopPlayerFrame), frame => PrefabTooltip(frame, typeof(Assets.Evtedor.Gui.Controllers.TopPlayerFrame), "Gui/Tooltips/HelpTooltipButton", "_buttonHelpTooltip"));
			// The NPC chain's rewards dialog's tabs (its prefab is missing): streak, milestone and top rewards.
			PlayerLoop.PlaceholderHolds(typeof(Evtedor.Gui.Controllers.NpcChain.NpcChainRewardDialog), dialog => AddTabs(dialog, typeof(DialogTab), "StreakRewardsTab", "MilestoneRewardsTab", "TopRewardsTab"));
			// A tournament league's look (its prefab is missing): a league's icon for each three leagues, an icon for each of their three divisions.
			PlayerLoop.PlaceholderArrayHolds(typeof(Evtedor.Gui.Controllers.Elements.TournamentLeagueElement), "_leagueIcons", "League1", "League2");
			PlayerLoop.PlaceholderArrayHolds(typeof(Evtedor.Gui.Controllers.Elements.TournamentLeagueElement), "_divisionIcons", "Division1", "Division2", "Division3");
			// The map item prefab (Common/MapItemBase) holds the home base's map item settings, which the buy tool reads as its base class.
			PlayerLoop.PlaceholderHolds(typeof(BuyTool), tool => tool.gameObject.AddComponent<LocationMapItemSettings>());
			// A map item's menus (prefabs missing): one a number of buttons, up to six, each with a place a button.
			PlayerLoop.PlaceholderHolds(typeof(LocationMapItemSettings), settings => AddMenus(settings, 6));
			// The location prefab (Locations/...) holds the dock's slot by the shore, the truck collector's and the training ground's.
			PlayerLoop.PlaceholderHolds(typeof(LevelData), AddSlots);
			// An upgrade's new item (prefab missing) has a look for each state of an item.
			PlayerLoop.PlaceholderHolds(typeof(UpgradeNewElement), AddStates);
			// A layout of the missing dialogs' resources and rewards sets its elements in rows of up to four.
			PlayerLoop.PlaceholderHolds(typeof(SmartLayout), layout => typeof(SmartLayout).GetField("_columns", BindingFlags.Instance | BindingFlags.NonPublic)
				.SetValue(layout, new[] { new SmartLayout.SmartLayoutElementEntry { MaxCapacity = int.MaxValue, Columns = 4, Scale = 1 } }));
			// The chat window's tabs and blocked users' list, the inbox's collect button (prefabs missing).
			PlayerLoop.PlaceholderHolds(typeof(ChatWindow), ChatWindowParts);
			PlayerLoop.PlaceholderHolds(Find("Evtedor.Gui.Controllers.Inbox.ButtonSlot.InboxCollectSlotView"), view => Wire(view, "_collectButton", "OnCollect"));
			// The contracts screen's tooltip (its prefab is missing) is hidden until a contract's toggle shows it.
			PlayerLoop.PlaceholderHolds(typeof(ContractItemTooltip), tooltip => tooltip.gameObject.SetActive(false));
			// The daily rewards' tooltip (its prefab is missing) holds its content, which the widget places by its tail.
			PlayerLoop.PlaceholderHolds(typeof(DailyRewardsMediator), rewards => PlayerLoop.MakePlaceholder("Content").transform.SetParent(
				((GameObject) typeof(DailyRewardsMediator).GetField("_tooltip", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(rewards)).transform, false));
			// A map item's resource effects (its prefab is missing): each resource's effects, each at a point of the item.
			PlayerLoop.PlaceholderHolds(typeof(Evtedor.Views.ResourceEffectsController), AddResourceEffects);
			// The home screen's button to the global map (its prefab is missing): a tutorial button of the name the code
			// looks it up by (GameplayHelper, the tutorial's scripts), calling the screen's GotoFight.
			PlayerLoop.PlaceholderHolds(typeof(ScreenLocal), screen => AddButton(screen, "GlobalMapButton", "GotoFight"));
			// The tutorial's NPC viewer (its prefab is missing) has an NPC's image at each place of the screen.
			PlayerLoop.PlaceholderArrayHolds(typeof(NpcViewer), "_npcImages", "Left", "Middle", "Right");
			PlayerLoop.PlaceholderHolds(typeof(NpcViewer), PlaceNpcs);
			// The NPC chain map's level (prefab missing) has a place for each cell of a chain, named by its coordinates.
			PlayerLoop.PlaceholderHolds(typeof(NpcChainGlobalMapPlacement), AddChainCells);
			// A chain set's card (its prefab missing) holds the prefab of its children's cards, which shows nowhere itself
			// (a blank child of the set's card would show, and hold a card again, down to the blank objects' depth).
			PlayerLoop.PlaceholderHolds(typeof(Evtedor.Gui.Controllers.NpcChain.NpcChainSelectScreenGroupElement), "_itemPrefab", () =>
			{
				var card = PlayerLoop.MakePlaceholder("_itemPrefab");
				card.SetActive(false);
				return card.GetComponent<Evtedor.Gui.Controllers.NpcChain.NpcChainSelectScreenElement>();
			});
			// The scene's container of the NPC chain map's level.
			PlayerLoop.MakePlaceholder("NpcChainGlobalMap");
			// The clan war map's level (prefab missing): places for the first period's districts, and for each clan's
			// flagship and members' ships (the player's clan west, the enemy east); the scene's container of the level.
			PlayerLoop.PlaceholderHolds(typeof(ClanGlobalMapFirstDayPlacement), placement => AddPlaces(placement, 0, 5));
			PlayerLoop.PlaceholderHolds(typeof(ClanGlobalMapPlacement), placement => AddPlaces(placement, placement.name.Contains("enemy") ? 20 : -20, 5));
			PlayerLoop.MakePlaceholder("ClanGlobalMap");
			// The clan war's top (its prefab is missing): tabs of both clans' members, the player's clan's, the enemy's.
			PlayerLoop.PlaceholderHolds(typeof(Evtedor.Gui.Controllers.Clans.WarTopDialog), dialog => AddTabs(dialog, typeof(DialogTab), "Common", "OwnClan", "EnemyClan"));
			PlayerLoop.PlaceholderArrayHolds(typeof(Evtedor.Gui.Controllers.Clans.WarMemberElement), "_placeIcons", "Place");
			// A clan war map's ship (prefab missing) holds the clan map's item settings (its bubble, info bubble, progress bar).
			PlayerLoop.PlaceholderHolds(typeof(ClanShip), ship => typeof(ClanShip).GetField("_settings", BindingFlags.Instance | BindingFlags.NonPublic)
				.SetValue(ship, ((Component) typeof(ClanShip).GetField("_settings", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(ship)).gameObject.AddComponent<ClanGlobalMapItemSettings>()));
			HeroParts();
			var globalMap = PlayerLoop.MakePlaceholder("GlobalMap");
			BuildGlobalMap(globalMap);
			// A location's grid is a child of the location's prefab: hiding the grid leaves the location (its sporting boat) shown.
			PlayerLoop.PlaceholderChildHolds(typeof(Evtedor.Views.Common.Grid));
			var uiCamera = PlayerLoop.MakePlaceholder("UICamera").AddComponent<Camera>();
			foreach (var name in SceneObjects)
			{
				var type = Find(name);
				if (type == null) continue;
				var sceneObject = PlayerLoop.MakePlaceholder(type.Name);
				sceneObject.SetActive(false);
				var sceneComponent = sceneObject.AddComponent(type);
				if (type.Name.EndsWith("Canvas")) sceneObject.GetComponent<Canvas>().worldCamera = uiCamera;
				if (type.Name == "CameraManager") AddCameras(sceneComponent);
				// The scene's event system also holds the client's EventSystemManager (its input module).
				if (type.Name == "EventSystem") sceneObject.AddComponent(Find("Evtedor.Input.EventSystemManager"));
				sceneObject.SetActive(true);
			}
			AddGround();
			var core = new GameObject("Core");
			core.AddComponent<FpsMeter>();
			var coreType = Find("Evtedor.Core");
			if (coreType == null)
			{
				Debug.LogError("Evtedor.Core is not in the build: nothing starts");
				return;
			}
			var component = core.AddComponent(coreType);
			coreType.GetField("_globalMap", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, globalMap);
		}

		/// <summary>The global map's level: the places of its cells, GlobalMapSize cells a side centred on the
		/// origin, CellSize apart on the ground, named by their coordinates ("1x0"), for GlobalMapItemPlacement.</summary>
		private static void BuildGlobalMap(GameObject globalMap)
		{
			var placement = globalMap.AddComponent<GlobalMapItemPlacement>();
			var container = new GameObject("Cells").transform;
			container.SetParent(globalMap.transform, false);
			var places = new Transform[GlobalMapSize, GlobalMapSize];
			for (var i = 0; i < GlobalMapSize; i++)
			{
				for (var j = 0; j < GlobalMapSize; j++)
				{
					int x = i - GlobalMapSize / 2, y = j - GlobalMapSize / 2;
					places[i, j] = new GameObject(x + "x" + y).transform;
					places[i, j].SetParent(container, false);
					places[i, j].position = new Vector3((x + 0.5f) * CellSize, 0, (y + 0.5f) * CellSize);
				}
			}
			var type = typeof(GlobalMapItemPlacement);
			var flags = BindingFlags.Instance | BindingFlags.NonPublic;
			type.GetField("_width", flags).SetValue(placement, GlobalMapSize);
			type.GetField("_height", flags).SetValue(placement, GlobalMapSize);
			type.GetField("_cellSize", flags).SetValue(placement, CellSize);
			type.GetField("_container", flags).SetValue(placement, container);
			var matrix = type.GetNestedType("Matrix", BindingFlags.NonPublic);
			type.GetField("_cellPositions", flags).SetValue(placement, Activator.CreateInstance(matrix, new object[] { places }));
			// Cell prices show at every zoom of the camera (its normalized distance is at most 1).
			placement.MinPriceDistance = 1f;
			placement.MaxPriceDistance = 2f;
		}

		/// <summary>The places of an NPC chain's cells in the chain map's placement, GlobalMapSize a side centred on the
		/// origin, CellSize apart, named as NpcChainGlobalMapPlacement finds them ("Cell (1, 0)").</summary>
		private static void AddChainCells(Component placement)
		{
			var container = (Transform) typeof(GlobalMapItemPlacement).GetField("_container", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(placement);
			for (var x = -GlobalMapSize / 2; x <= GlobalMapSize / 2; x++)
			{
				for (var y = -GlobalMapSize / 2; y <= GlobalMapSize / 2; y++)
				{
					var place = new GameObject("Cell (" + x + ", " + y + ")").transform;
					place.SetParent(container, false);
					place.position = new Vector3((x + 0.5f) * CellSize, 0, (y + 0.5f) * CellSize);
				}
			}
		}

		/// <summary>Places (blank children) of a clan war map's placement, count of them in a row across x, CellSize apart
		/// (its main place, where it has one, at x).</summary>
		private static void AddPlaces(Component placement, float x, int count)
		{
			var main = placement is ClanGlobalMapPlacement clanPlacement ? clanPlacement.MainItemPosition : null;
			if (main != null) main.position = new Vector3(x, 0, 0);
			for (var i = 0; i < count; i++)
			{
				var place = PlayerLoop.MakePlaceholder("Place" + i).transform;
				place.SetParent(placement.transform, false);
				place.position = new Vector3(x + (i - count / 2) * CellSize, 0, CellSize);
			}
		}

		private const int GlobalMapSize = 5;
		private const float CellSize = 10f;

		/// <summary>Tabs of the given ids in the screen's tabs manager, each tab's button calling the screen's handler On{id}Clicked;
		/// a field of the screen named after a tab (_{id}Tab) holds it.</summary>
		private static void AddTabs(Component screen, Type tabType, params string[] ids)
		{
			AddTabs(screen, tabType, (i, id) => "On" + id + "Clicked", ids);
		}

		/// <summary>Tabs of the given ids in the screen's tabs manager (a field of its class or a base class), the i-th tab's
		/// button calling the screen's handler named by handler(i, id); a screen's field _{id}Tab holds its tab.</summary>
		private static void AddTabs(Component screen, Type tabType, Func<int, string, string> handler, params string[] ids)
		{
			var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			var owner = screen.GetType();
			while (owner.GetField("_tabsManager", flags) == null)
				owner = owner.BaseType;
			var manager = (DialogTabsManager) owner.GetField("_tabsManager", flags).GetValue(screen);
			var tabs = ids.Select((id, i) =>
			{
				var tabObject = PlayerLoop.MakePlaceholder(id);
				tabObject.transform.SetParent(manager.transform, false);
				var tab = (DialogTab) tabObject.GetComponent(tabType);
				typeof(DialogTab).GetField("_id", flags).SetValue(tab, id);
				tab.Button.onClick.AddPersistentListener(screen, handler(i, id));
				screen.GetType().GetField("_" + char.ToLowerInvariant(id[0]) + id.Substring(1) + "Tab", flags)?.SetValue(screen, tab);
				return tab;
			}).ToArray();
			typeof(DialogTabsManager).GetField("_tabs", flags).SetValue(manager, tabs);
		}

		/// <summary>What the heroes' missing prefabs hold: the hero screen's and the boost dialog's tabs, a hero's stars,
		/// a hero's ability slots, the workshop's tabs.</summary>
		private static void HeroParts()
		{
			// The hero screen's tabs, named as the kinds of HeroSelectType: heroes, hero parts, consumables.
			PlayerLoop.PlaceholderHolds(Find("Evtedor.Gui.Controllers.Heroes.Select.ScreenHeroSelect"), screen => AddTabs(screen, typeof(HeroSelectTab),
				(i, id) => id == "Consumable" ? "OnConsumableClicked" : "On" + id + "TabClicked", "Hero", "HeroPart", "Consumable"));
			// The hero boost dialog's tabs: boost, fuse, skill slots, rare skill.
			PlayerLoop.PlaceholderHolds(typeof(BoostHeroDialog), dialog => AddTabs(dialog, typeof(DialogTab), (i, id) => "On" + id + "TabClicked", "Boost", "Fuse", "SkillSlots", "RareSkill"));
			// A hero's stars: a row for each count of fusions, of as many stars.
			AddStars(typeof(AnimatedHeroStars), "_starPrefabs");
			AddStars(typeof(HeroStarsProgressBar), "_starSprites");
			// A fuse material's count shows in the colour of too few (the first) or enough (the second).
			PlayerLoop.PlaceholderHolds(typeof(BoostHeroDialogFuseElement), "_countColors", () => new[] { Color.red, Color.white });
			// The values a fuse raises (health, damage) show the current and the next value, with an arrow between.
			PlayerLoop.PlaceholderArrayHolds(typeof(TextValuesAssigner), "_strings", "Current", "Next");
			PlayerLoop.PlaceholderArrayHolds(typeof(TextValuesAssigner), "elements", "CurrentValue", "Arrow", "NextValue");
			// A sacrifice's lock (prefab missing) shows only on a locked hero, hidden until then.
			PlayerLoop.PlaceholderHolds(typeof(BoostHeroDialogSacrificeElement), element => ((Component) typeof(BoostHeroDialogSacrificeElement).GetField("_lockImage", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(element)).gameObject.SetActive(false));
			// The tooltips that show a prefab of their own (the expertise's, a fuse's when it cannot be done, a fuse material's).
			PrefabTooltips(typeof(HeroExpertiseController), "_spendCardTooltip", "_expertiseLevelTooltip");
			PrefabTooltips(typeof(HeroFuseController), "_fuseDisabledTooltip");
			PrefabTooltips(typeof(BoostHeroDialogFuseElement), "_tooltip");
			// A hero's ability slot and an ability card (prefabs missing) show their tooltip prefab (what they hold, their buttons).
			foreach (var owner in new[] { typeof(AbilitiesSlot), typeof(WorkshopAbilitiesCardElement) })
				PlayerLoop.PlaceholderHolds(owner, slot => typeof(ButtonHelpTooltip).GetField("_type", BindingFlags.Instance | BindingFlags.NonPublic)
					.SetValue(slot.GetComponent<ButtonHelpTooltip>(), ButtonHelpTooltip.Type.Prefab));
			// The map item prefab (Common/MapItemBase) that places a hero holds the home base's map item settings, as the buy tool's.
			PlayerLoop.PlaceholderHolds(typeof(HeroTool), tool => tool.gameObject.AddComponent<LocationMapItemSettings>());
			// The workshop dialog's tabs: craft and abilities (its fields _craftTab, _abilitiesTab).
			PlayerLoop.PlaceholderHolds(typeof(WorkshopDialog), dialog => AddTabs(dialog, typeof(DialogTab), "Craft", "Abilities"));
			// An ability's tooltips (prefabs missing) lay out a row for each of its effects: its description and its value.
			EffectRows(typeof(Evtedor.Gui.Controllers.Heroes.Info.WorkshopAbilityTooltip), "_description");
			EffectRows(typeof(Evtedor.Gui.Controllers.Heroes.Info.ExpertiseSlotTooltip), "_effectPrefab");
			// A hero's ability slots stand at places of their own, as many as a hero has slots.
			PlayerLoop.PlaceholderArrayHolds(typeof(Evtedor.Gui.Controllers.Heroes.Info.HeroAbilitiesSlotsController), "_slotPositions", "Slot0", "Slot1", "Slot2", "Slot3");
		}

		/// <summary>The owner's row (a GameObject field) of an effect holds two texts: the effect's description, then its value.</summary>
		private static void EffectRows(Type owner, string field)
		{
			PlayerLoop.PlaceholderHolds(owner, component =>
			{
				var row = (GameObject) owner.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(component);
				foreach (var name in new[] { "_key", "_value" })
					new GameObject(name).AddComponent<UnityEngine.UI.Text>().transform.SetParent(row.transform, false);
			});
		}

		/// <summary>The owner's tooltips (ButtonHelpTooltip fields) are of the kind that shows a prefab (their blank prefab object).</summary>
		private static void PrefabTooltips(Type owner, params string[] fields)
		{
			var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			PlayerLoop.PlaceholderHolds(owner, component =>
			{
				foreach (var field in fields)
					typeof(ButtonHelpTooltip).GetField("_type", flags).SetValue(owner.GetField(field, flags).GetValue(component), ButtonHelpTooltip.Type.Prefab);
			});
		}

		/// <summary>The rows of a hero's stars, one a count of fusions up to five, each of as many stars (its StarCount).</summary>
		private static void AddStars(Type stars, string field)
		{
			PlayerLoop.PlaceholderArrayHolds(stars, field, Enumerable.Range(0, 6).Select(n => "Stars" + n).ToArray());
			PlayerLoop.PlaceholderHolds(stars, component =>
			{
				var rows = (Array) stars.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(component);
				for (var n = 0; n < rows.Length; n++) rows.GetValue(n).GetType().GetField("StarCount").SetValue(rows.GetValue(n), n);
			});
		}

		/// <summary>The slider's fill and handle: blank children of its own.</summary>
		private static void SliderParts(UnityEngine.UI.Slider slider)
		{
			foreach (var name in new[] { "Fill", "Handle" })
			{
				var part = PlayerLoop.MakePlaceholder(name);
				part.transform.SetParent(slider.transform, false);
				if (name == "Fill") slider.fillRect = (RectTransform) part.transform;
				else slider.handleRect = (RectTransform) part.transform;
			}
		}

		/// <summary>The element's tooltip button (its field _tooltip, or the field named, of the type given) shows the prefab of that resource path.</summary>
		private static void PrefabTooltip(Component element, Type type, string prefab, string field = "_tooltip")
		{
			var flags = BindingFlags.Instance | BindingFlags.NonPublic;
			var tooltip = type.GetField(field, flags).GetValue(element);
			typeof(ButtonHelpTooltip).GetField("_type", flags).SetValue(tooltip, ButtonHelpTooltip.Type.Prefab);
			typeof(ButtonHelpTooltip).GetField("_prefab", flags).SetValue(tooltip, Resources.Load<GameObject>(prefab));
		}

		/// <summary>The offer dialog's tabs under its tabs object, with ids "0" to "3".</summary>
		private static void AddOfferTabs(Component dialog)
		{
			var flags = BindingFlags.Instance | BindingFlags.NonPublic;
			var tabsObject = (GameObject) typeof(OfferDialog).GetField("_tabsObject", flags).GetValue(dialog);
			var tabs = Enumerable.Range(0, 4).Select(i =>
			{
				var tab = PlayerLoop.MakePlaceholder("Tab" + i).GetComponent<OfferDialogTab>();
				tab.transform.SetParent(tabsObject.transform, false);
				typeof(DialogTab).GetField("_id", flags).SetValue(tab, i.ToString());
				return tab;
			}).ToArray();
			typeof(OfferDialog).GetField("_tabs", flags).SetValue(dialog, tabs);
		}

		/// <summary>A black market lot's price texts, each moved into a block of its own under the lot.</summary>
		private static void AddPriceBlocks(Component element)
		{
			foreach (var field in new[] { "_forceCost", "_loyalityCost", "_bucksCost" })
			{
				var text = (Component) typeof(BlackMarketElement).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(element);
				var block = PlayerLoop.MakePlaceholder(field + "Block");
				block.transform.SetParent(element.transform, false);
				text.transform.SetParent(block.transform, false);
			}
		}

		/// <summary>The settings' menus for 1 to count buttons: blank menus with as many places for their buttons.</summary>
		private static void AddMenus(Component settings, int count)
		{
			var flags = BindingFlags.Instance | BindingFlags.NonPublic;
			var menuType = Find("Evtedor.Views.Behaviours.MapItemMenuButtons");
			var menus = new GameObject[count];
			for (var i = 0; i < count; i++)
			{
				// The menus are prefabs of their own (not objects of the map item, which stand in the scene outside a canvas).
				menus[i] = Resources.Load<GameObject>("Gui/MapItemMenus/Menu" + (i + 1));
				if (((Array) menuType.GetField("_buttonContainers", flags).GetValue(menus[i].GetComponent(menuType))).Length > 0)
					continue;
				var places = Enumerable.Range(0, i + 1).Select(n =>
				{
					var place = PlayerLoop.MakePlaceholder("Place" + n);
					place.transform.SetParent(menus[i].transform, false);
					return (RectTransform) place.transform;
				}).ToArray();
				menuType.GetField("_buttonContainers", flags).SetValue(menus[i].GetComponent(menuType), places);
			}
			typeof(LocationMapItemSettings).GetField("_menuPrefabs", flags).SetValue(settings, menus);
		}

		/// <summary>An upgrade's new item element: one look (font size, colours) for each state of an item.</summary>
		private static void AddStates(Component element)
		{
			var flags = BindingFlags.Instance | BindingFlags.NonPublic;
			var stateType = typeof(UpgradeNewElement).GetNestedType("UpgradeNewElementState", flags);
			var types = Enum.GetValues(typeof(NextLevelItemEntry.StateType));
			var states = Array.CreateInstance(stateType, types.Length);
			for (var i = 0; i < types.Length; i++)
			{
				var state = Activator.CreateInstance(stateType);
				stateType.GetField("Type").SetValue(state, types.GetValue(i));
				stateType.GetField("FontSize").SetValue(state, 14);
				foreach (var colour in new[] { "FontColor", "BackColor", "FrontColor", "IconColor" })
					stateType.GetField(colour).SetValue(state, Color.white);
				states.SetValue(state, i);
			}
			typeof(UpgradeNewElement).GetField("_states", flags).SetValue(element, states);
		}

		/// <summary>For each resource the client names (PlayerResources), a link to a blank effect of each kind the
		/// resource effects show (over the item, grabbed, flying to the screen's counter), at a point of the item.</summary>
		private static void AddResourceEffects(Component controller)
		{
			var flags = BindingFlags.Instance | BindingFlags.NonPublic;
			var linkType = typeof(Evtedor.Views.ResourceEffectsController).GetNestedType("ResourceEffectLink", flags);
			var names = typeof(Evtedor.Models.PlayerResources).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.IsLiteral).Select(f => (string) f.GetValue(null)).ToArray();
			var links = Array.CreateInstance(linkType, names.Length);
			for (var i = 0; i < names.Length; i++)
			{
				var point = PlayerLoop.MakePlaceholder(names[i] + "EffectPoint");
				point.transform.SetParent(controller.transform, false);
				var link = Activator.CreateInstance(linkType, true);
				linkType.GetField("Resource").SetValue(link, names[i]);
				linkType.GetField("Link").SetValue(link, new[] { Evtedor.Fx.EffectType.Resource, Evtedor.Fx.EffectType.GrabResource, Evtedor.Fx.EffectType.GrabResourceGui }
					.Select(type => new Effects.EffectLink(type, "Effects/" + type, point)).ToList());
				links.SetValue(link, i);
			}
			typeof(Evtedor.Views.ResourceEffectsController).GetField("_resourceEffectLinks", flags).SetValue(controller, links);
		}

		/// <summary>A level's dock slot, west of the build area, the subscription's truck collector's slot, east of it, and the
		/// training ground's slot, where a new player's stands (its coords).</summary>
		private static void AddSlots(Component level)
		{
			var dock = PlayerLoop.MakePlaceholder("dock");
			dock.transform.SetParent(level.transform, false);
			dock.transform.localPosition = new Vector3(-6, 0, 20);
			var truckCollector = PlayerLoop.MakePlaceholder("truckCollector");
			truckCollector.transform.SetParent(level.transform, false);
			truckCollector.transform.localPosition = new Vector3(30, 0, 20);
			var trainingGround = PlayerLoop.MakePlaceholder("trainingGround");
			trainingGround.transform.SetParent(level.transform, false);
			trainingGround.transform.localPosition = new Vector3(24, 0, 10);
			typeof(LevelData).GetField("_slots", BindingFlags.Instance | BindingFlags.NonPublic)
				.SetValue(level, new List<LevelData.SlotData> { new LevelData.SlotData { Name = "dock", Container = dock.transform },
					new LevelData.SlotData { Name = "truckCollector", Container = truckCollector.transform },
					new LevelData.SlotData { Name = "trainingGround", Container = trainingGround.transform } });
		}

		/// <summary>The home island's ground, a wide box whose top is the plane y = 0, set as the collider its camera's rays hit.</summary>
		private static void AddGround()
		{
			var flags = BindingFlags.Instance | BindingFlags.NonPublic;
			var ground = PlayerLoop.MakePlaceholder("Ground");
			var box = ground.AddComponent<BoxCollider>();
			box.center = new Vector3(0, -0.5f, 0);
			box.size = new Vector3(1000, 1, 1000);
			var settings = ground.AddComponent<CameraSettings>();
			typeof(CameraSettings).GetField("_cameraType", flags).SetValue(settings, Evtedor.Common.CameraType.LocalIsland);
			typeof(CameraSettings).GetField("_collider", flags).SetValue(settings, box);
		}

		/// <summary>The scene's game cameras, one per camera type, in CameraManager._cameraList before its Awake.</summary>
		private static void AddCameras(Component manager)
		{
			var list = (IList) manager.GetType().GetField("_cameraList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(manager);
			var pairType = list.GetType().GetGenericArguments()[0];
			foreach (var cameraType in Enum.GetValues(Find("Evtedor.Common.CameraType")))
			{
				var camera = PlayerLoop.MakePlaceholder(cameraType.ToString() + "Camera");
				camera.transform.SetParent(manager.transform, false);
				var pair = Activator.CreateInstance(pairType);
				pairType.GetField("GameCamera").SetValue(pair, camera.AddComponent(Find("Evtedor.Common.GameCamera")));
				pairType.GetField("CameraType").SetValue(pair, cameraType);
				list.Add(pair);
			}
		}

		/// <summary>The chat window's tabs: one a channel (country, clan) and the blocked users' tab, each
		/// tab's button wired to the window's handler of that tab; the blocked users' list in its content.</summary>
		private static void ChatWindowParts(Component window)
		{
			const BindingFlags field = BindingFlags.Instance | BindingFlags.NonPublic;
			((GameObject) typeof(ChatWindow).GetField("_blockedUsersContent", field).GetValue(window)).AddComponent<BlockedUsersChatContentView>();
			var manager = (DialogTabsManager) typeof(ChatWindow).GetField("_tabsManager", field).GetValue(window);
			var tabs = new[] { ("_countryTab", ChatChannel.Country, "OnCountrySelected"), ("_clanTab", ChatChannel.Clan, "OnClanSelected"),
				("_blockedTab", ChatChannel.None, "OnBlockedSelected") }.Select(t =>
			{
				var tab = manager.transform.Find(t.Item1).gameObject.AddComponent<ChatTab>();
				typeof(ChatTab).GetField("_channel", field).SetValue(tab, t.Item2);
				tab.Button.onClick.AddPersistentListener(window, t.Item3);
				return (DialogTab) tab;
			}).ToArray();
			typeof(DialogTabsManager).GetField("_tabs", field).SetValue(manager, tabs);
		}

		/// <summary>A tutorial button of the screen, of the given name, calling the screen's handler.</summary>
		private static void AddButton(Component screen, string name, string handler)
		{
			var buttonObject = PlayerLoop.MakePlaceholder(name);
			buttonObject.transform.SetParent(screen.transform, false);
			var button = buttonObject.GetComponent<SpecialButton>();
			button.TutorialName = name;
			button.onClick.AddPersistentListener(screen, handler);
		}

		/// <summary>Each NPC of the viewer's images stands at the place its image is named after.</summary>
		private static void PlaceNpcs(Component viewer)
		{
			var flags = BindingFlags.Instance | BindingFlags.NonPublic;
			foreach (var image in (NpcViewer.LocationToImage[]) typeof(NpcViewer).GetField("_npcImages", flags).GetValue(viewer))
				typeof(TutorialNpc).GetField("_npcLocation", flags).SetValue(image.Npc, Enum.Parse(typeof(TutorialNpc.NpcLocation), image.Npc.name));
		}

		/// <summary>The view's button (a field) calls the view's handler.</summary>
		private static void Wire(Component view, string button, string handler)
		{
			var field = view.GetType().GetField(button, BindingFlags.Instance | BindingFlags.NonPublic);
			((Button) field.GetValue(view)).onClick.AddPersistentListener(view, handler);
		}

		/// <summary>
		/// Sets the server, CDN, chat, internal statistics, error log and support (Zendesk) addresses in the client's
		/// config override, and turns statistics on, keeping its other settings.
		/// </summary>
		public static void PointClientAt(string baseUrl, string chatHost = null, int chatPort = 0)
		{
			var path = Path.Combine(Application.persistentDataPath, "config.json");
			var config = File.Exists(path) ? JsonNode.Parse(File.ReadAllText(path)).AsObject() : new JsonObject();
			foreach (var key in new[] { "baseUrl", "baseUrlReserve" })
				config[key] = baseUrl;
			foreach (var key in new[] { "cdnUrl", "cdnUrlReserve" })
				config[key] = baseUrl + "cdn/";
			config["internalStatUrl"] = baseUrl + "stat";
			config["errorLogUrl"] = baseUrl + "errorLog";
			// Statistics on, with the DeltaDNA environment key of this machine's DeltaDNA stand-in.
			config["statisticsDisabled"] = false;
			config["ddnaKey"] = "stand-in";
			config["zdeskUrl"] = baseUrl + "zdesk/requests";
			if (chatHost != null)
			{
				config["chatHosts"] = new JsonArray(chatHost);
				config["chatPort"] = chatPort;
			}
			File.WriteAllText(path, config.ToJsonString());
			Environment.SetEnvironmentVariable("EVTEDOR_TERMS_ID_URL", baseUrl + "nrc_terms_id.txt");
		}

		/// <summary>The app closed and opened again in this process, on the same device and server: the client's own
		/// reload (GameStateManager.ReloadApp) tears the session down and the start scene is built again.</summary>
		public static string Restart()
		{
			var reload = Find("Evtedor.GameStateManager")?.GetMethod("ReloadApp", new[] { typeof(string) });
			if (reload == null) return "GameStateManager.ReloadApp is not in the build";
			// A closed app gets OnApplicationQuit first (its chat's connecter disconnects).
			PlayerLoop.Broadcast("OnApplicationQuit");
			reload.Invoke(null, new object[] { "the app was closed and opened again" });
			return "the app starts again";
		}

		/// <summary>GameStateManager.GameState, once the start chain is in the build.</summary>
		public static string GameState
		{
			get
			{
				var property = Find("Evtedor.GameStateManager")?.GetProperty("GameState", BindingFlags.Static | BindingFlags.Public);
				return property == null ? "(GameStateManager not in the build)" : property.GetValue(null).ToString();
			}
		}
	}
}
