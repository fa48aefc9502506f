/*
 * Shows the chest effect for a fused hero: Init stores the hero id and then runs the base Init,
 * and once the controller is ready it is set up with the modal's callbacks and asked to show that
 * hero.
 */
using Evtedor.SharedLogic;
using Evtedor.Services.ViewServices;
using Evtedor.Services.ModelServices;
using lanvetor.evtedor.gameData;

namespace Evtedor.Fx.Chest
{
    class AddHeroFuseManager : AddHeroPartsManager
    {
        private int heroId;
        public AddHeroFuseManager(ISharedLogic logic, IGuiManager guiManager, IDataCenter dataCenter) : base(logic, guiManager, dataCenter)
        {

        }

        public void Init(int _heroId)
        {
            // Set before Init() so the id is in place for OnControllerInited.
            heroId = _heroId;
            Init();
        }

        protected override void OnControllerInited(ChestController controller)
        {
            // Passes true and no result list, unlike the base class, then asks for the fused hero.
            controller.Init(_logic, _dataCenter, 0f, _modal.SetText, _modal.SetHeroName, _modal.ShowShareButtons, this.SetModalClickClose, true);
            controller.ShowFusedHero(heroId);
        }
    }
}
