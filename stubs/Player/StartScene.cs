// Stand-in for the host's part of Unity: the start scene, built in code (no scene file). It holds
// the object with Evtedor.Core and FpsMeter, and a blank placeholder, holding the component asked of
// it, for each other scene object the client looks up (Core._globalMap, the canvases, the cameras,
// the event system), the camera manager holding one game camera per camera type. It also points the client at the game server stand-in through the client's
// own config override, persistentDataPath/config.json.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json.Nodes;
using Evtedor.Chat;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Chat;
using Evtedor.Gui.Controllers.Elements;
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

		/// <summary>Builds the scene; set as the scene the engine reloads.</summary>
		public static void Build()
		{
			// The bars of the missing prefabs (the home screen's resources) are value bars that write their amounts.
			PlayerLoop.PlaceholderHolds(typeof(ProgresBase), typeof(ProgressValue));
			PlayerLoop.PlaceholderBuilds(typeof(ChatWindow), ChatWindowParts);
			PlayerLoop.PlaceholderBuilds(Find("Evtedor.Gui.Controllers.Inbox.ButtonSlot.InboxCollectSlotView"), view => Wire(view, "_collectButton", "OnCollect"));
			var globalMap = PlayerLoop.MakePlaceholder("GlobalMap");
			foreach (var name in SceneObjects)
			{
				var type = Find(name);
				if (type == null) continue;
				var sceneObject = PlayerLoop.MakePlaceholder(type.Name);
				sceneObject.SetActive(false);
				var sceneComponent = sceneObject.AddComponent(type);
				if (type.Name == "CameraManager") AddCameras(sceneComponent);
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

		/// <summary>The view's button (a field) calls the view's handler.</summary>
		private static void Wire(Component view, string button, string handler)
		{
			var field = view.GetType().GetField(button, BindingFlags.Instance | BindingFlags.NonPublic);
			((Button) field.GetValue(view)).onClick.AddPersistentListener(view, handler);
		}

		/// <summary>Sets the server, CDN and chat addresses in the client's config override, keeping its other settings.</summary>
		public static void PointClientAt(string baseUrl, string chatHost = null, int chatPort = 0)
		{
			var path = Path.Combine(Application.persistentDataPath, "config.json");
			var config = File.Exists(path) ? JsonNode.Parse(File.ReadAllText(path)).AsObject() : new JsonObject();
			foreach (var key in new[] { "baseUrl", "baseUrlReserve" })
				config[key] = baseUrl;
			foreach (var key in new[] { "cdnUrl", "cdnUrlReserve" })
				config[key] = baseUrl + "cdn/";
			if (chatHost != null)
			{
				config["chatHosts"] = new JsonArray(chatHost);
				config["chatPort"] = chatPort;
			}
			File.WriteAllText(path, config.ToJsonString());
			Environment.SetEnvironmentVariable("EVTEDOR_TERMS_ID_URL", baseUrl + "nrc_terms_id.txt");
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
