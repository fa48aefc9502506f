/*
 * Reads a locally stored replay string: a leading version number, then an object holding defs,
 * state, the action batch and an optional duration. A version below or above the current battle
 * state version is rejected before the body is read. Any failure while unserializing is reported
 * as an old replay. The action batch is turned into JSON and read back as ActionEntry records.
 */
using System;
using System.Collections.Generic;
using haxe.root;
using JsonFx.Json;
using Elravan.Log;
using System.Linq;

namespace Evtedor.Battle.Initialization
{
	public class HaxeSerializedLocalReplay : IReplayDataProvider
	{
		public evtedor.battle.Defs Defs { get; private set; }
		public evtedor.battle.InitState InitState { get; private set; }
		public List<ActionEntry> ReplayActions { get; private set; }
		public int BattleDuration { get; private set; }

		public static DeserializeResult Deserialize(string replayData, out IReplayDataProvider dataProvider)
		{
			var process = new haxe.Unserializer(replayData);

			int version;
			try
			{
				var versionValue = process.unserialize();
				// A first value that is not an int means an older format; the throw sends it to
				// the catch.
				if (!(versionValue is int))
				{
					throw new System.Exception("old replay format");
				}
				version = (int)versionValue;
			}
			catch (Exception e)
			{
				Tracer.LogWarning("Exception while deserializing replay: " + e, TagType.INIT | TagType.LOGIC);
				dataProvider = null;
				return DeserializeResult.OldReplay;
			}
			if (version < evtedor.battle.State.VERSION)
			{
				dataProvider = null;
				return DeserializeResult.OldReplay;
			}
			if (version > evtedor.battle.State.VERSION)
			{
				dataProvider = null;
				return DeserializeResult.NewReplay;
			}

			haxe.lang.DynamicObject replayBody;
			try
			{
				replayBody = (haxe.lang.DynamicObject)process.unserialize(); //Десериализуем данные
			}
			catch (Exception e)
			{
				Tracer.LogWarning("Exception while deserializing replay: " + e, TagType.INIT | TagType.LOGIC);
				dataProvider = null;
				return DeserializeResult.OldReplay;
			}

			var provider = new HaxeSerializedLocalReplay()
			{
				Defs = (evtedor.battle.Defs)Reflect.field(replayBody, "defs"),
				InitState = (evtedor.battle.InitState)Reflect.field(replayBody, "state")
			};

			var actions = Reflect.field(replayBody, "batch");
			var json = haxe.Json.stringify(actions);

			// A missing duration gives 0.
			provider.BattleDuration = Reflect.hasField(replayBody, "duration") ? (int)Reflect.field(replayBody, "duration") : 0;
			provider.ReplayActions = JsonReader.Deserialize<ActionEntry[]>(json).ToList();

			dataProvider = provider;

			return DeserializeResult.Success;
		}

		public enum DeserializeResult
		{
			Success,
			OldReplay,
			NewReplay
		}
	}
}
