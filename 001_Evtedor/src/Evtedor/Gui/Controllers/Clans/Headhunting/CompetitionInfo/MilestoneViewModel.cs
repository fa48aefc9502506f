/*
 * Drives one milestone marker on the clan headhunting progress track, whose threshold is the point
 * count set through Points. A milestone moves from a closed chest, to reached, to opened as the
 * clan's points, the player's received rewards and the reward expiry change. These inputs come
 * from the headhunting model and from the player's clan member record. OnContainerSet subscribes
 * to their change events and OnDispose unsubscribes, and every handler only re-announces
 * CurrrentMilestoneProgress. GetChestIndex finds the chest whose threshold equals Points, so
 * Points must match a configured chest.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using UnityEngine;

namespace Evtedor.Gui.Controllers.Clans.Headhunting.CompetitionInfo
{
    public class MilestoneViewModel : HeadhuntingMovableViewModel
    {
        /// <summary>
        /// Starts at -1, which means no threshold has been assigned yet, so the milestone is hidden
        /// and its bindings are not refreshed.
        /// </summary>
        private int _points = -1;
        public MilestoneViewModel(IViewModelFactory factory) : base(factory) { }

        public override bool CanRefreshBindings
        {
            get { return !(_points == -1); }
        }

        public bool IsVisible
        {
            get { return _points >= 0; }
        }

        /// <summary>
        /// Checks run in a fixed order: hidden comes first, then opened or expired, then reached.
        /// For example, with a threshold of 300, clan points of 450, no received reward and no
        /// expiry, the result is Passed.
        /// </summary>
        public MilestoneProgress CurrrentMilestoneProgress
        {
            get
            {
                if (!IsVisible)
                    return MilestoneProgress.ChestClosed;

                if (IsOpened || IsRewardExpired)
                    return MilestoneProgress.ChestOpened;

                return ChestIsReady ? MilestoneProgress.Passed : MilestoneProgress.ChestClosed;
            }
        }

        private bool IsOpened
        {
            get
            {
                ClanHeadhuntingMemberData member = HeadhuntingMember;
                // The clan member's received reward list stores chest indexes, not point
                // thresholds, so the threshold is turned into an index first.
                return member != null && member.receivedRewardIdxs.Contains(GetChestIndex());
            }
        }

        /// <summary>
        /// Expiry only counts for chests the clan has already reached, so an unreached chest stays
        /// closed even after the final reward has expired.
        /// </summary>
        private bool IsRewardExpired
        {
            get
            {
                return ChestIsReady && Use<IDataCenter>().HeadhuntingModel.IsFinalRewardExpired();
            }
        }

        /// <summary>
        /// Returns null when the player has no clan or the clan's headhunting data has no entry for
        /// the player's id.
        /// </summary>
        private ClanHeadhuntingMemberData HeadhuntingMember
        {
            get
            {
                ISharedLogic sharedLogic = Use<ISharedLogic>();
                return sharedLogic.Clan != null && sharedLogic.Clan.clanHeadhunting.members.ContainsKey(UserId) ?
                    sharedLogic.Clan.clanHeadhunting.members[UserId] :
                    null;
            }
        }

        private string UserId
        {
            get { return Use<IDataCenter>().PlayerModel.PlayerId; }
        }

        /// <summary>
        /// True once the clan total reaches the threshold. With a threshold of 500, clan points of
        /// 500 already count as reached.
        /// </summary>
        private bool ChestIsReady
        {
            get { return Use<ISharedLogic>().Clan.clanHeadhunting.points >= _points; }
        }

        public int Points
        {
            get { return _points; }
            // Besides Points, raises change notices for every property that is derived from the
            // threshold.
            set
            {
                _points = value;
                PropertyChanged(() => Points);
                PropertyChanged(() => IsVisible);
                PropertyChanged(() => ChestIsReady);
                PropertyChanged(() => CurrrentMilestoneProgress);
                PropertyChanged(() => IsOpened);
            }
        }

        /// <summary>
        /// Pairs each chest with its position and returns the position of the first chest whose
        /// points equal _points. First throws when no chest matches.
        /// </summary>
        private int GetChestIndex()
        {
            return Use<IDataCenter>().HeadhuntingModel.GetChestsData()
                .Select((value, index) => new { value, index })
                .First(p => p.value.points == _points).index;
        }

        public override void OnContainerSet()
        {
            base.OnContainerSet();
            Use<IDataCenter>().HeadhuntingModel.PointsChanged += OnPointsChanged;
            Use<IDataCenter>().HeadhuntingModel.RewardExpired += OnRewardExpired;
            Use<IDataCenter>().HeadhuntingModel.AvailableChestRewardsChanged +=
                OnAvailableChestRewardsChanged;
            // The member record is looked up once here. A player who has no member entry at this
            // moment gets no updates when received rewards change.
            ClanHeadhuntingMemberData member = HeadhuntingMember;
            if (member != null)
                member.receivedRewardIdxsChanged += MemberOnReceivedRewardIdxsChanged;
        }

        private void OnPointsChanged(int i)
        {
            PropertyChanged(() => CurrrentMilestoneProgress);
        }

        private void OnRewardExpired()
        {
            PropertyChanged(() => CurrrentMilestoneProgress);
        }

        private void OnAvailableChestRewardsChanged()
        {
             PropertyChanged(() => CurrrentMilestoneProgress);
        }

        private void MemberOnReceivedRewardIdxsChanged(int[] ints)
        {
            PropertyChanged(() => CurrrentMilestoneProgress);
        }

        /// <summary>
        /// Builds a fresh child view model on each call and gives it the chest index that matches
        /// this milestone's threshold.
        /// </summary>
        public MilestoneInfoViewModel GetInfoViewModel()
        {
            var result = CreateChildViewModel<MilestoneInfoViewModel>();
            result.ChestIndex = GetChestIndex();
            return result;
        }

        protected override void OnDispose()
        {
            base.OnDispose();

            Use<IDataCenter>().HeadhuntingModel.PointsChanged -= OnPointsChanged;
            Use<IDataCenter>().HeadhuntingModel.RewardExpired -= OnRewardExpired;
            Use<IDataCenter>().HeadhuntingModel.AvailableChestRewardsChanged -=
                OnAvailableChestRewardsChanged;
            // The member is looked up again so that the handler added in OnContainerSet can be
            // removed.
            ClanHeadhuntingMemberData member = HeadhuntingMember;
            if (member != null)
                member.receivedRewardIdxsChanged -= MemberOnReceivedRewardIdxsChanged;
        }

        public enum MilestoneProgress
        {
            ChestClosed,
            Passed,
            ChestOpened
        }
    }
}
