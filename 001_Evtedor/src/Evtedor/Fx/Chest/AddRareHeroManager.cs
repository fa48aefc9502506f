/*
 * Shows the chest effect for a newly gained rare hero: Init stores the hero id and runs the base
 * Init, and the ready controller is set up with the modal's callbacks and asked to show that hero.
 */
using Evtedor.SharedLogic;
using Evtedor.Services.ViewServices;
using Evtedor.Services.ModelServices;
using lanvetor.evtedor.gameData;

namespace Evtedor.Fx.Chest
{
    class AddRareHeroManager : AddHeroPartsManager
    {
        private int heroId;
        public AddRareHeroManager(ISharedLogic logic, IGuiManager guiManager, IDataCenter dataCenter) : base(logic, guiManager, dataCenter)
        {

        }

        public void Init(int _heroId)
        {
            // Stored before Init() so OnControllerInited finds it.
            heroId = _heroId;
            Init();
        }

        protected override void OnControllerInited(Chest.ChestController controller)
        {
            controller.Init(_logic, _dataCenter, 0f, _modal.SetText, _modal.SetHeroName, _modal.ShowShareButtons, this.SetModalClickClose, true);
            controller.ShowNewRareHero(heroId);
        }
    }
}
