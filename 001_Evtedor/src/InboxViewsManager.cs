/*
 * Keeps, for each message source, the ids the player has viewed, stored as a JSON string array in
 * PlayerPrefs under the key passed to the constructor. The two subclasses supply the ids that
 * currently exist, from definition news or from player state data. Cleanup drops stored ids
 * missing from that source, and marking or checking reads the stored list afresh on each call.
 */
using System;
using UnityEngine;
using lanvetor.evtedor.gameData;
using System.Linq;
using System.Collections.Generic;
using JsonFx.Json;
using Elravan.Log;
using Evtedor.SharedLogic;

public class DefsInboxViewsManager: InboxViewsManager
{
	public DefsInboxViewsManager(ISharedLogic logic, string prefsKey) : base(logic, prefsKey)
	{
	}

	public override List<string> GetAllIdsFromSource()
	{
		return _logic.Defs.news.Values.Select(msg => msg.id).ToList();
	}
}

public class StateInboxViewsManager: InboxViewsManager
{
	public StateInboxViewsManager(ISharedLogic logic, string prefsKey) : base(logic, prefsKey)
	{
	}

	public override List<string> GetAllIdsFromSource()
	{
		// A null state collection yields no ids, so Cleanup then erases every stored mark for this
		// key.
		if (_logic.Data.self.inboxMessages == null)
		{
			return new List<string>();
		}

		return _logic.Data.self.inboxMessages.Values.Select(msg => msg.id).ToList();
	}
}

public abstract class InboxViewsManager
{
	protected ISharedLogic _logic;

	public const string DEFS_KEY = "InboxViewsManager_key_defs";
	public const string STATE_KEY = "InboxViewsManager_key_state";
	
	public abstract List<string> GetAllIdsFromSource();

	string prefsKey = "InboxViewsManager_key";

	public InboxViewsManager(ISharedLogic logic, string prefsKey)
	{
		this.prefsKey = prefsKey;

		_logic = logic;
	}

	public void Cleanup()
	{
		var viewedMessagesIds = GetViewedMessages();
		var cleanedViewedMessages = CleanIdsNotPresentedInDefs(viewedMessagesIds);
		StoreViewedMessages(cleanedViewedMessages);
	}

	public bool HasMessageWithId(InboxMessage message)
	{
		var defsList = GetAllIdsFromSource();
		return defsList.Contains(message.id);
	}

	private List<string> CleanIdsNotPresentedInDefs(List<string> currentIds)
	{
		var retVal = new List<string>();
		var no_def_messages = GetAllIdsFromSource();
		foreach (var viewedId in currentIds)
		{
			if (no_def_messages.IndexOf(viewedId) > -1)
			{
				retVal.Add(viewedId);
			}
		}
		return retVal;
	}

	private List<string> GetViewedMessages()
	{
		// A missing key falls back to "[]" and deserializes as an empty list.
		return JsonReader.Deserialize<string[]>(PlayerPrefs.GetString(prefsKey, "[]")).ToList();
	}

	private void StoreViewedMessages(List<string> msgs)
	{
		PlayerPrefs.SetString(prefsKey, JsonWriter.Serialize(msgs));
		// Save writes the preferences to disk now instead of at application exit.
		PlayerPrefs.Save();
	}

	public void MarkMessageAsViewed(InboxMessage msg)
	{
		var viewedIds = GetViewedMessages();
		// Writes only when the id is new, so stored ids stay unique.
		if (!viewedIds.Contains(msg.id))
		{
			viewedIds.Add(msg.id);
			StoreViewedMessages(viewedIds);
		}
	}

	public bool IsMessageViewed(InboxMessage message)
	{
		bool retVal = (GetViewedMessages().IndexOf(message.id) > -1);
		return retVal;
	}
}
