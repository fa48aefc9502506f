/*
 * Developer helper that moves player game states between the server and local JSON files.
 * UserProvider resolves a user id from an external id, StateImporter fetches and uploads states,
 * and a StateProcessor parses a state so that fields can be read, merged or rewritten before
 * upload. Remote operations return promises chained step by step, with intermediate ids kept in
 * closure locals. File operations share one static folder path, so all instances read and write
 * the same folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Elravan.Auth;
using Elravan.Log;
using Elravan.Network;
using RSG;
using UnityEngine;
using JsonFx.Json;

public class StatesHelper
{
	/// <summary>
	/// Static and reset by every constructor, so creating another helper undoes an earlier
	/// InitDevStatesPath.
	/// </summary>
	private static string statesPath;
	public const string STATES_PATH = "Assets/StatesDev";
	
	readonly UserProvider userProvider = new UserProvider();
	readonly StateImporter stateImporter = new StateImporter();

	public StatesHelper()
	{
		statesPath = STATES_PATH;
	}

	public void InitDevStatesPath(string path)
	{
		statesPath = path;
	}

	/// <summary>
	/// Each operation gets its own processor, so chains that run at the same time do not share
	/// parsed state.
	/// </summary>
	evtedor.client.StateProcessor CreateStateProcessor()
	{
		var stateProcessor = new evtedor.client.StateProcessor();
		stateProcessor.setTraceCallback(
			new Evtedor.SharedLogic.NativeSharedLogic.LogicLogger(TagType.SharedLogic));
		return stateProcessor;
	}

	public IPromise AddLinksToGlobalMap(string globMapOwnerOdin, string targetOdin)
	{
		string targetUserId = null;
		string ownerUserId = null;
		string mapId = null;

		var stateProcessor = CreateStateProcessor();

		// Ids are resolved one after another and kept in the locals, because later steps need the
		// target's map id and the owner's user id.
		return userProvider.GetUserId(targetOdin)
			.Then(s =>
			      {
				      targetUserId = s;
					  return Promise.Resolved();
			      })
			.Then(() => userProvider.GetUserId(globMapOwnerOdin))
			.Then(s =>
			      {
				      ownerUserId = s;
					  return Promise.Resolved();
			      })
			.Then(() => stateImporter.GetState(targetUserId))
			.Then(state =>
			      {
				      // The target's state is loaded only to read its map id; the same processor
				      // is then reloaded with the owner's state.
				      stateProcessor.setState(state);
					  mapId = stateProcessor.getMapId();
					  Tracer.Log("Set map " + mapId + " of usrr " + targetUserId + " " + targetOdin, TagType.Session);
					  return Promise.Resolved();
			      })
			.Then(() => stateImporter.GetState(ownerUserId))
			.Then(state =>
			      {
				      stateProcessor.setState(state);
				      stateProcessor.addLinkToGlobalMap(targetUserId, mapId);
				      string newState = stateProcessor.getState();

				      // The owner's state is overwritten with the merged result; the chain ends once it is.
				      return stateImporter.LoadState(ownerUserId, newState)
					      .Then(() => { Tracer.Log("    Global map updated. ", TagType.Session); return Promise.Resolved(); });
			      });
	}

	public IPromise AddNpcLinksToGlobalMap(string globMapOwnerOdin, string npcBaseName)
	{
		string ownerUserId = null;

		var stateProcessor = CreateStateProcessor();

		return userProvider.GetUserId(globMapOwnerOdin)
			.Then(s =>
			      {
				      ownerUserId = s;
				      return Promise.Resolved();
			      })
			.Then(() => stateImporter.GetState(ownerUserId))
			.Then(state =>
			      {
				      stateProcessor.setState(state);
				      stateProcessor.addNpcLinksToGlobalMap(npcBaseName);
				      string newState = stateProcessor.getState();

				      return stateImporter.LoadState(ownerUserId, newState)
					      .Then(() => { Tracer.Log("    Global map updated. ", TagType.Session); return Promise.Resolved(); });
			      });
	}

	public IPromise SaveState(string odin, string name)
	{
		return GetStateByOdin(odin).Then(state =>
		                                 {
			                                 WriteFile(name, state);
			                                 return Promise.Resolved();
		                                 });
	}

	public IPromise LoadStateByName(string odin, string name, bool cleanupProd = false)
	{
		// GetState reads the file synchronously, so a missing file throws before any promise is
		// created.
		return LoadState(odin, GetState(name), cleanupProd);
	}

	public IPromise LoadState(string odin, string state, bool cleanupProd)
	{
		return userProvider.GetUserId(odin.ToString()).Then(id => LoadStateForUserID(id, state, cleanupProd));
	}

	public IPromise LoadStateForUserID(string userId, string state, bool cleanupProd)
	{
		var stateProcessor = CreateStateProcessor();

		// The user's current server state is read first so that its identity fields survive the
		// replacement.
		return stateImporter.GetState(userId)
			.Then(oldState =>
			      {
				      // Map id, registration date, seed, clan id and tournament are read from the
				      // old state and written into the new one, so a state taken from another user
				      // or from a file is rebound to this user.
				      stateProcessor.setState(oldState);
				      var mapId = stateProcessor.getMapId();
				      var regDate = stateProcessor.getRegDate();
				      var seed = stateProcessor.getSeed();
				      var clanId = stateProcessor.getClanId();
				      var tournament = stateProcessor.getTournament();

				      stateProcessor.setState(state);
				      stateProcessor.setUserId(userId, mapId);
				      stateProcessor.updateMapIdForHeroes(mapId);
				      stateProcessor.setRegDate(regDate);
				      stateProcessor.setSeed(seed);
				      stateProcessor.setClanId(clanId);
				      if (cleanupProd)
					      stateProcessor.cleanupProdState();

				      // The tournament is restored only when the old state had one; otherwise the
				      // new state's value stays.
				      if (tournament != null)
					      stateProcessor.setTournament(tournament);

				      var newState = stateProcessor.getState();

					  Tracer.Log("Start updating state for userId " + userId, TagType.Session);

				      return stateImporter.LoadState(userId, newState);
			      })
			.Then(() => Promise.Resolved()) 
			.Catch(e =>
			       {
				       Tracer.LogError(e.ToString() + e.StackTrace, TagType.Session);
					   return; // Don't throw exception further.
			       });
	}

	public string GetState(string name)
	{
		string path = GetStateFileName(name);
		if (File.Exists(path))
		{
			return File.ReadAllText(path);
		}
		else
		{
			throw new Exception("Cant find state with name " + name);
		}
	}

	public IPromise<string> GetStateByOdin(string odin)
	{
		return userProvider.GetUserId(odin)
			.Then(s =>
			      {
				      Tracer.Log("For odin " + odin + " userId is " + s, TagType.Session);
				      return stateImporter.GetState(s);
			      });
	}

	public AuthData DownloadAuthData(string userId, string authKey)
	{
		// An empty user id clears the cached auth and session keys in PlayerPrefs and returns null
		// without downloading anything.
		if (string.IsNullOrEmpty(userId))
		{
			PlayerPrefs.DeleteKey("authData");
			PlayerPrefs.DeleteKey("requestAuthLinks");
			PlayerPrefs.DeleteKey("batch");
			PlayerPrefs.DeleteKey("sessionId");
			PlayerPrefs.DeleteKey("destroyedMsgWarId");
			return null;
		}

		AuthData authData = stateImporter.DownloadAuthData(userId);
		string authDataSerialize = null;
		// If serialization fails, only a warning is logged and the downloaded data is still
		// returned.
		try
		{
			authDataSerialize = JsonWriter.Serialize(authData);
		}
		catch (Exception)
		{
			Tracer.LogWarning("Error serializing last session info", TagType.Session);
		}

		PlayerPrefs.SetString("authData", authDataSerialize);
		return authData;
	}

	public List<string> GetStateNames()
	{
		// Lists the .json files in the states folder and strips the extension, so base1.json
		// becomes base1; Directory.GetFiles throws if the folder does not exist yet.
		var result =
			Directory.GetFiles(statesPath, "*.json")
				.Select(Path.GetFileName)
				.Select(x => x.Replace(".json", string.Empty))
				.ToList();
		return result;
	}

	public void ImportState(string state, string name)
	{
		WriteFile(name, state);
	}

	public static void WriteFile(string name, string content)
	{
		string path = GetPath(name);

		if (!Directory.Exists(statesPath))
		{
			Directory.CreateDirectory(statesPath);
		}

		// An existing file is first renamed with a day, month and time suffix after .json, so the
		// earlier version is kept beside the new one.
		if (File.Exists(path))
		{
			Tracer.Log(path + " " + path + DateTime.Now.ToString("dd.MM-hh-mm-ss"), TagType.Session);
			File.Move(path, path + DateTime.Now.ToString("dd.MM-hh-mm-ss"));
		}

		File.WriteAllText(path, content);
	}

	/// <summary>
	/// Builds the same folder/name.json path as GetStateFileName.
	/// </summary>
	private static string GetPath(string name)
	{
		return statesPath + "/" + name + ".json";
	}

	public static string GetStateFileName(string name)
	{
		return statesPath + "/" + name + ".json";
	}
}
