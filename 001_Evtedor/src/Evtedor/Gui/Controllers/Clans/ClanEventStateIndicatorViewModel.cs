/*
 * Reports whether a clan event is running or has a reward waiting by combining the headhunting
 * model with the clan chest model. The chest counts only when it is enabled in defs.
 * OnContainerSet subscribes to both models' change events and OnDispose removes the same handlers;
 * each change refreshes all properties.
 */
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;

namespace Evtedor.Gui.Controllers.Clans
{
    public class ClanEventStateIndicatorViewModel : ClanEventStateIndicatorViewModelBase
    {
        public ClanEventStateIndicatorViewModel(IViewModelFactory factory) : base(factory)
        {
        }

        private HeadhuntingModel HeadhuntingModel
        {
            // The models are fetched from the data center on every access rather than cached.
            get { return Use<IDataCenter>().HeadhuntingModel; }
        }

        private ClanChestModel ClanChestModel
        {
            get { return Use<IDataCenter>().ClanChestModel; }
        }

        private bool ClanChestEnabled
        {
            get { return Use<ISharedLogic>().Defs.clanChest.enabled; }
        }

        protected override bool IsRewardAvailable
        {
            // Headhunting rewards are checked for the user without reference to any clan, while
            // chest rewards are checked for the current Clan.
            get { return HeadhuntingModel.CanUserTakeAnyReward() || (ClanChestEnabled && ClanChestModel.IsRewardAvailable(Clan)); }
        }

        protected override bool IsEventActive
        {
            get { return HeadhuntingModel.IsActive(Clan) || (ClanChestEnabled && ClanChestModel.IsActive(Clan)); }
        }

        protected override void OnDispose()
        {
            HeadhuntingModel.EventPeriodChanged -= AllPropertiesChanged;
            HeadhuntingModel.RewardsAvailableChanged -= AllPropertiesChanged;
            ClanChestModel.ClanChestStateChanged -= AllPropertiesChanged;

            base.OnDispose();
        }

        public override void OnContainerSet()
        {
            base.OnContainerSet();
            HeadhuntingModel.EventPeriodChanged += AllPropertiesChanged;
            HeadhuntingModel.RewardsAvailableChanged += AllPropertiesChanged;
            ClanChestModel.ClanChestStateChanged += AllPropertiesChanged;
        }
    }
}
