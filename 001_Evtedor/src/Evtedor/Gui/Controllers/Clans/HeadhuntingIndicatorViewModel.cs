/*
 * Feeds the shared clan event indicator with headhunting state. The event counts as active when
 * the model reports it active for the clan, and a reward counts as available when the user can
 * take any reward. Whenever the event period or reward availability changes, all properties are
 * re-announced. The model is fetched from IDataCenter on every access.
 */
using Evtedor.Models;
using Evtedor.SharedLogic;
using lanvetor;
using lanvetor.evtedor.defData;
using Evtedor.Services.ModelServices;

namespace Evtedor.Gui.Controllers.Clans
{
    public class HeadhuntingIndicatorViewModel : ClanEventStateIndicatorViewModelBase
    {
        public HeadhuntingIndicatorViewModel(IViewModelFactory factory): base(factory) {}

        private HeadhuntingModel HeadhuntingModel
        {
            get { return Use<IDataCenter>().HeadhuntingModel; }
        }

        protected override bool IsRewardAvailable
        {
            get
            {
                return HeadhuntingModel.CanUserTakeAnyReward();
            }
        }

        protected override bool IsEventActive
        {
            get { return HeadhuntingModel.IsActive(Clan); }
        }

        /// <summary>
        /// Unsubscribes before the base dispose runs, which mirrors OnContainerSet, where the
        /// handlers are added after the base setup.
        /// </summary>
        protected override void OnDispose()
        {
            HeadhuntingModel.EventPeriodChanged -= AllPropertiesChanged;
            HeadhuntingModel.RewardsAvailableChanged -= AllPropertiesChanged;
            base.OnDispose();
        }

        public override void OnContainerSet()
        {
            base.OnContainerSet();
            HeadhuntingModel.EventPeriodChanged += AllPropertiesChanged;
            HeadhuntingModel.RewardsAvailableChanged += AllPropertiesChanged;
        }
    }
}
