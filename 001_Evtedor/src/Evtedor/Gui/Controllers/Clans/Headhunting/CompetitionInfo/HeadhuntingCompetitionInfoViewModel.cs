/*
 * Exposes headhunting competition data from the data center's model to the info view: rival clan
 * ids, final reward availability and a derived competition state. OnContainerSet subscribes to
 * five model events and OnDispose removes them; each handler either requests rival data again or
 * raises PropertyChanged so bound views refresh. A loading flag is set when a rival refresh starts
 * with no group points cached and is cleared when the points arrive. While that flag is set the
 * state is Loading; otherwise it is NoMembers, Matching or Comming, in that priority.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Evtedor.Clans;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.clanData;

namespace Evtedor.Gui.Controllers.Clans.Headhunting.CompetitionInfo
{
    public class HeadhuntingCompetitionInfoViewModel : ViewModelBase
    {
        private bool _isRivalsDataUpdating;
        private HeadhuntingCompetitionState _competitionState;

        public HeadhuntingCompetitionInfoViewModel(IViewModelFactory factory)
            : base(factory)
        {
        }

        /// <summary>
        /// Looked up through the data center on every access, not cached.
        /// </summary>
        private HeadhuntingModel Model
        {
            get { return Use<IDataCenter>().HeadhuntingModel; }
        }

        public IEnumerable<string> RivalClans
        {
            get 
            {
                var userClanId = Use<ISharedLogic>().Clan.id;
                // The user's clan id is read once per getter call, but the filter runs lazily each
                // time the sequence is enumerated.
                return Model.GetClansGroup().Where(id => id != userClanId);
            }
        }

        public bool IsFinalRewardAvailable
        {
            get { return Model.IsFinalRewardAvailable(); }
        }

        public bool IsMatching
        {
            get { return Model.CanInitGroup(); }
        }

        public bool IsRivalsDataUpdating
        {
            get { return _isRivalsDataUpdating; }
            // Every real change recomputes the competition state, so Loading is entered and left
            // together with this flag.
            private set
            {
                if (_isRivalsDataUpdating == value)
                    return;

                _isRivalsDataUpdating = value;
                PropertyChanged(() => IsRivalsDataUpdating);

                UpdateCompetitionState();
            }
        }

        public HeadhuntingCompetitionState CompetitionState
        {
            get { return _competitionState; }
            private set
            {
                // Equal values return early, so listeners are notified only on real transitions.
                if (_competitionState == value)
                    return;

                _competitionState = value;
                PropertyChanged(() => CompetitionState);
            }
        }

        public void Move(float delta)
        {
            var clanData = Use<ISharedLogic>().Clan;
            // Without a start time for the clan, drags leave the scroll position unchanged.
            if (!Model.HasStartTime(clanData))
                return;

            Model.Competition.CompetitionScrollPosition += delta;
        }

        public override void OnContainerSet()
        {
            // The shared scroll position is reset to 0 each time the container is set.
            Model.Competition.CompetitionScrollPosition = 0;

            Model.PointsChanged += OnPointsChanged;
            Model.RivalGroupIdChanged += OnRivalGroupIdChanged;
            Model.EventPeriodChanged += OnEventPeriodChanded;
            Model.GroupPointsLoaded += OnGroupPointsLoaded;
            Model.ResultChanged += OnResultChanged;

            // The state is computed before the data request, so the view gets an initial state
            // that UpdateRivalsData may then switch to Loading.
            UpdateCompetitionState();
            UpdateRivalsData();
        }

        protected override void OnDispose()
        {
            base.OnDispose();
            Model.PointsChanged -= OnPointsChanged;
            Model.RivalGroupIdChanged -= OnRivalGroupIdChanged;
            Model.EventPeriodChanged -= OnEventPeriodChanded;
            Model.GroupPointsLoaded -= OnGroupPointsLoaded;
            Model.ResultChanged -= OnResultChanged;
        }

        private void OnPointsChanged(int points)
        {
            UpdateRivalsData();
        }

        private void OnRivalGroupIdChanged(string groupId)
        {
            UpdateRivalsData();
        }

        private void OnEventPeriodChanded()
        {
            // IsMatching is derived from the model, so its change has to be raised by hand.
            PropertyChanged(() => IsMatching);
            UpdateCompetitionState();
        }

        private void OnGroupPointsLoaded(Dictionary<string, ClanHhPointsInfo> groupPoints)
        {
            // Notifies the new rival list, then clears the loading flag, which recomputes the
            // state.
            PropertyChanged(() => RivalClans);
            IsRivalsDataUpdating = false;
        }

        private void OnResultChanged(ClanHeadhuntingResult clanHeadhuntingResult)
        {
            PropertyChanged(() => IsFinalRewardAvailable);
        }

        public void UpdateRivalsData()
        {
            var clanData = Use<ISharedLogic>().Clan;
            // Without a clan, headhunting data or a rival group id, nothing is requested and the
            // loading flag stays as it was.
            if (clanData == null || 
                clanData.clanHeadhunting == null ||
                clanData.clanHeadhunting.rivalGroupId == null)
                return;

            //Loading flag
            if (Model.GroupPoints.Count == 0)
                IsRivalsDataUpdating = true;
            
            // The loading flag is set only when no group points are cached, so refreshes over
            // existing data keep the list instead of showing Loading.
            Model.UpdateRivalsData();
        }

        private void UpdateCompetitionState()
        {
            if (IsRivalsDataUpdating)
            {
                CompetitionState = HeadhuntingCompetitionState.Loading;
                return;
            }

            // NoMembers applies only while the competition is active for the user's clan and the
            // model reports no members.
            if (Model.IsActive(Logic.Clan) && Model.IsMembersAbsent())
            {
                CompetitionState = HeadhuntingCompetitionState.NoMembers;
                return;
            }

            // In the remaining cases the state is Matching when the model can start a group,
            // otherwise Comming.
            CompetitionState = IsMatching
                ? HeadhuntingCompetitionState.Matching
                : HeadhuntingCompetitionState.Comming;
        }
    }
}
