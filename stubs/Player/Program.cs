// Stand-in for the host (the Unity player): starts the game server stand-in on 127.0.0.1 (or joins
// another Player's, as a second player), points the client at it, builds the start scene and runs
// the player loop, frame after frame. The user's input comes as commands on standard input, one a
// line, run between frames:
//   click <hierarchy path>   tap the object (a button) at that path
//   type <path> <text>       type the text into the input field at that path
//   send <path> <method> [arg ...]  call the handler a missing prefab's button would call on that object
//   frames <n>               let n frames run before the next command
//   print                    the game state and the shown UI with its texts
//   support <inbox|message> [name=value ...]  what the game's support sends the player (the server
//                            stand-in's support routes: an inbox message, a personal message)
//   restart                  the user closes the app and opens it again on the same device
//   quit                     quit the application (also at the end of the input)
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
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
		private static string _serverUrl;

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
				_serverUrl = server?.BaseUrl ?? joined;
				if (server != null)
				{
					StartScene.PointClientAt(server.BaseUrl, server.ChatHost, server.ChatPort);
					Console.WriteLine("game server stand-in at " + server.BaseUrl);
					Console.WriteLine("chat stand-in at " + server.ChatHost + ":" + server.ChatPort);
				}
				else
				{
					var chat = Environment.GetEnvironmentVariable("EVTEDOR_CHAT_SERVER")?.Split(':');
					StartScene.PointClientAt(joined, chat?[0], chat == null ? 0 : int.Parse(chat[1]));
					Console.WriteLine("joined the game server stand-in at " + joined);
				}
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
					Console.WriteLine(Ui.Click(rest));
					return;
				case "type":
					var pathAndText = rest.Split(new[] { ' ' }, 2);
					Console.WriteLine(Ui.Type(pathAndText[0], pathAndText.Length > 1 ? pathAndText[1] : ""));
					return;
				case "send":
					var send = rest.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
					Console.WriteLine(send.Length < 2 ? "send <path> <method> [arg ...]" : Ui.Send(send[0], send[1], send.Length > 2 ? send[2] : ""));
					return;
				case "frames":
					PlayerLoop.RunFrames(int.TryParse(rest, out var count) ? count : 1);
					Console.WriteLine("frame " + Time.frameCount);
					return;
				case "print":
					Console.WriteLine("game state: " + StartScene.GameState);
					Console.Write(Ui.Describe());
					return;
				case "support":
					var route = rest.Split(new[] { ' ' }, 2);
					var fields = Regex.Matches(route.Length > 1 ? route[1] : "", "(\\w+)=(\"[^\"]*\"|\\S+)")
						.Select(m => new KeyValuePair<string, string>(m.Groups[1].Value, m.Groups[2].Value.Trim('"')));
					using (var http = new HttpClient())
						Console.WriteLine(http.PostAsync(_serverUrl + "support/" + route[0], new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result);
					return;
				case "restart":
					// The server stand-in keeps its state; the app starts again from its start scene.
					Evtedor.GameStateManager.ReloadApp("restart");
					Console.WriteLine("restarting");
					return;
				case "quit":
					Application.Quit();
					return;
			}
			Console.WriteLine("commands: click <path> | type <path> <text> | send <path> <method> [arg ...] | frames <n> | print | support <inbox|message> [name=value ...] | restart | quit");
		}
	}
}
