// Stand-in for the host's part of Unity: the start scene, built in code (no scene file). It holds
// the object with Evtedor.Core and FpsMeter, and a blank placeholder, holding the component asked of
// it, for each other scene object the client looks up (Core._globalMap, the canvases, the cameras,
// the event system), the camera manager holding one game camera per camera type, the canvases
// rendered through the UI camera, and the global map's level (the places of its cells). It also
// points the client at the game server stand-in through the client's own config override,
// persistentDataPath/config.json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json.Nodes;
using Evtedor.GlobalMap;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.PreviewScreens;
using Evtedor.Views.Behaviours;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.Host;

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

		/// <summary>Builds the scene; set as the scene the engine reloads.</summary>
		public static void Build()
		{
			// The bars of the missing prefabs (the home screen's resources) are value bars that write their amounts.
			PlayerLoop.PlaceholderHolds(typeof(ProgresBase), typeof(ProgressValue));
			// The global map's items hold their settings (the bubble) for the map.
			PlayerLoop.PlaceholderHolds(typeof(CommonMapItemSettings), typeof(GlobalMapItemSettings));
			// The squads menu's bottom buttons, looked up by name (the global map's screen).
			PlayerLoop.PlaceholderArrayHolds(typeof(TrainSquadsMenu), "_buttons", "StrengthenSquadsButton", "SpeedupTrainingButton");
			// The global map's popups: a button per action a cell offers.
			foreach (var popup in new[] { typeof(GlobalItemPopup), typeof(MineGlobalItemPopup) })
				PlayerLoop.PlaceholderArrayHolds(popup, "_buttons", "StartBattle", "PreviewBase", "ChangeEnemy", "GoHome");
			// The previews' back button: a setting per place it leads back to.
			PlayerLoop.PlaceholderArrayHolds(typeof(LocalScreenBackButtonSettings), "_settings", "Home", "GlobalMap", "Carrier", "ClanWar", "NpcChain");
			// The folders of an opened chest lay out a slot for each reward that came out.
			PlayerLoop.PlaceholderArrayHolds(typeof(Evtedor.Fx.Chest.ChestMedal), "_containers", "_containers0", "_containers1", "_containers2");
			// A part of a mission's progress bar lays out (no) objects for each of its states.
			PlayerLoop.PlaceholderHolds(typeof(MissionProgressBarPart), "_layouts", () => Enum.GetValues(typeof(MissionProgressBarPart.ProgressPartState))
				.Cast<MissionProgressBarPart.ProgressPartState>().Select(state => new MissionProgressBarPart.StateLayout { state = state, activeGameOjects = new List<GameObject>() }).ToList());
			// The flying number of a collected resource has colours for each resource.
			PlayerLoop.PlaceholderHolds(typeof(Evtedor.Fx.GrabResourceGuiEffect), "_colorEntries", ResourceColors);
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

		private const int GlobalMapSize = 5;
		private const float CellSize = 10f;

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

		/// <summary>
		/// Sets the server, CDN, internal statistics, error log and support (Zendesk) addresses in the client's config
		/// override, and turns statistics on, keeping its other settings.
		/// </summary>
		public static void PointClientAt(string baseUrl)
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
			File.WriteAllText(path, config.ToJsonString());
			Environment.SetEnvironmentVariable("EVTEDOR_TERMS_ID_URL", baseUrl + "nrc_terms_id.txt");
		}

		/// <summary>The app closed and opened again in this process, on the same device and server: the client's own
		/// reload (GameStateManager.ReloadApp) tears the session down and the start scene is built again.</summary>
		public static string Restart()
		{
			var reload = Find("Evtedor.GameStateManager")?.GetMethod("ReloadApp", new[] { typeof(string) });
			if (reload == null) return "GameStateManager.ReloadApp is not in the build";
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
