/*
 * Drives the research timer of a map item and delegates each action to the research model. The
 * research model tries to finish, speed up or abort the current upgrade. Dialog texts name the
 * item being upgraded.
 */
using Elravan.Common;
using Evtedor.Gui.Data;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;

namespace Evtedor.Models.MapItemTickStateStrategies
{
    public class ResearchStrategy : TickingStateStrategyBase
    {
        public ResearchStrategy(IMapItemModel model, ISharedLogic logic, IDataCenter dataCenter, ITickScheduler scheduler, int duration)
            : base(model, logic, dataCenter, scheduler, duration)
        {
        }

        protected override string SpeedUpType { get { return "upgrades"; } }
        /// <summary>
        /// Built fresh on each read, so the text always names the item currently being upgraded.
        /// </summary>
        public override StringsEntry SpeedUpEntry { get { return new StringsEntry("speed_up_dialog_label", "research_speed_up_dialog_question", GetObjectName()); } }

        public override void SpeedUp()
        {
            base.SpeedUp();

            // Runs after the base speed-up step; the research model decides whether the speed-up
            // actually succeeds.
            _dataCenter.ResearchModel.TrySpeedUpUpgrade();
        }
        
        public override StringsEntry AbortEntry { get { return new StringsEntry("abort_research_label", "abort_research_question", GetObjectName()); } }
        public override ButtonEntry ExtraButtonEntry { get { return null; } }

        private string GetObjectName()
        {
            return _dataCenter.ResearchModel.GetUpgradingItemName();
        }

        public override void Abort()
        {
            _dataCenter.ResearchModel.TryAbortUpgrade();
        }

        /// <summary>
        /// Finishing is also a try call, so the research model may decline it.
        /// </summary>
        protected override void Tick()
        {
            _dataCenter.ResearchModel.TryFinishUpgrade();
        }
    }
}
