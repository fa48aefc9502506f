/*
 * Wraps a temporary-buff map cell, exposing its bonus hero, reward and cooldown timing, and
 * schedules a tick for when the cooldown ends. The constructor subscribes to the cell's npcMapId
 * change event and calls the handler once, so the schedule matches the cell at once. A tick is
 * scheduled only when npcMapId is null and both takeover and cooldown times are set. When it
 * fires, the shared logic's commands tick that cell's cooldown, and Dispose unsubscribes and
 * cancels the tick.
 */
using Elravan.Common;

namespace Evtedor.GlobalMap
{
	public class TemporaryBuffGlobalMapItem : GlobalMapItem
	{
		ITickEvent _tick;

		public TemporaryBuffGlobalMapItem(lanvetor.evtedor.gameData.TemporaryBuffCell cell, SharedLogic.ISharedLogic logic, Services.ModelServices.IDataCenter dataCenter, ITickScheduler tickScheduler)
			: base(cell, logic, dataCenter, tickScheduler)
		{
			_cell.npcMapIdChanged += OnNpcMapIdChanged;
			OnNpcMapIdChanged(_cell.npcMapId);
		}

		private lanvetor.evtedor.gameData.TemporaryBuffCell _tempBuffCell { get { return _cell as lanvetor.evtedor.gameData.TemporaryBuffCell; } }

		public string SelectedHeroDefId { get { return _tempBuffCell.bonusHero; } }
		public lanvetor.evtedor.gameData.ConsumableRewardData RewardConsumable { get { return _tempBuffCell.rewardConsumable; } }

		public double AvailableAt
		{
			get
			{
				if (!_cell.takeoverTime.HasValue || !Def.cooldownTime.HasValue)
					return 0;

				return _cell.takeoverTime.Value + Def.cooldownTime.Value;
			}
		}
		/// <summary>
		/// With takeover 1000 and cooldown 300, AvailableAt is 1300, so at time 1250 this is 50 and
		/// the cell is on cooldown.
		/// </summary>
		public long AvailableIn { get { return (long)AvailableAt - _logic.TimeProvider.GetTime(); } }
		public bool IsOnCooldown { get { return AvailableIn > 0; } }

		public override void Dispose()
		{
			_cell.npcMapIdChanged -= OnNpcMapIdChanged;
			DisposeTick();
			base.Dispose();
		}

		void DisposeTick()
		{
			if (_tick != null)
			{
				_tick.Dispose();
				_tick = null;
			}
		}

		void OnNpcMapIdChanged(string npcMapId)
		{
			// Cancel first so that at most one tick is ever pending.
			DisposeTick();
			if (npcMapId == null && _cell.takeoverTime.HasValue && Def.cooldownTime.HasValue)
			{
				double availableAt = (_cell.takeoverTime.Value + Def.cooldownTime.Value);
				_tick = _tickScheduler.AddAt(availableAt, OnTick);
			}
		}

		void OnTick()
		{
			_logic.Commands.TickTemporaryBuffCellCooldown(_cell.cellId);
		}
	}
}
