// Stand-in for the host (the Unity player): starts the game server stand-in on 127.0.0.1 (or joins
// another Player's, as a second player), points the client at it, builds the start scene and runs
// the player loop, frame after frame. The user's input comes as commands on standard input, one a
// line, run between frames:
//   click <hierarchy path>   tap the object (a button) at that path
//   tap                      touch the screen (Input.touches) for one frame
//   type <path> <text>       type the text into the input field at that path
//   send <path> <method> [arg ...]  call the handler a missing prefab's button would call on that object
//   drag <path> <x> <y>      press on the object at that path and drag it to the point (x, y) of the map
//   frames <n>               let n frames run before the next command
//   device                   start the app on a second device: a blank persistent data path, same server
//   other <n> <command> [<json args>]  another player (the n-th, made on first use over the server's routes) runs a server command
//   attack <n> <x> <y>      another player (the n-th, as for `other`) attacks the base the server's opponent
//                            search finds (the first player's), its squad landing at the point (x, y)
//   pause | resume           the device sends the app to the background, or brings it back (OnApplicationPause)
//   restart                  the user closes the app and opens it again on this device (a new session)
//   print                    the game state and the shown UI with its texts
//   touch [<x> <y>]          hold a finger on the screen at that point (none: lift it)
//   add <component> [<path>] the editor's Add Component, to the object at the path or a new one
//   set <path> <field> <value>  the editor's Inspector: a component's field changed, then its OnValidate
//   scenario <type>          the game's scenario service starts the scenario of that type
//   states <what> [...]      the editor's state tools (see Editor.States)
//   support <inbox|message> [name=value ...]  what the game's support sends the player (the server
//                            stand-in's support routes: an inbox message, a personal message)
//   quit                     quit the application (also at the end of the input)
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using UnityEngine.Host;

namespace Player
{
	public static class Program
	{
		private static string _serverUrl, _chatHost;
		private static int _chatPort;
		/// <summary>The other players the `other` command made, by the name the user gave.</summary>
		private static readonly System.Collections.Generic.Dictionary<string, OtherPlayer> _others = new System.Collections.Generic.Dictionary<string, OtherPlayer>();

		public static void Main(string[] args)
		{
			// The server stand-in keeps no player from an earlier run, so the device starts blank too
			// (PlayerPrefs, config override), unless a folder is given.
			if (Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH") == null)
				Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory("evtedor-").FullName);
			// A second Player may join the server stand-in another one started (EVTEDOR_GAME_SERVER: its
			// address, EVTEDOR_CHAT_SERVER: its chat's host:port, as that one printed them): a second player.
			var joined = Environment.GetEnvironmentVariable("EVTEDOR_GAME_SERVER");
			using (var server = joined == null ? new GameServer.GameServer().Start() : null)
			{
				var chat = Environment.GetEnvironmentVariable("EVTEDOR_CHAT_SERVER")?.Split(':');
				_serverUrl = server?.BaseUrl ?? joined;
				_chatHost = server?.ChatHost ?? chat?[0];
				_chatPort = server?.ChatPort ?? (chat == null ? 0 : int.Parse(chat[1]));
				StartScene.PointClientAt(_serverUrl, _chatHost, _chatPort);
				Console.WriteLine((server == null ? "joined the game server stand-in at " : "game server stand-in at ") + _serverUrl);
				if (server != null)
					Console.WriteLine("chat stand-in at " + _chatHost + ":" + _chatPort);
				var input = new BlockingCollection<string>();
				new Thread(() =>
				{
					string line;
					while ((line = Console.ReadLine()) != null)
						input.Add(line);
					input.Add("quit");
				}) { IsBackground = true }.Start();

				PlayerLoop.StartScene = StartScene.Build;
				StartScene.Build();
				while (!PlayerLoop.QuitRequested)
				{
					PlayerLoop.Frame();
					if (input.TryTake(out var line))
						Run(line.Trim());
				}
			}
		}

