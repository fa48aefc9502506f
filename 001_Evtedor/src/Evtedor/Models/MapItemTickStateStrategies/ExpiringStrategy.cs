/*
 * Counts down a map item's lifetime, using the definition's expiry duration. On tick it issues the
 * expire command for the item. Abort does nothing and no dialogs or buttons are offered.
 */
using Elravan.Common;
using Evtedor.Gui.Data;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;

namespace Evtedor.Models.MapItemTickStateStrategies
{
    class ExpiringStrategy : TickingStateStrategyBase
    {
        /// <summary>
        /// expireDuration must have a value before construction, since .Value is read without a
        /// check.
        /// </summary>
        public ExpiringStrategy(IMapItemModel model, ISharedLogic logic, IDataCenter dataCenter, ITickScheduler scheduler)
            : base(model, logic, dataCenter, scheduler, (long)model.MapItemDef.expireDuration.Value)
        {
        }

        public override StringsEntry SpeedUpEntry { get { return null; } }
        public override StringsEntry AbortEntry { get { return null; } }

        public override void Abort() { }

        protected override void Tick() { _logic.Commands.ExpireMapItem(_model.ItemId); }

        public override ButtonEntry ExtraButtonEntry
        {
            get { return null; }
        }
    }
}
