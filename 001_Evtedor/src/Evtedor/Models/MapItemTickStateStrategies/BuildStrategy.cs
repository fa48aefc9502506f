/*
 * Drives the timed construction state of a map item on top of the shared ticking base. It supplies
 * the localized speed-up and abort dialog texts, and an optional extra button offering more
 * builders. Speed-ups and aborts go through shared-logic commands, the model or the clan manager,
 * and each one also sends a statistics event. When the timer completes, the Tick override finishes
 * the building through the model.
 */
using Elravan.Common;
using Elravan.Locale;
using Evtedor.Gui.Data;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using Evtedor.Statistic;
using Evtedor.Statistic.Events;
using lanvetor.evtedor.gameData;
using System.Linq;

namespace Evtedor.Models.MapItemTickStateStrategies
{
    public class BuildStrategy : TickingStateStrategyBase
    {
        private readonly StringsEntry _speedupEntry;
        private readonly StringsEntry _abortEntry;
        private readonly ButtonEntry _buttonEntry;
        /// <summary>
        /// Selects which speed-up category the base class uses. It starts as "building" and the
        /// constructor switches it to "clansSpeedups" for clan items.
        /// </summary>
        private string _speedupType = "building";

        public BuildStrategy(IMapItemModel model, ISharedLogic logic, IDataCenter dataCenter, ITickScheduler scheduler, long duration, bool isClanItem)
            : base(model, logic, dataCenter, scheduler, duration)
        {
            _speedupEntry = new StringsEntry("speed_up_dialog_label", "build_speed_up_dialog_question", _model.MapItemDef.name);
            // Temporary items get a different abort question text; both texts use the definition's
            // name as the argument.
            _abortEntry = new StringsEntry("abort_build_label", _model.IsTemporary ? "abort_transient_build_question" : "abort_build_question", _model.MapItemDef.name);
            if (isClanItem)
            {
                _speedupType = "clansSpeedups";
            }

            // The "add builders" button appears only if the map has a builders base and the first
            // one found can still be upgraded; otherwise ExtraButtonEntry stays null and no extra
            // button is offered.
            BuildersBaseModel buildersBase = dataCenter.MapModel.GetMapItems<BuildersBaseModel>().FirstOrDefault();
            if (buildersBase != null && buildersBase.IsUpgradable)
            {
                _buttonEntry = new ButtonEntry("add_builders_button", "builder");
            }
        }

        protected override string SpeedUpType { get { return _speedupType; } }
        public override StringsEntry SpeedUpEntry { get { return _speedupEntry; } }

        public override void SpeedUp()
        {
            base.SpeedUp();

            // Remaining time and cost are taken before the command runs, so the event reports the
            // state before the speed-up. Dividing by 1000 truncates, for example 90500 gives 90.
            int remainingSeconds = (int)(GetRemainingTime() / 1000);
            var speedUpCost = GetSpeedUpCost();
            // The statistics event is sent only from the command's completion callback, not right
            // away.
            _logic.Commands.SpeedUpMapItemBuilding(_model.ItemId, () =>
            {
                BuildingSpeedUpEvent.SendEvent(_model, speedUpCost, (int)(_duration / 1000), remainingSeconds);
            });
        }
        
        /// <summary>
        /// The clan path prices the speed-up by the requested time and sends the statistics event
        /// at once, without waiting for the clan manager's result.
        /// </summary>
        public override void SpeedUpClanMapItem(long time, bool freeSpeedup)
        {
            base.SpeedUpClanMapItem(time, freeSpeedup);
            int remainingSeconds = (int)(GetRemainingTime() / 1000);
            var speedUpCost = GetSpeedUpCostByTime(time);
            _dataCenter.ClanManager.SpeedupClanMapItemState(_model.ItemId, time, freeSpeedup);

            BuildingSpeedUpEvent.SendEvent(_model, speedUpCost, (int)(_duration / 1000), remainingSeconds);
        }
        
        public override StringsEntry AbortEntry { get { return _abortEntry; } }

        public override void Abort()
        {
            // Read before the model aborts the build, since the abort ends the state the remaining
            // time is measured from.
            long remainingSeconds = GetRemainingTime() / 1000;
            _model.AbortMapItemBuilding();

            var abortBuildEvent = StatisticSystem.CreateEvent<BuildingAbortEvent>(isBaseParamsRequired: false);
            abortBuildEvent.BuildingName = _model.DefId;
            abortBuildEvent.MarketType = _model.MapItemDef.marketType;
            abortBuildEvent.BuildTime = (int)(_duration / 1000);
            abortBuildEvent.RemainingBuildTime = (int)remainingSeconds;
            StatisticSystem.SendEvent(abortBuildEvent);
        }

        public override ButtonEntry ExtraButtonEntry { get { return _buttonEntry; } }

        protected override void Tick() { _model.FinishMapItemBuilding(); }

        /// <summary>
        /// A definition with no buildDuration yields 0.
        /// </summary>
        protected override long GetTotalStateDuration()
        { 
            return (long)_model.MapItemDef.buildDuration.GetValueOrDefault();
        }
    }
}
