/*
 * Drives a rewarded-video dialog for the Boat ad placement. It switches among a watch block, a
 * watched block holding a claimable reward, and a not-available block, through a group that keeps
 * one block visible at a time. Start subscribes to ad manager events and to the shared logic's
 * reward-received event, and OnDispose removes the same handlers. Every handler funnels into
 * UpdateView, which picks the mode from logic state and ad availability. The _mode field guards
 * each SetMode method so repeated calls do not rebuild views. Play shows the ad; Take copies the
 * preprocessed prizes, claims them with the cached content id, then plays an effect per prize.
 */
namespace Evtedor.Gui.Controllers
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Elravan.Locale;
    using Elravan.Log;
    using Evtedor.Ads;
    using Evtedor.Fx.Chest;
    using Evtedor.SharedLogic;
    using Evtedor.Utils;
    using UnityEngine;
    using UnityEngine.UI;

    [Resource("Gui/VideoOfferDialog")]
    public class VideoOfferDialog : GuiController
    {
        /// <summary>
        /// This block is visible only in WatchVideo mode and lists the prizes on offer.
        /// </summary>
        [SerializeField]
        private GameObject _watchBlock;

        /// <summary>
        /// This block is visible only in ReceiveReward mode and holds the prizes waiting to be
        /// taken.
        /// </summary>
        [SerializeField]
        private GameObject _watchedBlock;

        /// <summary>
        /// This block is visible only in NotAvailable mode. It shows a throbber first and a text
        /// once a repeat check keeps it in this mode.
        /// </summary>
        [SerializeField]
        private GameObject _notAvailableBlock;

        [SerializeField]
        private Text _timeSpendText;

        [SerializeField]
        private Text _watchVideoText;

        /// <summary>
        /// This prefab is added after a second separator when more than two prizes exist; the third
        /// prize itself is not drawn.
        /// </summary>
        [SerializeField]
        private GameObject _x3Prefab;

        [SerializeField]
        private Button _buttonTake;

        [SerializeField]
        private Button _buttonPlay;

        [SerializeField]
        private GameObject _takeButtonThrobber;

        [SerializeField]
        private GameObject _playButtonThrobber;

        [SerializeField]
        private GameObject _notAvailableThrobber;

        [SerializeField]
        private Text _notAvailableText;

        [SerializeField]
        private GameObject _prizePrefab;

        [SerializeField]
        private GameObject _orPrefab;

        [SerializeField]
        private Transform _rewardsContainer;

        [SerializeField]
        private Transform _rewardsTakenContainer;

        /// <summary>
        /// The group is created in Start before the first UpdateView, and every SetMode method
        /// dereferences it.
        /// </summary>
        private Evtedor.Gui.GameObjectsGroup _group;

        /// <summary>
        /// None is assigned only by UpdateView. It forces the next SetMode call to run its full
        /// setup instead of returning early.
        /// </summary>
        private enum Mode
        {
            None,
            WatchVideo,
            ReceiveReward,
            NotAvailable
        }

        private const float _notAvailableTimeout = 2f;

        private const float _serviceAwaitTimeout = 10f;

        /// <summary>
        /// Set by SetModeWatch and passed to ClaimReward. It stays null if this instance never
        /// reached watch mode.
        /// </summary>
        private string _lastContentId;

        private Mode _mode;

        protected override void Start()
        {
            base.Start();
            
            _group = new Gui.GameObjectsGroup(new GameObject[]
            {
                _watchBlock,
                _watchedBlock,
                _notAvailableBlock
            });

            // The handlers are attached to a singleton, so OnDispose must remove them; otherwise
            // the singleton keeps calling into a disposed dialog.
            AdsManager.Instance.OnAdAvailableEvent += OnAdAvailble;
            AdsManager.Instance.OnRewardEvent += OnRewardAd;
            AdsManager.Instance.OnAdClosedEvent += OnAdClosed;
            _logic.VideoRewardReceived += onVideoRewarRecieved;

            UpdateView();
        }

        private void onVideoRewarRecieved(string id)
        {
            UpdateView();
        }

        protected override void OnDispose()
        {
            base.OnDispose();

            AdsManager.Instance.OnAdAvailableEvent -= OnAdAvailble;
            AdsManager.Instance.OnRewardEvent -= OnRewardAd;
            AdsManager.Instance.OnAdClosedEvent -= OnAdClosed;
            _logic.VideoRewardReceived -= onVideoRewarRecieved;
        }

        void OnAdAvailble(string placementType, bool isAvailble)
        {
            Tracer.Log($"OnAdAvailble. PlacementType: {placementType}, IsAvailble: {isAvailble}", TagType.General);

            // Only availability changes for the Boat placement refresh the view; other placements
            // are logged and ignored.
            if (placementType == AdsManager.AdPlacements.Boat.ToString())
            {
                UpdateView();
            }
        }

        void OnRewardAd(string obj)
        {
            // The view is refreshed only once the logic holds preprocessed prizes; otherwise the
            // event does nothing.
            if (_logic.Data.self.rewardedVideoData != null
                && _logic.Data.self.rewardedVideoData.currentRewards != null
                && _logic.Data.self.rewardedVideoData.currentRewards.preprocessedPrizes != null)
            {
                UpdateView();
            }
        }

        void OnAdClosed()
        {
            // Re-enables Play, which OnPlay disabled while the ad was showing, before the mode is
            // re-evaluated.
            _buttonPlay.interactable = true;
            UpdateView();
        }

        public void UpdateView()
        {
            // The checks run in priority order: a claimable reward first, then a content id still
            // pending in the logic, and ad availability last.
            bool isReceivingRetended = _logic.Queries.IsFyberBoatRewardReadyToClaim();
            var adContentOption = AdsManager.Instance.GetAvailablePlacement(AdsManager.AdPlacements.Boat);
            bool isServiceAvailble = (adContentOption != null);

            if (isReceivingRetended)
            {
                SetModeReciveReward();
            }
            else if (_logic.Data.self.rewardedVideoData != null
                     && _logic.Data.self.rewardedVideoData.currentAdContentId != null)
            {
                // A content id recorded without a claimable reward is treated as not available,
                // and one delayed retry is scheduled.
                SetModeNotAvaliable(true);
            }
            else
            {
                if (isServiceAvailble)
                {
                    // Resetting to None lets SetModeNotAvaliable show its throbber while rewards
                    // are preprocessed, and lets SetModeWatch rebuild even if the dialog was
                    // already in watch mode.
                    _mode = Mode.None;
                    SetModeNotAvaliable();
                    // Cancels any pending delayed retry so it cannot override the watch mode that
                    // the callback is about to set.
                    StopAllCoroutines();
                    AdsManager.Instance.TryPreprocessRewards(adContentOption.id, () =>
                    {
                        // Unity's overloaded equality reports a destroyed component as null, and
                        // this callback can arrive after the dialog is gone.
                        if (this == null)
                        {
                            return;
                        }
                        this.SetModeWatch(adContentOption);
                    });
                }
                else
                {
                    SetModeNotAvaliable(true);
                }
            }
        }

        void SetModeNotAvaliable(bool tryUpdateAfterDelay = false)
        {
            Tracer.Log($"SetModeNotAvaliable. Prev mode: " + _mode);
            
            // On a repeat call the throbber is swapped for the text. The early return also skips
            // the coroutine start, so the delayed retry runs at most once per entry into this
            // mode.
            if (_mode == Mode.NotAvailable)
            {
                _notAvailableThrobber.SetActive(false);
                _notAvailableText.gameObject.SetActive(true);
                return;
            }

            _mode = Mode.NotAvailable;

            _timeSpendText.gameObject.SetActive(false);
            _notAvailableText.gameObject.SetActive(false);
            _notAvailableThrobber.SetActive(true);
            
            _group.SetActive(go => go == _notAvailableBlock);

            if (tryUpdateAfterDelay)
            {
                StartCoroutine(NotAvailableUpdate());
            }
        }

        void SetModeReciveReward()
        {
            Tracer.Log($"SetModeReciveReward. Prev mode: " + _mode);
            
            // Take is re-enabled on every call, even when the mode is unchanged, so any refresh
            // restores it after OnTake disabled it.
            _buttonTake.interactable = true;
            
            if (_mode == Mode.ReceiveReward)
            {
                return;
            }
            
            _mode = Mode.ReceiveReward;

            _group.SetActive(go => go == _watchedBlock);
            _timeSpendText.gameObject.SetActive(true);

            // Clears the prize views from earlier calls before drawing the current list.
            _rewardsTakenContainer.RemoveAllChildren(_ => true);
            
            // Relies on rewardedVideoData, currentRewards and preprocessedPrizes all being set
            // whenever the logic reports a claimable reward.
            foreach (var reward in _logic.Data.self.rewardedVideoData.currentRewards.preprocessedPrizes)
            {
                VideoOfferReward rewardView = _prizePrefab.InstantiateInParent<VideoOfferReward>(_rewardsTakenContainer);
                rewardView.Init(reward, _logic);
            }
            
            _takeButtonThrobber.SetActive(false);
        }

        IEnumerator NotAvailableUpdate()
        {
            // Waits two seconds, then re-runs the full mode selection.
            yield return new WaitForSeconds(2f);
            UpdateView();
        }

        void SetModeWatch(lanvetor.evtedor.defData.AdContentOptionDef adContentOption)
        {
            Tracer.Log($"SetModeWatch. Prev mode: " + _mode);
            
            // Cache this reward option
            _lastContentId = adContentOption.id;

            // The content id is updated even when the dialog is already in watch mode, so a later
            // claim uses the newest option.
            if (_mode == Mode.WatchVideo)
            {
                return;
            }
            
            _mode = Mode.WatchVideo;

            _group.SetActive(go => go == _watchBlock);
            _timeSpendText.gameObject.SetActive(false);

            _rewardsContainer.RemoveAllChildren(_ => true);

            var availablePrizes =
                _logic.Data.self.rewardedVideoData != null
                 && _logic.Data.self.rewardedVideoData.currentRewards != null
                 && _logic.Data.self.rewardedVideoData.currentRewards.preprocessedPrizes != null
                    ? _logic.Data.self.rewardedVideoData.currentRewards.preprocessedPrizes
                    : null;
            
            // With no prize data the method returns here, which leaves the Play button and its
            // throbber in their previous state.
            if (availablePrizes == null)
            {
                return;
            }
            
            // Layout rules: one prize stands alone; two show prize, separator, prize; three or
            // more add another separator and the x3 badge, giving five children.
            if (availablePrizes.Length > 0)
            {
                VideoOfferReward rewardView = _prizePrefab.InstantiateInParent<VideoOfferReward>(_rewardsContainer);
                rewardView.Init(availablePrizes[0], _logic);

                if (availablePrizes.Length > 1)
                {
                    _orPrefab.InstantiateInParent(_rewardsContainer);
                    VideoOfferReward secondRewardView = _prizePrefab.InstantiateInParent<VideoOfferReward>(_rewardsContainer);
                    secondRewardView.Init(_logic.Data.self.rewardedVideoData.currentRewards.preprocessedPrizes[1], _logic);
                }

                if (availablePrizes.Length > 2)
                {
                    _orPrefab.InstantiateInParent(_rewardsContainer);
                    _x3Prefab.InstantiateInParent(_rewardsContainer);
                }
            }

            var rewardAvailable = AdsManager.Instance.IsAdAvailable(AdsManager.AdPlacements.Boat);

            // Play is enabled only when an ad is loaded. Otherwise the throbber stays until a
            // later UpdateView rebuilds this mode.
            _buttonPlay.interactable = rewardAvailable;
            _playButtonThrobber.SetActive(!rewardAvailable);
        }

        public void OnPlay()
        {
            // Play is ignored while a reward waits to be taken. The button stays disabled until
            // OnAdClosed re-enables it.
            if (_mode == Mode.ReceiveReward)
            {
                return;
            }
            
            _buttonPlay.interactable = false;
            AdsManager.Instance.ShowVideoAd(AdsManager.AdPlacements.Boat);
        }

        public void OnTake()
        {
            if (_mode != Mode.ReceiveReward)
            {
                return;
            }

            // Take stays disabled until the next SetModeReciveReward call.
            _buttonTake.interactable = false;

            // Copies the prize array before claiming, so the effects use the prizes as displayed,
            // whatever the logic holds once the claim callback runs.
            var rewards = new lanvetor.evtedor.prizeReward.PrizeReward[_logic.Data.self.rewardedVideoData.currentRewards.preprocessedPrizes.Length];
            _logic.Data.self.rewardedVideoData.currentRewards.preprocessedPrizes.CopyTo(rewards, 0);

            RecieveVideoReward(rewards);
        }

        private void RecieveVideoReward(lanvetor.evtedor.prizeReward.PrizeReward[] rewardEffectRecord)
        {
            BlockingOverlay.Hide(_guiManager);

            // The callback refreshes the view, then starts the effects; when its flag is true, an
            // extra alert follows.
            AdsManager.Instance.ClaimReward(_lastContentId,
                (showOverheadWarning) =>
                {
                    _watchVideoText.text = Locale.TryGet("video_offer_watch_another_title");

                    UpdateView();
                    ClaimRewardEffect(rewardEffectRecord);

                    if (showOverheadWarning)
                    {
                        _guiManager.ShowAlert(Locale.TryGet("reward_partly_stored_dock_warning"));
                    }
                });
        }

        private void ClaimRewardEffect(lanvetor.evtedor.prizeReward.PrizeReward[] rewardRecord)
        {
            if (rewardRecord == null)
            {
                Tracer.Log("VideoOffer: videoOfferRewardsRecord is null.");
                return;
            }

            foreach (var prize in rewardRecord)
            {
                // A prize with no choice ends the whole loop, so prizes after it in the array get
                // no effect.
                if (prize.choice == null)
                {
                    return;
                }
                
                // A separate OpenChestManager is created for each prize.
                OpenChestManager openChestManager = new OpenChestManager(_logic, _guiManager, _dataCenter);

                // These checks are independent, so a prize with several fields set triggers
                // several effects.
                if (prize.choice.heroBoostConsumable != null)
                {
                    openChestManager.ShowChestResult(new lanvetor.evtedor.gameData.OpenChestResult[]
                    {
                        new lanvetor.evtedor.gameData.OpenChestResult(new Gui.Data.CollectHeroBoostConsumableResult(prize.choice.heroBoostConsumable.id, prize.choice.heroBoostConsumable.count))
                    });
                }

                if (prize.choice.chest != null)
                {
                    openChestManager.OpenChest(prize.choice.chest.id);
                }

                if (prize.choice.heroParts != null)
                {
                    string unitDefId = prize.choice.heroParts.id;
                    // Uses the parts already owned, or 0 when the map or key is missing. The last
                    // argument is true when that count is below the prize count; for example,
                    // owning 3 with a prize of 5 gives true.
                    int partsCount = _logic.Data.self.heroParts != null
                                     && _logic.Data.self.heroParts.ContainsKey(unitDefId)
                        ? _logic.Data.self.heroParts[unitDefId]
                        : 0;

                    openChestManager.ShowChestResult(new[]
                    {
                        new lanvetor.evtedor.gameData.OpenChestResult(new global::Evtedor.Gui.Data.CollectHeroPartsResult(_logic.Queries.GetFakeAddHeroPartsClientResult(unitDefId, prize.choice.heroParts.count, partsCount < prize.choice.heroParts.count)))
                    });
                }
            }
        }

        public override void Close()
        {
            // Stops a pending delayed retry so it cannot call UpdateView after the dialog has
            // closed.
            StopAllCoroutines();
            base.Close();
        }
    }
}
