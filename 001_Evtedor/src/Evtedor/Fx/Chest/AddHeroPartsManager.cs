/*
 * Base for the chest-effect managers here: it holds the shared logic and data center and, given an
 * AddHeroPartsClientResult, sets up the ChestController with the modal's text, hero-name,
 * share-button and close callbacks. Subclasses override OnControllerInited to show a specific
 * hero.
 */
using Evtedor.SharedLogic;
using Evtedor.Services.ViewServices;
using Evtedor.Services.ModelServices;
using lanvetor.evtedor.gameData;
using Evtedor.Gui.Data;

namespace Evtedor.Fx.Chest
{
    class AddHeroPartsManager : UiEffectManager<ChestController>
    {
        protected readonly ISharedLogic _logic;
        protected readonly IDataCenter _dataCenter;
        private AddHeroPartsClientResult _result;

        public AddHeroPartsManager(ISharedLogic logic, IGuiManager guiManager, IDataCenter dataCenter)
            : base(guiManager)
        {
            _logic = logic;
            _dataCenter = dataCenter;
        }

        public void Init(AddHeroPartsClientResult result)
        {
            _result = result;
            Init();
        }

        protected override void OnControllerInited(ChestController controller)
        {
            // The stored result is wrapped in a CollectHeroPartsResult and then in a one-element
            // OpenChestResult array, with false where the subclasses pass true.
            controller.Init(_logic, _dataCenter, 0f, _modal.SetText, _modal.SetHeroName, _modal.ShowShareButtons, this.SetModalClickClose, false, new OpenChestResult[] { new OpenChestResult(new CollectHeroPartsResult(_result)) });
        }
    }
}
