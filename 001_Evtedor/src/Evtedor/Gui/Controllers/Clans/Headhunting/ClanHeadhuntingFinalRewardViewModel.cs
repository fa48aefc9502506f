/*
 * Computes the status line of the final-reward dialog and supplies view models for its reward
 * entries. UpdateState picks one localized message from the headhunting model and publishes it
 * with the spinner flag through ChangeProperty. It runs when the container is set and again
 * whenever the event period or the result changes. RewardViewModels creates and initializes a
 * child item view model for each of the first three reward definitions.
 */
using System.Linq;
using Elravan.Log;
using Elravan.Locale;
using Evtedor.Models;
using lanvetor.evtedor.clanData;
using Evtedor.Services.ModelServices;

namespace Evtedor.Gui.Controllers.Clans.Headhunting
{
    public class ClanHeadhuntingFinalRewardViewModel : ViewModelBase
    {
        /// <summary>
        /// The dialog expects exactly this many rewards; any other count is logged, and extra
        /// rewards are dropped.
        /// </summary>
        private const int RewardExpectedCount = 3;

        private static class LocaleKey
        {
            public const string DefaultState = "clan_headhunting_final_reward_default_state";
            public const string CalculatingState = "clan_headhunting_final_reward_calculating_state";
            public const string RewardAvailableState = "clan_headhunting_final_reward_available_state";
            public const string RewardNotAvailableState = "clan_headhunting_final_reward_not_available_state";
        }

        public ClanHeadhuntingFinalRewardViewModel(IViewModelFactory factory) : base(factory) { }

        private HeadhuntingModel Model { get { return this.Use<IDataCenter>().HeadhuntingModel; } }
        /// <summary>
        /// Calculating means the event is no longer active for the player's clan, yet a result can
        /// be calculated.
        /// </summary>
        private bool IsCalculating { get { return !Model.IsActive(this.Use<SharedLogic.ISharedLogic>().Clan) && Model.CanCalculateResult(); } }
        private bool IsFinalResultAvailable { get { return Model.IsFinalResultAvailable(); } }
        private bool IsFinalRewardAvailable { get { return Model.IsFinalRewardAvailable(); } }
        /// <summary>
        /// The stored place is 0-based, so a stored 0 is shown as place 1.
        /// </summary>
        private int Place { get { return Model.FinalResult.place + 1; } }

        public System.Collections.Generic.IEnumerable<ClanHeadhuntingFinalRewardItemViewModel> RewardViewModels
        {
            get
            {
                var rewards = this.Use<SharedLogic.ISharedLogic>().Defs.clanHeadhunting.rewards;
                if (rewards.Count != RewardExpectedCount)
                {
                    Tracer.LogError("Headhunting rewards count is not correct.");
                }

                // Take keeps the first three keys in the dictionary's enumeration order. The
                // Select is deferred, so each enumeration creates and initializes new child view
                // models.
                return rewards.Keys.Take(RewardExpectedCount).Select((rewardId) =>
                {
                    var viewModel = CreateChildViewModel<ClanHeadhuntingFinalRewardItemViewModel>();
                    viewModel.Initialize(rewardId);
                    return viewModel;
                });
            }
        }

        public string StateMessage { get; private set; }

        public bool ShowStateSpinner { get; private set; }

        private void UpdateState(string stateText, bool showSpinner)
        {
            ChangeProperty(() => StateMessage, stateText);
            ChangeProperty(() => ShowStateSpinner, showSpinner);
        }

        /// <summary>
        /// A final result takes precedence over calculating. With a result, the message reports the
        /// place and whether the reward is available. Without one but while calculating, it shows
        /// the calculating text with the spinner; otherwise it shows the default text without the
        /// spinner.
        /// </summary>
        private void UpdateState()
        {
            var state = Locale.TryGet(LocaleKey.DefaultState);
            var showSpinner = false;

            if (IsFinalResultAvailable)
            {
                var localeKey = IsFinalRewardAvailable ? LocaleKey.RewardAvailableState : LocaleKey.RewardNotAvailableState;
                state = Locale.TryGet(localeKey, Place);
            }
            else if (IsCalculating)
            {
                state = Locale.TryGet(LocaleKey.CalculatingState);
                showSpinner = true;
            }

            UpdateState(state, showSpinner);
        }

        private void OnEventPeriodChanged()
        {
            UpdateState();
        }

        private void OnResultChanged(ClanHeadhuntingResult result)
        {
            UpdateState();
        }

        protected override void OnDispose()
        {
            base.OnDispose();

            Model.EventPeriodChanged -= OnEventPeriodChanged;
            Model.ResultChanged -= OnResultChanged;
        }

        public override void OnContainerSet()
        {
            base.OnContainerSet();

            Model.EventPeriodChanged += OnEventPeriodChanged;
            Model.ResultChanged += OnResultChanged;

            UpdateState();
        }
    }
}
