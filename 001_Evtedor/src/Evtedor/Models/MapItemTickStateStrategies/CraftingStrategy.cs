/*
 * Handles a workshop's timed crafting state. It supplies the dialog texts and routes tick,
 * speed-up and abort to server commands keyed by the item id. The speed-up price from the base
 * class is reduced by the workshop's percentage discount when an active blueprint discount is
 * available.
 */
using Elravan.Common;
using Elravan.Locale;
using Evtedor.Gui.Data;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;

namespace Evtedor.Models.MapItemTickStateStrategies
{
    public class CraftingStrategy : TickingStateStrategyBase
    {
        private readonly StringsEntry _speedupEntry;
        private readonly StringsEntry _abortEntry;

        public CraftingStrategy(WorkshopModel model, ISharedLogic logic, IDataCenter dataCenter, ITickScheduler scheduler, long duration)
            : base(model, logic, dataCenter, scheduler, duration)
        {
            // The speed-up question names the crafted thing with the localized "equipment" string
            // rather than the building's name.
            _speedupEntry = new StringsEntry("speed_up_dialog_label", "craft_speed_up_dialog_question", Locale.TryGet("equipment"));
            _abortEntry = new StringsEntry("abort_craft_label", "abort_craft_question", _model.MapItemDef.name);
        }

        protected override string SpeedUpType { get { return "craft"; } }
        public override StringsEntry SpeedUpEntry { get { return _speedupEntry; } }
        public override StringsEntry AbortEntry { get { return _abortEntry; } }
        public override ButtonEntry ExtraButtonEntry { get { return null; } }

        protected override void Tick() { _logic.ServerCommands.TickCraft(_model.ItemId); }

        public override void SpeedUp()
        {
            base.SpeedUp();

            // The craft result is collected with the flag set to true right after the base
            // speed-up step.
            _logic.ServerCommands.CollectCraft(_model.ItemId, true);
        }

        public override void Abort() { _logic.ServerCommands.AbortCraft(_model.ItemId); }

        /// <summary>
        /// The discount changes only the "real" resource, and it changes it in the object returned
        /// by the base call.
        /// </summary>
        public override PlayerResources GetSpeedUpCost()
        {
            PlayerResources playerResources = base.GetSpeedUpCost();
            WorkshopModel workshopModel = _dataCenter.MapModel.WorkshopModel;

            if (!workshopModel.ActiveBlueprintSpeedUpDiscountAvailable())
                return playerResources;

            int speedupDiscount = workshopModel.SpeedUpDiscount;

            if (speedupDiscount <= 0)
                return playerResources;

            // Float percentage math with a truncating cast: a cost of 199 with a 25 discount gives
            // 199 * 0.75 = 149.25, stored as 149.
            int discountedCost = (int)(playerResources["real"] * ((100 - speedupDiscount) / 100f));
            playerResources.SetResource("real", discountedCost);

            return playerResources;
        }
    }
}
