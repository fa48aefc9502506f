/*
 * Sets a single hint text and color for the last opened npc chain event. It uses whether all
 * squads are ready, whether the event is started or locked, and whether every squad is empty.
 */
using UnityEngine;
using UnityEngine.UI;
using Elravan.Locale;
using Elravan.SharedLogic;
using lanvetor;
using Evtedor.SharedLogic;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.defData;
using Evtedor.Services.ModelServices;
using Evtedor.Models;
using Evtedor.Gui.Controllers;

public class NpcChainHintsController : MonoBehaviour {

	[SerializeField] Text _hint;
	[SerializeField] ColorsMap _colorsMap;

	public void UpdateHints (IDataCenter _dataCenter, ISharedLogic _logic) {
		var npcChainId = _dataCenter.NpcChainsModel.LastOpenedNpcChainEventId;
		var allReady = _logic.Queries.NpcChain.AllSquadsIsReady(npcChainId);
		var isStarted = _logic.Queries.NpcChain.IsEventStarted(npcChainId);
		var isLocked = _logic.Queries.NpcChain.IsEventLocked(npcChainId);
		// Stays true when there are no squads or every squad is empty.
		var isEmpty = true;

		foreach (var s in _dataCenter.NpcChainsModel.Squads[npcChainId].Squads.Values) {
			if (!s.IsEmpty()) {
				isEmpty = false;
				break;
			}
		}

		_hint.gameObject.SetActive (true);
		// This branch sets only the text, so the color stays whatever the prefab or an earlier
		// call left. It also catches a started event that is locked while squads are not ready.
		if (!allReady && (!isStarted || isLocked)) {
			_hint.text = Elravan.Locale.Locale.TryGet("npcchain_screen_squads_not_ready_hint");
		} else if (allReady && !isStarted) {
			_hint.text = Elravan.Locale.Locale.TryGet("npcchain_screen_all_squads_isready_hint");
			_hint.color = _colorsMap.GetColor ("ready");
		} else if ((allReady && isStarted) || (!allReady && isStarted && !isEmpty)) {
			_hint.text = Elravan.Locale.Locale.TryGet("npcchain_screen_all_squads_isready_and_started_hint");
			_hint.color = _colorsMap.GetColor ("started");
		} else if (!allReady && isStarted && isEmpty) {
			_hint.text = Elravan.Locale.Locale.TryGet("npcchain_no_units");
			_hint.color = _colorsMap.GetColor ("empty");
		}
	}
}
