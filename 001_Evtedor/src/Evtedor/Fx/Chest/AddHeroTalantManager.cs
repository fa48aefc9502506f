/*
 * Shows the chest effect for a hero's talent: Init stores a hero id and a skill slot id and then
 * runs the base Init; once the controller is ready it is set up like the other hero managers and
 * told to show that hero and slot.
 */
using Evtedor.SharedLogic;
using Evtedor.Services.ViewServices;
using Evtedor.Services.ModelServices;
using lanvetor.evtedor.gameData;

namespace Evtedor.Fx.Chest
{
    class AddHeroTalantManager : AddHeroPartsManager
    {
        private int _heroId;
        private int _skillSlotId;

        public AddHeroTalantManager(ISharedLogic logic, IGuiManager guiManager, IDataCenter dataCenter) : base(logic, guiManager, dataCenter)
        {

        }

        public void Init(int heroId, int skillSlotId)
        {
            // Both values are set before Init() so they are in place when OnControllerInited reads
            // them.
            _heroId = heroId;
            _skillSlotId = skillSlotId;
            Init();
        }

        protected override void OnControllerInited(Chest.ChestController controller)
        {
            controller.Init(_logic, _dataCenter, 0f, _modal.SetText, _modal.SetHeroName, _modal.ShowShareButtons, this.SetModalClickClose, true);
            controller.ShowTalantedHero(_heroId, _skillSlotId);
        }
    }
}
