/*
 * Handles unit training in a training ground. Ticks, speed-ups and aborts become shared-logic
 * commands for the item. The speed-up price comes from the training ground model, not the base
 * calculation. Dialog texts name the unit being trained.
 */
using Elravan.Common;
using Evtedor.Gui.Data;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;

namespace Evtedor.Models.MapItemTickStateStrategies
{
    public class TrainingStrategy : TickingStateStrategyBase
    {
        public TrainingStrategy(IMapItemModel model, ISharedLogic logic, IDataCenter dataCenter, ITickScheduler scheduler, int duration)
            : base(model, logic, dataCenter, scheduler, duration)
        {
           
        }

        protected override string SpeedUpType { get { return "recruiting"; } }
        public override StringsEntry SpeedUpEntry { get { return new StringsEntry("speed_up_dialog_label", "training_speed_up_dialog_question", GetObjectName()); } }

        public override void SpeedUp()
        {
            base.SpeedUp();

            _logic.Commands.SpeedUpTraining(_model.ItemId);
        }
        
        public override StringsEntry AbortEntry { get { return new StringsEntry("abort_training_label", "abort_training_question", GetObjectName()); } }

        public override void Abort()
        {
            _logic.Commands.AbortTraining(_model.ItemId);
        }

        public override ButtonEntry ExtraButtonEntry { get { return null; } }

        /// <summary>
        /// Each tick asks for the item's units to be updated rather than ending a fixed state.
        /// </summary>
        protected override void Tick()
        {
            _logic.Commands.UpdateUnits(_model.ItemId);
        }

        /// <summary>
        /// Gives an empty name when the model is not a training ground or its unit definition id is
        /// not in the unit definitions.
        /// </summary>
        private string GetObjectName()
        {
            var tgrModel = (_model as TrainingGroundModel);
            if (tgrModel != null)
            {
                if (_logic.Defs.units.ContainsKey(tgrModel.UnitDefId))
                {
                    return _logic.Defs.units[tgrModel.UnitDefId].name;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Requires a TrainingGroundModel: for any other model the as-cast yields null and the call
        /// throws NullReferenceException.
        /// </summary>
        public override PlayerResources GetSpeedUpCost()
        {
            return (_model as TrainingGroundModel).GetTrainingSpeedUpCost();
        }
    }
}