		private static void Run(string line)
		{
			var parts = line.Split(new[] { ' ' }, 2);
			var rest = parts.Length > 1 ? parts[1].Trim() : "";
			switch (parts[0])
			{
				case "":
					return;
				case "click":
					// A path then a point (x, y) of the map: the tap hits the object at that place of the ground.
					var clickAt = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					Console.WriteLine(clickAt.Length == 3 && float.TryParse(clickAt[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var atX)
						&& float.TryParse(clickAt[2], NumberStyles.Float, CultureInfo.InvariantCulture, out var atY) ? Ui.Click(clickAt[0], new Vector3(atX, 0, atY)) : Ui.Click(rest));
					return;
				case "tap":
					Console.WriteLine(Ui.Tap());
					return;
				case "type":
					var pathAndText = rest.Split(new[] { ' ' }, 2);
					Console.WriteLine(Ui.Type(pathAndText[0], pathAndText.Length > 1 ? pathAndText[1] : ""));
					return;
				case "send":
					var send = rest.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
					Console.WriteLine(send.Length < 2 ? "send <path> <method> [arg ...]" : Ui.Send(send[0], send[1], send.Length > 2 ? send[2] : ""));
					return;
				case "drag":
					var drag = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					Console.WriteLine(drag.Length == 3 && float.TryParse(drag[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var toX)
						&& float.TryParse(drag[2], NumberStyles.Float, CultureInfo.InvariantCulture, out var toY) ? Drag(drag[0], toX, toY) : "drag <path> <x> <y>");
					return;
				case "frames":
					PlayerLoop.RunFrames(int.TryParse(rest, out var count) ? count : 1);
					Console.WriteLine("frame " + Time.frameCount);
					return;
				case "device":
					Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory("evtedor-").FullName);
					StartScene.PointClientAt(_serverUrl, _chatHost, _chatPort);
					// The app on this device ends (OnApplicationQuit) before it starts on the other.
					PlayerLoop.Broadcast("OnApplicationQuit");
					Evtedor.GameStateManager.ReloadApp("started on another device");
					Console.WriteLine("device " + Application.persistentDataPath);
					return;
				case "other":
					var other = rest.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
					if (other.Length < 2)
					{
						Console.WriteLine("other <n> <command> [<json args>]");
						return;
					}
					if (!_others.TryGetValue(other[0], out var player))
						_others[other[0]] = player = new OtherPlayer(_serverUrl);
					Console.WriteLine("player " + player.UserId + " " + other[1] + ": " + player.Execute(other[1], other.Length > 2 ? other[2] : "[]"));
					return;
				case "attack":
					var attack = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					if (attack.Length != 3 || !double.TryParse(attack[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var landX)
						|| !double.TryParse(attack[2], NumberStyles.Float, CultureInfo.InvariantCulture, out var landY))
					{
						Console.WriteLine("attack <n> <x> <y>");
						return;
					}
					if (!_others.TryGetValue(attack[0], out var attacker))
						_others[attack[0]] = attacker = new OtherPlayer(_serverUrl);
					Console.WriteLine("player " + attacker.UserId + " attacked: " + attacker.Attack(landX, landY));
					return;
				case "pause":
				case "resume":
					PlayerLoop.Broadcast("OnApplicationPause", parts[0] == "pause");
					Console.WriteLine(parts[0] == "pause" ? "the app is in the background" : "the app is back");
					return;
				case "restart":
					Console.WriteLine(StartScene.Restart());
					return;
				case "print":
					Console.WriteLine("game state: " + StartScene.GameState);
					Console.Write(Ui.Describe());
					return;
				case "touch":
					var point = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					Console.WriteLine(point.Length == 2 && float.TryParse(point[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var x)
						&& float.TryParse(point[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var y) ? Ui.Touch(new Vector2(x, y)) : Ui.Touch(null));
					return;
				case "add":
					Console.WriteLine(Editor.Add(rest));
					return;
				case "set":
					Console.WriteLine(Editor.Set(rest));
					return;
				case "scenario":
					Console.WriteLine(Editor.Scenario(rest));
					return;
				case "states":
					Console.WriteLine(Editor.States(rest));
					return;
				case "support":
					var route = rest.Split(new[] { ' ' }, 2);
					var fields = Regex.Matches(route.Length > 1 ? route[1] : "", "(\\w+)=(\"[^\"]*\"|\\S+)")
						.Select(m => new KeyValuePair<string, string>(m.Groups[1].Value, m.Groups[2].Value.Trim('"')));
					using (var http = new HttpClient())
						Console.WriteLine(http.PostAsync(_serverUrl + "support/" + route[0], new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result);
					return;
				case "quit":
					Application.Quit();
					return;
			}
			Console.WriteLine("commands: click <path> [<x> <y>] | type <path> <text> | send <path> <method> [arg ...] | drag <path> <x> <y> | frames <n> | device | other <n> <command> [<json args>] | attack <n> <x> <y> | tap | pause | resume | restart | print | touch [<x> <y>] | add <component> [<path>] | set <path> <field> <value> | scenario <type> | states <what> | support <inbox|message> [name=value ...] | quit");
		}

		/// <summary>Drags the object at the path to the point (x, y) of the map, as seen through the active game camera.</summary>
		public static string Drag(string path, float x, float y)
		{
			var go = Ui.Find(path);
			var camera = Evtedor.Common.CameraManager.Instance != null ? Evtedor.Common.CameraManager.Instance.ActiveCamera : null;
			if (go == null || camera == null)
				return go == null ? "not found: " + path : "no game camera";
			var position = go.transform.position;
			return Ui.Drag(path, camera.WorldToScreenPoint(position), camera.WorldToScreenPoint(new Vector3(x, position.y, y)));
		}
	}
}
