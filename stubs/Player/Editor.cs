// Stand-in for the Unity editor's part in the developer tools. The state tools' window: one
// StatesHelper (its states folder under the persistent data path), called with this device's ODIN
// key (from the client's stored account), waiting for each call as the editor's user does; the
// player's state changed on the server is seen on the game's next start, so the game restarts.
using System;
using System.IO;
using System.Threading;
using Elravan.Auth;
using JsonFx.Json;
using RSG;
using UnityEngine;

namespace Player
{
	public static class Editor
	{
		private static StatesHelper _states;

		/// <summary>The `states` command: save|load &lt;name&gt;, link &lt;target odin&gt;, clan-save|clan-load &lt;clan id&gt; &lt;name&gt;, names.</summary>
		public static string States(string command)
		{
			var words = command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (_states == null)
			{
				_states = new StatesHelper();
				_states.InitDevStatesPath(Path.Combine(Application.persistentDataPath, "StatesDev"));
			}
			var authData = PlayerPrefs.GetString("authData");
			var odin = authData.Length > 0 ? JsonReader.Deserialize<AuthData>(authData).GetLink("ODIN") : null;
			try
			{
				switch (words.Length > 0 ? words[0] : "")
				{
					case "save" when words.Length == 2:
						return Wait(_states.SaveState(odin, words[1])) ?? "saved the state of " + odin + " as " + StatesHelper.GetStateFileName(words[1]);
					case "load" when words.Length == 2:
						var error = Wait(_states.LoadStateByName(odin, words[1]));
						if (error != null)
							return error;
						Evtedor.GameStateManager.ReloadApp("state " + words[1] + " loaded");
						return "loaded the state " + words[1] + " into " + odin + "; the game starts again";
					case "link" when words.Length == 2:
						var linked = Wait(_states.AddLinksToGlobalMap(odin, words[1]));
						if (linked != null)
							return linked;
						Evtedor.GameStateManager.ReloadApp("global map linked");
						return "the open cells of " + odin + " lead to the base of " + words[1] + "; the game starts again";
					case "clan-save" when words.Length == 3:
						string clanState = null;
						var saved = Wait(new StateImporter().GetClanState(words[1]).Then(s => { clanState = s; return Promise.Resolved(); }));
						if (saved != null || clanState == null)
							return saved ?? "no state of the clan " + words[1];
						_states.ImportState(clanState, words[2]);
						return "saved the state of the clan " + words[1] + " as " + StatesHelper.GetStateFileName(words[2]);
					case "clan-load" when words.Length == 3:
						return Wait(new StateImporter().LoadClanState(words[1], _states.GetState(words[2]))) ?? "loaded the state " + words[2] + " into the clan " + words[1];
					case "names":
						return "states: " + string.Join(" ", _states.GetStateNames());
				}
			}
			catch (Exception e)
			{
				return e.Message;
			}
			return "states save|load <name> | link <target odin> | clan-save|clan-load <clan id> <name> | names";
		}

		/// <summary>Waits for the tool's call to settle; its error, or null.</summary>
		private static string Wait(IPromise promise)
		{
			var settled = new ManualResetEventSlim();
			string error = null;
			promise.Then(() => { settled.Set(); return Promise.Resolved(); }).Catch(e => { error = e.Message; settled.Set(); });
			return settled.Wait(TimeSpan.FromSeconds(10)) ? error : "no answer in 10 s";
		}
	}
}
