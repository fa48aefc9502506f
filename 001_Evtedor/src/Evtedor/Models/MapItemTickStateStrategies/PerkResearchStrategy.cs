/*
 * Represents a clan perk grade research on a map item. The end time comes from the clan's research
 * record rather than the item, and clan speed-ups apply. Abort and Tick do nothing, so finishing
 * must happen elsewhere.
 */
using Elravan.Common;
using Evtedor.Gui.Data;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;

namespace Evtedor.Models.MapItemTickStateStrategies
{
    public class PerkResearchStrategy : TickingStateStrategyBase
    {
        public PerkResearchStrategy(IMapItemModel model, ISharedLogic logic, IDataCenter dataCenter, ITickScheduler scheduler, long duration)
            : base(model, logic, dataCenter, scheduler, duration)
        {
        }

        protected override string SpeedUpType { get { return "clansSpeedups"; } }
        public override StringsEntry SpeedUpEntry { get { return null; } }

        public override StringsEntry AbortEntry { get { return null; } }
        public override ButtonEntry ExtraButtonEntry { get { return null; } }

        public override void Abort() { }

        protected override void Tick() { }

        /// <summary>
        /// Overrides the base end time so the countdown follows the clan's perk grade research end
        /// time.
        /// </summary>
        public override long GetEndTime() { return (long)_logic.Clan.perkGradeResearch.endTime; }
    }
}
