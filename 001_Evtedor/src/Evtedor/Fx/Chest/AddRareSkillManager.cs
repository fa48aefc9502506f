/*
 * Shows the chest effect for a hero given a rare skill: Init stores the hero id and the previous
 * rare skill, then runs the base Init; the ready controller is set up with the modal's callbacks
 * and shown that hero with the earlier skill.
 */
using Evtedor.SharedLogic;
using Evtedor.Services.ViewServices;
using Evtedor.Services.ModelServices;
using lanvetor.evtedor.gameData;

namespace Evtedor.Fx.Chest
{
    class AddRareSkillManager : AddHeroPartsManager
    {
        private int _heroId;
        private string _prevRareSkill;

        public AddRareSkillManager(ISharedLogic logic, IGuiManager guiManager, IDataCenter dataCenter) : base(logic, guiManager, dataCenter)
        {

        }

        public void Init(int heroId, string prevRareSkill)
        {
            _heroId = heroId;
            // The previous skill is kept as given and passed to ShowHeroWithRareSkill.
            _prevRareSkill = prevRareSkill;
            Init();
        }

        protected override void OnControllerInited(Chest.ChestController controller)
        {
            controller.Init(_logic, _dataCenter, 0f, _modal.SetText, _modal.SetHeroName, _modal.ShowShareButtons, this.SetModalClickClose, true);
            controller.ShowHeroWithRareSkill(_heroId, _prevRareSkill);
        }
    }
}
