/*
 * Base class for map item states that run on a timer toward an end time. On construction, it
 * schedules one callback at the end time, but only when the viewed map belongs to the player or to
 * the player's clan. When that callback fires, the timer is released and the subclass's Tick runs.
 * Remaining time, elapsed time and the speed-up price are derived from the end time, the current
 * time and the stored duration.
 */
using System;
using Elravan.Common;
using Evtedor.Gui.Data;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.gameData;

namespace Evtedor.Models
{
	public abstract class TickingStateStrategyBase : ITickingStateStrategy
	{
		protected readonly IMapItemModel _model;
		protected readonly ISharedLogic _logic;
		protected readonly IDataCenter _dataCenter;
		protected readonly ITickScheduler _scheduler;
		protected ITickEvent _tickEvent;
		protected long _duration;

		public abstract StringsEntry SpeedUpEntry { get; }
		public abstract ButtonEntry ExtraButtonEntry { get; }
		public abstract StringsEntry AbortEntry { get; }

		public abstract void Abort();
		protected abstract void Tick();

		protected TickingStateStrategyBase(IMapItemModel model, ISharedLogic logic,
			IDataCenter dataCenter, ITickScheduler scheduler, long duration)
		{
			_duration = duration;
			_model = model;
			_logic = logic;
			_dataCenter = dataCenter;
			_scheduler = scheduler;

			Reinit();
		}

		protected virtual string SpeedUpType
		{
			get { return "default"; }
		}

		public virtual long GetEndTime()
		{
			return (long)_model.State.endTime;
		}

		private void Reinit()
		{
			StopTimer();

			// A non-null clan map id means a clan map is being viewed. Otherwise, the check falls
			// back to whether the loaded map's owner is the current user.
			bool inClanMap = _dataCenter.MapModel.ClanMapId != null;
			bool isMyClan = _logic.Clan != null && _logic.Clan.map != null && (_logic.Clan.map.clanId == _dataCenter.MapModel.ClanMapId);
			bool distantMyMap = _logic.Data.map.owner == _logic.Data.self.userId;

			if ((inClanMap && isMyClan) || (!inClanMap && distantMyMap))
			{
				_tickEvent = _scheduler.AddAt(GetEndTime(), OnTick);
			}
		}

		public bool Ticking
		{
			get { return true; }
		}

		public void SetDuration(long duration)
		{
			_duration = duration;
		}

		public virtual PlayerResources GetSpeedUpCost()
		{
			return GetSpeedUpCostByTime(GetRemainingTime());
		}

		public virtual PlayerResources GetSpeedUpCostByTime(long speedupTime)
		{
			// The price depends on the time being skipped, the whole state duration and the
			// SpeedUpType key.
			var cost = _logic.Queries.GetSpeedUpCost(speedupTime, GetTotalStateDuration(), SpeedUpType);
			return PlayerResources.Create(cost);
		}

		public long GetElapsedTime()
		{
			// With a duration of 600 and an end time 150 units ahead, this gives 450 elapsed.
			return _duration - GetRemainingTime();
		}

		public long GetRemainingTime()
		{
			return GetEndTime() - _logic.TimeProvider.GetTime();
		}

		public long GetDuration()
		{
			return _duration;
		}

		public virtual void SpeedUp()
		{
			StopTimer();
		}

		public virtual void SpeedUpClanMapItem(long time, bool freeSpeedup)
		{
			StopTimer();
		}

		private void StopTimer()
		{
			if (_tickEvent != null)
			{
				_tickEvent.Dispose();
				_tickEvent = null;
			}
		}

		public void Dispose()
		{
			StopTimer();
		}

		private void OnTick()
		{
			// The event is disposed and cleared before Tick runs, so a later StopTimer does not
			// dispose it again.
			StopTimer();
			Tick();
		}

		protected virtual long GetTotalStateDuration()
		{
			return GetDuration();
		}
	}
}
