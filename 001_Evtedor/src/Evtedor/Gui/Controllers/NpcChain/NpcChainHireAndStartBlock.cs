/*
 * Shows the hire or the start button for the last opened npc chain event, and keeps that choice
 * current. Init subscribes to squad changes of that event's squad model and to chain state
 * changes. Each notification reruns UpdateState. Dispose removes both subscriptions.
 */
using Elravan.Gui;
using Elravan.SharedLogic;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.NpcChain
{
	public class NpcChainHireAndStartBlock : MonoBehaviour, System.IDisposable {

		[SerializeField] public Button _hireButton;
		[SerializeField] public Button _startButton;

		[SerializeField] private Material _glowingMaterial;

		private ISharedLogic _logic;
		private NpcChainSquadModel _model;
		private IDataCenter _dataCenter;

		private string _eventId;
		private long _nextSpawn;

		public void Init(
			ISharedLogic logic,
			IDataCenter dataCenter)
		{
			_logic = logic;
			_dataCenter = dataCenter;
			_eventId = _dataCenter.NpcChainsModel.LastOpenedNpcChainEventId;
			_model = _dataCenter.NpcChainsModel.Squads[_eventId];

			// Removing the handlers before adding them keeps a repeated Init on the same event
			// from subscribing twice.
			Unsubscribe();

			_model.SquadChanged += OnSquadChanged;
			_dataCenter.NpcChainsModel.NpcChainStateChanged += UpdateState;

			UpdateState();
		}

		/// <summary>
		/// Any squad change just re-evaluates the buttons; the arguments are ignored.
		/// </summary>
		private void OnSquadChanged(int a, SquadModel _)
		{
			UpdateState();
		}

		/// <summary>
		/// Highlighting swaps the button image's material for the glowing one; nothing in this
		/// class restores the original.
		/// </summary>
		public void HighlightStart()
		{
			_startButton.gameObject.GetComponent<Image>().material = _glowingMaterial;
		}

		public void HighlightHire()
		{
			_hireButton.gameObject.GetComponent<Image>().material = _glowingMaterial;
		}

		/// <summary>
		/// A started event hides both buttons. Otherwise hire shows while some squad is not ready,
		/// start shows once all are ready, and hire glows while the game is in preview state.
		/// </summary>
		private void UpdateState()
		{
			if (_logic.Queries.NpcChain.IsEventStarted(_eventId))
			{
				_hireButton.gameObject.SetActive(false);
				_startButton.gameObject.SetActive(false);
				return;
			}

			var allReady = _logic.Queries.NpcChain.AllSquadsIsReady(_eventId);
			_hireButton.gameObject.SetActive(!allReady);
			if (!allReady && GameStateTools.IsPreview(GameStateManager.GameState))
			{
				HighlightHire();
			}

			_startButton.gameObject.SetActive(allReady);
		}

		private void Unsubscribe()
		{
			if (_model != null)
			{
				_model.SquadChanged -= OnSquadChanged;
			}

			if (_dataCenter != null && _dataCenter.NpcChainsModel != null)
			{
				_dataCenter.NpcChainsModel.NpcChainStateChanged -= UpdateState;
			}
		}

		public void Dispose()
		{
			Unsubscribe();
		}

		public Button GetHireButton () {
			return _hireButton;
		}

		public Button GetStartButton () {
			return _startButton;
		}
	}
}
