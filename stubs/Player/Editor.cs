// Stand-in for the Unity editor's part in the developer tools: adding a component to an object of
// the running scene (Add Component), changing a component's field in the Inspector (which calls its
// OnValidate), starting a scenario through the game's scenario service, and the state tools' window: one
// StatesHelper (its states folder under the persistent data path), called with this device's ODIN
// key (from the client's stored account), waiting for each call as the editor's user does; the
// player's state changed on the server is seen on the game's next start, so the game restarts.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Elravan.Auth;
using Elravan.Common;
using JsonFx.Json;
using RSG;
using UnityEngine;
using UnityEngine.Host;

namespace Player
{
	public static class Editor
	{
		private static StatesHelper _states;

		/// <summary>The `states` command: save|load &lt;name&gt; [&lt;odin&gt;], link &lt;owner odin&gt; [&lt;target odin&gt;],
		/// clan-save|clan-load &lt;clan id&gt; &lt;name&gt;, names. An odin left out is this device's.</summary>
		public static string States(string command)
		{
			var words = command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (_states == null)
				_states = new StatesHelper();
			_states.InitDevStatesPath(Path.Combine(Application.persistentDataPath, "StatesDev"));
			var authData = PlayerPrefs.GetString("authData");
			var device = authData.Length > 0 ? JsonReader.Deserialize<AuthData>(authData).GetLink("ODIN") : null;
			var odin = words.Length > 2 ? words[2] : device;
			try
			{
				switch (words.Length > 0 ? words[0] : "")
				{
					case "save" when words.Length >= 2:
						return Wait(_states.SaveState(odin, words[1])) ?? "saved the state of " + odin + " as " + StatesHelper.GetStateFileName(words[1]);
					case "load" when words.Length >= 2:
						return Wait(_states.LoadStateByName(odin, words[1])) ?? "loaded the state " + words[1] + " into " + odin + Restart(odin == device);
					case "link" when words.Length >= 2:
						return Wait(_states.AddLinksToGlobalMap(words[1], odin)) ?? "the open cells of " + words[1] + " lead to the base of " + odin + Restart(words[1] == device);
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
			return "states save|load <name> [<odin>] | link <owner odin> [<target odin>] | clan-save|clan-load <clan id> <name> | names";
		}

		/// <summary>The device's player's state changed on the server: the game starts again to take it.</summary>
		private static string Restart(bool devicesState)
		{
			if (!devicesState)
				return "";
			Evtedor.GameStateManager.ReloadApp("state changed by the state tools");
			return "; the game starts again";
		}

		/// <summary>The `add` command: &lt;component type&gt; [&lt;object path&gt;]: adds the component to the shown object at
		/// the path, or to a new object of the scene named after it.</summary>
		public static string Add(string command)
		{
			var words = command.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			var type = words.Length == 0 ? null : new[] { typeof(Evtedor.Core).Assembly, typeof(GameObject).Assembly }.SelectMany(a => a.GetTypes())
				.FirstOrDefault(t => typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && (t.Name == words[0] || t.FullName == words[0]));
			if (type == null)
				return "no component type " + (words.Length == 0 ? "given" : words[0]);
			var go = words.Length > 1 ? Ui.Find(words[1]) : new GameObject(type.Name);
			if (go == null)
				return "not found: " + words[1];
			go.AddComponent(type);
			return "added " + type.Name + " to " + Ui.PathOf(go);
		}

		/// <summary>The `set` command: &lt;object path&gt; &lt;field&gt; &lt;value&gt;: the Inspector's change of a component's field
		/// (the value read as a number, text, bool or enum name), then the component's OnValidate.</summary>
		public static string Set(string command)
		{
			var words = command.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length < 3)
				return "set <path> <field> <value>";
			var go = Ui.Find(words[0]);
			if (go == null)
				return "not found: " + words[0];
			const BindingFlags fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			var component = go.GetComponents<Component>().FirstOrDefault(c => c.GetType().GetField(words[1], fields) != null);
			if (component == null)
				return "no field " + words[1] + " on " + Ui.PathOf(go);
			var field = component.GetType().GetField(words[1], fields);
			field.SetValue(component, field.FieldType.IsEnum ? Enum.Parse(field.FieldType, words[2], true) : Convert.ChangeType(words[2], field.FieldType, CultureInfo.InvariantCulture));
			component.GetType().GetMethod("OnValidate", fields, null, Type.EmptyTypes, null)?.Invoke(component, null);
			return "set " + component.GetType().Name + "." + words[1] + " = " + words[2] + " on " + Ui.PathOf(go);
		}

		/// <summary>The `scenario` command: &lt;scenario type&gt;: the game's scenario service starts it (with a new view
		/// model of its kind).</summary>
		public static string Scenario(string typeName)
		{
			var type = typeof(IScenario).Assembly.GetTypes().FirstOrDefault(t => typeof(IScenario).IsAssignableFrom(t) && !t.IsAbstract && (t.Name == typeName || t.FullName == typeName));
			if (type == null)
				return "no scenario " + typeName;
			var container = (IServiceContainer) typeof(Evtedor.Core).GetField("_container", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
			var start = typeof(IScenarioService).GetMethods().First(m => m.Name == "StartScenario" && m.IsGenericMethod);
			try
			{
				start.MakeGenericMethod(type).Invoke(container.Use<IScenarioService>(), new object[] { null });
			}
			catch (TargetInvocationException e)
			{
				return type.Name + " threw " + e.InnerException.GetType().Name + ": " + e.InnerException.Message;
			}
			return "started " + type.Name;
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
