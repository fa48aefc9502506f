/*
 * Shows a header and time bar for the current win streak of the last opened NPC chain event. Init
 * takes that event from the data centre, moves the event subscriptions to it and pushes the
 * current count and expiry. Later changes arrive through streakCountChanged and
 * streakExpiresChanged. When the expiry passes, a global tick runs Dispose, which hides the
 * object, unsubscribes and drops the event.
 */
using JetBrains.Annotations;
using Evtedor.Services.ModelServices;
using Elravan.Common;
using Evtedor.Gui.Controllers.Elements;
using Elravan.Locale;
using lanvetor.evtedor.gameData;
using Evtedor.SharedLogic;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.NpcChain
{
	[PublicAPI]
	public class ScreenNpcChainStreakTimer : MonoBehaviour
	{
		[SerializeField]private Text _headerValue;
		[SerializeField]private TimeProgressBar _timeProgressBar;

		private ITickEvent _tick;
		private ISharedLogic _logic;
		private IDataCenter _dataCenter;
		
		private ChainEvent _chainEvent;
		private bool _subscribed;

		void UpdateStreakCount(int streakCount)
		{
			// _chainEvent is null after Dispose, so notifications that arrive later are ignored.
			if (_chainEvent == null)
				return;
			
			_headerValue.text = Locale.TryGet("npcchain_streak_item_wins_count", streakCount);
		}

		void Dispose()
		{
			DisposeTick();
			gameObject.SetActive(false);
			Unsubscribe();
			_chainEvent = null;
		}

		void DisposeTick()
		{
			if (_tick != null)
				_tick.Dispose();
			_tick = null;
		}

		void UpdateTimer(double time)
		{
			if (_chainEvent == null)
				return;
			// An expiry at or before the current time hides the timer at once.
			if (time <= _logic.TimeProvider.GetTime())
			{
				Dispose();
				return;
			}
			// The remaining time is truncated to a long before it is passed to the bar.
			_timeProgressBar.StartTick((long)(time - _logic.TimeProvider.GetTime()), 0);
			// The previous tick is disposed before a new one is scheduled, so each expiry change
			// leaves only one pending Dispose.
			DisposeTick();
			_tick = _logic.GlobalTicks.AddAt(time, Dispose);
		}

		void Subscribe()
		{
			// _subscribed stops the handlers from being added twice.
			if (_subscribed || _chainEvent == null)
				return;
			
			_chainEvent.streakExpiresChanged += UpdateTimer;
			_chainEvent.streakCountChanged += UpdateStreakCount;
			_subscribed = true;
		}

		void Unsubscribe()
		{
			if (!_subscribed || _chainEvent == null)
				return;
			
			_chainEvent.streakExpiresChanged -= UpdateTimer;
			_chainEvent.streakCountChanged -= UpdateStreakCount;
			_subscribed = false;
		}

		public void Init(
			IDataCenter dataCenter,
			ISharedLogic logic)
		{
			gameObject.SetActive(true);
			_dataCenter = dataCenter;
			_logic = logic;
			
			// When there is no data for the last opened event, Init returns after activating the
			// object and leaves any earlier event and timer in place.
			if (_dataCenter == null 
			    || _dataCenter.NpcChainsModel == null 
			    || _dataCenter.NpcChainsModel.ChainData == null
			    || !_dataCenter.NpcChainsModel.ChainData.ContainsKey(_dataCenter.NpcChainsModel.LastOpenedNpcChainEventId))
				return;

			var eventId = _dataCenter.NpcChainsModel.LastOpenedNpcChainEventId;
			
			// Unsubscribe runs against the event held so far, before it is replaced, and Subscribe
			// against the new one, so repeated Init calls leave handlers on one event only.
			Unsubscribe();
			_chainEvent = _dataCenter.NpcChainsModel.ChainData[eventId];
			
			Subscribe();
			
			UpdateStreakCount(_chainEvent.streakCount);
			UpdateTimer(_chainEvent.streakExpires);
		}

		private void OnDestroy()
		{
			Dispose();
		}
	}
}
