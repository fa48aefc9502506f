/*
 * Shows one milestone chest: its required points, a chest sprite, a red line when the chest is
 * opened or expired, a collect button and arrows to step between chests. Init stores the index,
 * resubscribes to logic and model events, refreshes every part and passes the reward to the base
 * tooltip; the arrows and the end of the reward animation call Init again. Point and expiry events
 * only mark the view dirty, and the redraw waits for the next BatchChangesApplied. Collecting
 * sends a server command, then plays the reward and records statistics.
 */
using System.Linq;
using Elravan;
using Elravan.Locale;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using static Evtedor.Statistic.LogicListener;
using Evtedor.Utils.GuiEffect;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans.Headhunting.CompetitionInfo
{
    public class MilestoneRewardTooltip : ClanRewardTooltipBase
    {
        [SerializeField] private Text _pointsText;
        [SerializeField] private Button _collectBtn;
        [SerializeField] private Image _chestImage;
        [SerializeField] private Image _redLineImage;
        [SerializeField] private Sprite _chesAvailable;
        [SerializeField] private Sprite _chestUnavailable;
        
        private int _index;
        private IGuiManager _guiManager;
        private IDataCenter _dataCenter;
        /// <summary>
        /// Dirty flag where false means a change is pending; it starts true, so batches before any
        /// point or expiry event do nothing.
        /// </summary>
        private bool _updated = true;

        private bool IsChestopened
        {
            // Membership is checked first so the members lookup is reached only for a user in the
            // dictionary.
            get { return IsHeadhuntingMemeber && Logic.Clan.clanHeadhunting.members[Logic.Data.self.userId].receivedRewardIdxs.Contains(_index); }
        }

        private bool IsAchived
        {
            // With 300 clan points and a chest that needs 250, the chest counts as achieved.
            get { return Logic.Clan.clanHeadhunting.points >= Points; }
        }

        private bool IsRewardExpired
        {
            // Expiry matters only for achieved chests.
            get { return IsAchived && _dataCenter.HeadhuntingModel.IsFinalRewardExpired(); }
        }

        private bool IsCollectAvailable
        {
            // All five conditions must hold for the chest to be collectable.
            get { return IsHeadhuntingMemeber  && !IsRewardExpired && !IsChestopened && IsAchived && _dataCenter.HeadhuntingModel.GetChestsData().Length > 0; }
        }

        private bool IsHeadhuntingMemeber
        {
            get { return Logic.Clan.clanHeadhunting.members.ContainsKey(Logic.Data.self.userId); }
        }

        private int Points
        {
            // Indexes the chest array by _index; the arrows keep the index between 0 and
            // MaxRewardIndex.
            get { return _dataCenter.HeadhuntingModel.GetChestsData()[_index].points; }
        }

        private CommonRewardDef Reward
        {
            get { return _dataCenter.HeadhuntingModel.GetChestsData()[_index].rewards; }
        }

        private bool IsLowPoints
        {
            get
            {
                return _dataCenter.HeadhuntingModel.IsUserLowPoints();
            }
        }

        private int MaxRewardIndex
        {
            // Four chests give 3; an empty array gives 0.
            get { return _dataCenter.HeadhuntingModel.GetChestsData().Length == 0
                    ? 0
                    : _dataCenter.HeadhuntingModel.GetChestsData().Length - 1; }
        }

        private void Subscribe()
        {
            Logic.BatchChangesApplied += OnBatchChangesApplied;
            _dataCenter.HeadhuntingModel.RewardExpired += OnRewardExpired;
            _dataCenter.HeadhuntingModel.PointsChanged += OnPointsChanged;
        }

        private void Unscribe()
        {
            // Before the first Init, _dataCenter is null and nothing has been subscribed.
            if (_dataCenter == null)
                return;

            Logic.BatchChangesApplied -= OnBatchChangesApplied;
            _dataCenter.HeadhuntingModel.RewardExpired -= OnRewardExpired;
            _dataCenter.HeadhuntingModel.PointsChanged -= OnPointsChanged;
        }

        private void OnBatchChangesApplied()
        {
            // Nothing has changed since the last redraw, so the batch is ignored.
            if (_updated)
                return;

            _updated = true;
            UpdateChestImage ();
            UpdateCollectButton ();
        }

        private void OnRewardExpired()
        {
            _updated = false;
        }

        private void OnPointsChanged(int points)
        {
            _updated = false;
        }

        public void Init(ISharedLogic logic, int chestIndex, IDataCenter dataCenter, IGuiManager guiManager)
        {
            _index = chestIndex;
            _dataCenter = dataCenter;
            _guiManager = guiManager;

            Logic = logic;
            // Unsubscribing first keeps repeated Init calls from arrows or reward completion from
            // adding duplicate handlers.
            Unscribe();
            Subscribe();

            UpdateChestImage ();
            UpdatePoints();
            UpdateCollectButton();
            UpdateNavigation();

            // A missing reward destroys this component, not its GameObject, and skips the base
            // setup.
            if (Reward == null)
            {
                Destroy(this);
                return;
            }

            Init(logic, Reward);
            RebuildLayout();
        }

        private void RebuildLayout()
        {
            LayoutRebuilder.ForceRebuildLayoutImmediate(this.RectTransform());
        }

        private void UpdateNavigation()
        {
            // At index 0 of 4 chests only the right arrow shows; at index 3 only the left one
            // does.
            _leftArrow.gameObject.SetActive(_index > 0);
            _rightArrow.gameObject.SetActive(_index < MaxRewardIndex);
        }

        private void UpdatePoints()
        {
            _pointsText.text = Points.ToString();
        }

        private void UpdateCollectButton()
        {
            // Layout is rebuilt only when the button's visibility actually flips.
            var prevActive = _collectBtn.gameObject.activeSelf;

            _collectBtn.gameObject.SetActive(IsCollectAvailable);

            if (prevActive != _collectBtn.gameObject.activeSelf)
                RebuildLayout();

            // The button is desaturated while the user's points are low; clicking it then shows an
            // alert instead of collecting.
            GuiEffect.DesaturateEnable(IsLowPoints, _collectBtn.gameObject, this);
        }

        private void UpdateChestImage()
        {
            _chestImage.sprite = IsCollectAvailable ? _chesAvailable : _chestUnavailable;
            _chestImage.SetNativeSize();

            _redLineImage.enabled = IsChestopened || IsRewardExpired;
        }

        protected override void OnAwake()
        {
            base.OnAwake();
            _collectBtn.onClick.AddListener(CollectReward);
        }

        private void CollectReward()
        {
            if (IsLowPoints)
            {
                var message = Locale.TryGet("clan_headhunting_low_points_alert");
                _guiManager.ShowAlert(message);
                return;
            }

            // The server replies through OnChestRecieved with hero rewards, or with null on
            // failure.
            Logic.ServerCommands.CollectHeadhuntingChest(_index, OnChestRecieved);
        }

        private void OnChestRecieved(int[] heroRewards)
        {
            // A null reply is reported as the user not being a member.
            if (heroRewards == null)
            {
                _guiManager.ShowWarning(Locale.TryGet("clan_command_error_NotAMember"));
                return;
            }

            _dataCenter.StatisticsLogicListener.OnChestAdded(new RewardArgs(_index.ToString(), null, null, null, "HeadHunterMilestone", 1));

            var openChestManager = new Evtedor.Fx.Chest.OpenChestManager(Logic, _guiManager, _dataCenter);
            // The animation calls OnQueueComplete when it finishes, which runs Init again to
            // refresh the chest state.
            openChestManager.ShowCommonReward(Reward, heroRewards, OnQueueComplete);

            // Per-chest statistics are logged only when the reward contains chests.
            if (Reward.chests == null)
                return;

            foreach (var chest in Reward.chests)
            {
                _dataCenter.StatisticsLogicListener.OnChestAdded(new RewardArgs("HeadHunterMilestone", _index.ToString(), null, null, chest.Key, chest.Value));
            }
        }

        private void OnQueueComplete(IBattleEndRewardAnimationTask task)
        {
            Init(Logic, _index, _dataCenter, _guiManager);
            // Removes this handler from the open-chest queue's Complete event after it runs.
            _dataCenter.OpenChestQueue.Complete -= OnQueueComplete;
        }

        private void OnDestroy()
        {
            Unscribe();

            // _dataCenter is null if Init never ran, so the queue is reached only after setup.
            if (_dataCenter != null)
                _dataCenter.OpenChestQueue.Complete -= OnQueueComplete;
        }

        protected override void LeftClicked()
        {
            // The left arrow is shown only when _index > 0, so this step stays in range.
            Init(Logic, _index - 1, _dataCenter, _guiManager);
        }

        protected override void RightClicked()
        {
            Init(Logic, _index + 1, _dataCenter, _guiManager);
        }
    }
}
