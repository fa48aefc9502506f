/*
 * Drives the timed upgrade state of a map item. It supplies the dialog texts and an optional "add
 * builders" button. Ordinary speed-up and abort go through shared-logic commands, and their
 * statistics events are sent from the commands' completion callbacks. Clan speed-ups go through
 * the clan manager and send their event at once. When the timer completes, the Tick override
 * finishes the upgrade through the model.
 */
using Elravan.Common;
using Evtedor.Gui.Data;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using Evtedor.Statistic;
using Evtedor.Statistic.Events;
using System.Linq;

namespace Evtedor.Models.MapItemTickStateStrategies
{
    public class UpgradeStrategy : TickingStateStrategyBase
    {
        /// <summary>
        /// Stays null unless the first builders base on the map exists and can still be upgraded.
        /// </summary>
        private ButtonEntry _buttonEntry;
        /// <summary>
        /// Defaults to the "building" speed-up category; clan items switch to "clansSpeedups" in
        /// the constructor.
        /// </summary>
        private string _speedupType = "building";

        public UpgradeStrategy(IMapItemModel model, ISharedLogic logic, IDataCenter dataCenter, ITickScheduler scheduler, long duration, bool isClanItem)
            : base(model, logic, dataCenter, scheduler, duration)
        {
            if (isClanItem)
            {
                _speedupType = "clansSpeedups";
            }

            BuildersBaseModel buildersBase = dataCenter.MapModel.GetMapItems<BuildersBaseModel>().FirstOrDefault();
            if (buildersBase != null && buildersBase.IsUpgradable)
            {
                _buttonEntry = new ButtonEntry("add_builders_button", "builder");
            }
        }

        protected override string SpeedUpType { get { return _speedupType; } }
        public override StringsEntry SpeedUpEntry { get { return new StringsEntry("speed_up_dialog_label", "upgrade_speed_up_dialog_question", _model.MapItemDef.name); } }

        public override void SpeedUp()
        {
            base.SpeedUp();

            // Remaining time and cost are captured before the command, so the event describes the
            // state before the speed-up; 125000 gives 125 seconds.
            long remainingSeconds = GetRemainingTime() / 1000;
            var speedUpCost = GetSpeedUpCost();
            _logic.Commands.SpeedUpMapItemUpgrade(_model.ItemId, () =>
            {
                var speedUpEvent = StatisticSystem.CreateEvent<UpgradeSpeedUpEvent>(isBaseParamsRequired: false);
                speedUpEvent.BuildingName = _model.DefId;
                speedUpEvent.MarketType = _model.MapItemDef.marketType;
                speedUpEvent.UpgradeTime = (int)(_duration / 1000);
                speedUpEvent.RemainingUpgradeTime = (int)remainingSeconds;
                // Only the "real" amount of the captured cost is reported.
                speedUpEvent.SpeedUpCost = speedUpCost.GetResource("real");
                StatisticSystem.SendEvent(speedUpEvent);
            });
        }
        
        /// <summary>
        /// Reuses the building speed-up event type, and prices the speed-up by the requested time
        /// rather than by the full remaining time.
        /// </summary>
        public override void SpeedUpClanMapItem(long time, bool freeSpeedup)
        {
            base.SpeedUpClanMapItem(time, freeSpeedup);
            int remainingSeconds = (int)(GetRemainingTime() / 1000);
            var speedUpCost = GetSpeedUpCostByTime(time);
            _dataCenter.ClanManager.SpeedupClanMapItemState(_model.ItemId, time, freeSpeedup);

            BuildingSpeedUpEvent.SendEvent(_model, speedUpCost, (int)(_duration / 1000), remainingSeconds);
        }
        
        public override StringsEntry AbortEntry { get { return new StringsEntry("abort_upgrade_label", "abort_upgrade_question", _model.MapItemDef.name); } }

        public override void Abort()
        {
            // Captured before the abort command, because once the upgrade is aborted there is no
            // remaining time to read.
            long remainingSeconds = GetRemainingTime() / 1000;
            _logic.Commands.AbortMapItemUpgrade(_model.ItemId, () =>
            {
                var abortEvent = StatisticSystem.CreateEvent<UpgradeAbortEvent>(isBaseParamsRequired: false);
                abortEvent.BuildingName = _model.DefId;
                abortEvent.MarketType = _model.MapItemDef.marketType;
                abortEvent.UpgradeTime = (int)(_duration / 1000);
                abortEvent.RemainingUpgradeTime = (int)remainingSeconds;
                StatisticSystem.SendEvent(abortEvent);
            });
        }

        public override ButtonEntry ExtraButtonEntry { get { return _buttonEntry; } }

        protected override void Tick() { _model.FinishMapItemUpgrade(); }

        /// <summary>
        /// The total duration comes from the current level's upgrade duration, not from the value
        /// passed to the constructor.
        /// </summary>
        protected override long GetTotalStateDuration()
        { 
            return (long)_model.MapItemLevelDef.upgrade.duration;
        }

    }
}
