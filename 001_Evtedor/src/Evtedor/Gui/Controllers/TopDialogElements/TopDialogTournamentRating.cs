/*
 * Drives the tournament tab of the top dialog with two views switched by tab buttons: the current
 * league's rating list with promote, stay and relegate panels plus a countdown, and a reward row
 * for every league. Init must run first; it stores the services and subscribes both tab buttons,
 * whose clicks route through OnTabClicked to ShowRating or ShowRewards. Each view first cancels
 * any pending top request and destroys the previous rows through Clean. Rating rows arrive
 * asynchronously in OnTopLoaded, which also splits positions into promotion, stay and relegation
 * ranges, while the rewards view scrolls to the player's league one frame after building.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Services.ViewServices;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using Assets.Evtedor.Gui.Controllers;
using Assets.Scripts.Evtedor.Social;
using Evtedor.Utils;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Social;
using Elravan.Common;
using Elravan.Locale;
using Elravan.Gui;

namespace Evtedor.Gui.Controllers.TopDialogElements
{
    public class TopDialogTournamentRating : MonoBehaviour, IDisposable
    {
        [SerializeField] ScrollRect _scroller;
        [SerializeField] VerticalLayoutGroup _elementsContainer;
        
        [SerializeField] GameObject _ratingElementPrefab;
        [SerializeField] GameObject _rewardElementPrefab;

        [SerializeField] GameObject _timer;
        [SerializeField] Text _timerText;
        [SerializeField] Text _title;

        [SerializeField] GameObject _rewardsInfoPanel;
        [SerializeField] GameObject _leaguesObject;
        [SerializeField] TopDialogTournamentLeagueMovementElement _prevLeagueItem;
        [SerializeField] TopDialogTournamentLeagueMovementElement _curLeagueItem;
        [SerializeField] TopDialogTournamentLeagueMovementElement _nextLeagueItem;

        [SerializeField] TopButton _ratingsButton;
        [SerializeField] TopButton _rewardsButton;

        /// <summary>
        /// Scroller heights applied by ShowRating and ShowRewards respectively.
        /// </summary>
        [SerializeField] float _ratingsListHeight;
        [SerializeField] float _rewardsListHeight;

        IDataCenter _dataCenter;
        ISharedLogic _logic;
        IGuiManager _guiManager;

        /// <summary>
        /// Time of the last timer refresh; Update compares it with TimeProvider time and skips
        /// frames until 1000 units have passed.
        /// </summary>
        long _lastTime;

        /// <summary>
        /// Pending tournament top request; non-null only between ShowRating and OnTopLoaded, or
        /// until a view change cancels it.
        /// </summary>
        private TaskQueue<IRatingTask> _topLoader;
        
        readonly List<TopPlayerFrame> _ratingElements = new List<TopPlayerFrame>();
        List<TournamentRewardItem> _rewardElements = new List<TournamentRewardItem>();
        
        private IPlayerInfoManager _playerInfoManager;
        /// <summary>
        /// Set once CheckTournamentEnd reports true, so the check repeats on each timer refresh
        /// until then; ShowRating resets it.
        /// </summary>
        private bool _tournamentEndTicked = false;

        private int _leagueIdx = 0;
        private List<TopButton> _tabButtons;
        /// <summary>
        /// Lets OnTabClicked ignore clicks on the tab already shown and limits the timer in Update
        /// to the ratings view.
        /// </summary>
        private TopButton _curTab;

        /// <summary>
        /// Pending scroll-to-league coroutine from ShowRewards, stopped by Clean if the view
        /// changes first.
        /// </summary>
        private Coroutine _coroutine;
        
        /// <summary>
        /// Removing the handler before adding it keeps each button subscribed once even if Init
        /// runs more than once.
        /// </summary>
        public void Init(IDataCenter dataCenter, ISharedLogic logic, IGuiManager guiManager,IPlayerInfoManager playerInfoManager, Sprite[] leagueIcons)
        {
            _dataCenter = dataCenter;
            _logic = logic;
            _guiManager = guiManager;
            _playerInfoManager = playerInfoManager;
            _tabButtons = new List<TopButton>
            {
                _ratingsButton,
                _rewardsButton
            };
            foreach (var b in _tabButtons)
            {
                b.Select -= OnTabClicked;
                b.Select += OnTabClicked;
            }
        }

        /// <summary>
        /// Players without tournament data fall back to league 0.
        /// </summary>
        private int GetCurrentLeague()
        {
            return _dataCenter.Data.self.tournament != null ? _dataCenter.Data.self.tournament.league : 0;
        }
        
        public void ShowRating()
        {
            _leagueIdx = GetCurrentLeague();
            // The tab is recorded before rebuilding so later clicks on it are ignored by
            // OnTabClicked.
            _curTab = _ratingsButton;
            _ratingsButton.OnClicked();
            DisposeTopLoader();
            Clean();
            
            _scroller.RectTransform().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, _ratingsListHeight);
            
            _rewardsInfoPanel.gameObject.SetActive(false);

            var tournDef = _dataCenter.Defs.tournament;
            var league = _dataCenter.Data.self.tournament;
            // The league index is used directly, so it must lie inside the defined leagues array.
            var leagueDef = tournDef.leagues[_leagueIdx];
            
            _leaguesObject.gameObject.SetActive(true);
            _curLeagueItem.Init(_logic, _leagueIdx, _leagueIdx);
            _curLeagueItem.SetReward(_logic.Defs, leagueDef.rewards.stay);
            // Neighbour panels clamp at the ends: in league 0 the lower panel shows league 0
            // itself, and with 5 leagues at index 4 the upper panel also shows index 4.
            _prevLeagueItem.Init(_logic, _leagueIdx > 0 ? _leagueIdx - 1 : _leagueIdx, _leagueIdx);
            _prevLeagueItem.SetReward(_logic.Defs, leagueDef.rewards.relegate);
            _nextLeagueItem.Init(_logic, _leagueIdx >= tournDef.leagues.Length - 1 ? tournDef.leagues.Length - 1 : _leagueIdx + 1, _leagueIdx);
            
            var maxLeagueRewardReceived = -1;
            if (_logic.Data.self.tournament != null)
            {
                maxLeagueRewardReceived = _logic.Data.self.tournament.maxLeagueRewardReceived;
            }
            // The first-promotion reward applies when the player has not yet been rewarded for
            // this league and the definition has one. For example, max received 1 and league 2
            // gives firstPromote; no tournament data gives -1, so every league qualifies.
            _nextLeagueItem.SetReward(_logic.Defs, maxLeagueRewardReceived < _leagueIdx && leagueDef.rewards.firstPromote != null ? leagueDef.rewards.firstPromote : leagueDef.rewards.promote);
            
            _tournamentEndTicked = false;
            _title.text = Locale.TryGet(leagueDef.name).ToUpperInvariant();
            _timer.SetActive(true);
            // Calling Update here refreshes the countdown without waiting for the next frame,
            // still subject to the one-second throttle.
            Update();
            
            // The top is requested only while a round is running; otherwise no rows are built and
            // the range titles keep their previous text.
            if (league != null && league.current != null)
            {
                _topLoader = _playerInfoManager.GetTournamentTop(league.current.opponents, OnTopLoaded);
            }
        }

        public void ShowRewards()
        {
            _leagueIdx = GetCurrentLeague();
            _curTab = _rewardsButton;
            _rewardsButton.OnClicked();
            DisposeTopLoader();
            Clean();
            
            _scroller.RectTransform().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, _rewardsListHeight);

            _rewardsInfoPanel.gameObject.SetActive(true);
            _leaguesObject.gameObject.SetActive(false);
            
            _title.text = Locale.TryGet("invite_tasks_rewards_button").ToUpperInvariant();
            _timer.SetActive(false);
            
            var maxLeagueRewardReceived = -1;
            if (_logic.Data.self.tournament != null)
            {
                maxLeagueRewardReceived = _logic.Data.self.tournament.maxLeagueRewardReceived;
            }
            
            var tournDef = _dataCenter.Defs.tournament;
            var elementsRect = _elementsContainer.RectTransform();
            // One row per league, added in league order, so row index equals league index, which
            // FindLeague relies on.
            for (int i = 0; i < tournDef.leagues.Length; i++)
            {
                var reward = _rewardElementPrefab.InstantiateInParent<TournamentRewardItem>(elementsRect, false);
                _rewardElements.Add(reward);
                reward.Init(_logic, i, _leagueIdx, maxLeagueRewardReceived);
            }

            // The container stays invisible until the end of the frame, when the layout group has
            // placed the rows and FindLeague can read their positions; the container must carry a
            // CanvasGroup.
            var cg = _elementsContainer.GetComponent<CanvasGroup>();
            cg.alpha = 0f;
            _coroutine = StartCoroutine(FindUserLeague(cg));
        }

        IEnumerator FindUserLeague(CanvasGroup cg)
        {
            yield return new WaitForEndOfFrame();
            FindLeague();
            cg.alpha = 1f;
            _coroutine = null;
        }
        
        /// <summary>
        /// Stops a pending scroll, resets the scroll position to the top and destroys every row of
        /// either view, disposing rating rows first so their downloads stop.
        /// </summary>
        private void Clean()
        {
            if (_coroutine != null)
            {
                StopCoroutine(_coroutine);
            }
            _coroutine = null;
            _scroller.StopMovement();
            _elementsContainer.RectTransform().anchoredPosition = Vector2.zero;
            foreach (var item in _ratingElements)
            {
                item.Dispose();
                UnityEngine.Object.Destroy(item.gameObject);
            }
            _ratingElements.Clear();
            
            foreach (var item in _rewardElements)
            {
                UnityEngine.Object.Destroy(item.gameObject);
            }
            _rewardElements.Clear();
        }

        /// <summary>
        /// Rows get 1-based places through the pre-increment, while userPosInTop keeps the 0-based
        /// index; it stays 0 if the player is absent, which counts them in the first range.
        /// </summary>
        private void OnTopLoaded(List<PlayerGameData> list)
        {
            DisposeTopLoader();
            
            int place = 0;
            
            int userPosInTop = 0;
            
            foreach (var rt in list)
            {
                if (rt.UserId == _dataCenter.PlayerModel.PlayerId)
                {
                    userPosInTop = place;
                }

                var newElement = _ratingElementPrefab.InstantiateInParent<TopPlayerFrame>(_elementsContainer.RectTransform(), false);
                newElement.InitEnvironment(_logic, _guiManager, true);
                newElement.Init(new TopPlayerGameData(rt, ++place));
                _ratingElements.Add(newElement);
            }
            
            var tournDef = _dataCenter.Defs.tournament;
            
            var cnt = list.Count;
            var promoteMaxBorder = 0;
            var relegateMinBorder = 0;
            
            // Finds the last index below the promotion fraction and the first index at or above
            // the relegation fraction. With 10 entries, 0.2 and 0.8: promote ends at index 1,
            // relegate starts at index 8, giving places 1–2 up, 3–8 stay, 9–10 down.
            for (int i = 0; i < cnt; i++)
            {
                var pos = (double) i/cnt;
                if (pos < tournDef.leaguePromoteMaxPositionPercent)
                {
                    promoteMaxBorder = i;
                }

                if (pos >= tournDef.leagueRelegateMinPositionPercent)
                {
                    relegateMinBorder = i;
                    break;
                }
            }
            
            SetupLeagueItem(_nextLeagueItem, 0, promoteMaxBorder, userPosInTop);
            
            // Zero means no position reached the relegation threshold: the lower panel is hidden,
            // and the stay panel too when promotion covers the whole list.
            if (relegateMinBorder == 0)
            {
                if (promoteMaxBorder == cnt - 1)
                {
                    _curLeagueItem.gameObject.SetActive(false);
                }
                else
                {
                    SetupLeagueItem(_curLeagueItem, promoteMaxBorder + 1, cnt - 1, userPosInTop);
                }
                _prevLeagueItem.gameObject.SetActive(false);
            }
            else
            {
                SetupLeagueItem(_curLeagueItem, promoteMaxBorder + 1, relegateMinBorder - 1, userPosInTop);
                SetupLeagueItem(_prevLeagueItem, relegateMinBorder, cnt - 1, userPosInTop);
            }
        }

        /// <summary>
        /// Titles use 1-based places, a single place when the range has one entry, and the range
        /// containing the player's index becomes current with FindMe as its action.
        /// </summary>
        private void SetupLeagueItem(TopDialogTournamentLeagueMovementElement item, int minPos, int maxPos, int userPos)
        {
            item.SetTitleText(minPos == maxPos
                ? Elravan.Locale.Locale.TryGet("tournament_rating_reward_position_norange", minPos + 1)
                : Elravan.Locale.Locale.TryGet("tournament_rating_reward_position", minPos + 1, maxPos + 1));
            if (userPos >= minPos && maxPos >= userPos)
            {
                item.SetAsCurrent(FindMe);
            }
        }

        /// <summary>
        /// Closing the leagues dialog closes every open dialog through its Closed event.
        /// </summary>
        public void InfoClick()
        {
            var leaguesDialog = _guiManager.ShowDialog<TournamentLeaguesDialog>();
            leaguesDialog.Closed += _guiManager.CloseAllDialogs;
            leaguesDialog.Init();
        }
        
        /// <summary>
        /// Scrolls to the local player's rating row, or logs an error if it is absent.
        /// </summary>
        private void FindMe()
        {
            FindItem(_ratingElements, elem =>
            {
                return elem.Data.PlayerData.UserId == _dataCenter.PlayerModel.PlayerId;
            });
        }
        
        /// <summary>
        /// Picks the reward row at the player's league index and scrolls to it.
        /// </summary>
        private void FindLeague()
        {
            var curLeagueItem = _rewardElements[_leagueIdx];
            FindItem(_rewardElements, elem =>
            {
                return curLeagueItem == elem;
            });
        }

        /// <summary>
        /// Only the first matching row is used. Its offset is its distance from the top minus half
        /// the scroller height, clamped to the scrollable range: a row at y -500 in a 400-high
        /// scroller gives 300; with a 1000-high container, a row at -900 gives 700, clamped to 600.
        /// </summary>
        private void FindItem<T>(IEnumerable<T> items, Func<T, bool> predicate) where T : MonoBehaviour
        {
            foreach (var elem in items)
            {
                if (!predicate(elem))
                {
                    continue;
                }
                
                var scrollerRect = _scroller.RectTransform();
                var myRect = elem.RectTransform();
                var pos = -myRect.anchoredPosition.y - scrollerRect.sizeDelta.y/2.0f;

                var containerRect = _elementsContainer.RectTransform();
                
                var maxY = containerRect.sizeDelta.y - scrollerRect.sizeDelta.y;
                if (pos > maxY)
                {
                    pos = maxY;
                }
                if (pos < 0)
                {
                    pos = 0;
                }

                containerRect.anchoredPosition = new Vector2(containerRect.anchoredPosition.x, pos);
                return;
            }
            
            Elravan.Log.Tracer.LogError("Could not find item!", Elravan.Log.TagType.UI);
        }
        
        /// <summary>
        /// Deselects every other tab; a click on the tab already shown changes nothing else.
        /// </summary>
        public void OnTabClicked(Evtedor.Gui.ISelectable button)
        {
            TopButton selected = null;
            
            foreach (var b in _tabButtons)
            {
                if (b == button)
                {
                    selected = b;
                    continue;
                }
                b.Selected = false;
            }

            if (selected == _curTab)
            {
                return;
            }

            if (selected == _ratingsButton)
            {
                ShowRating();
            }
            else if (selected == _rewardsButton)
            {
                ShowRewards();
            }
        }

        /// <summary>
        /// Unsubscribes the tabs, cancels the pending request and destroys all rows; tolerates
        /// being called before Init.
        /// </summary>
        public void Dispose()
        {
            if (_tabButtons != null)
            {
                foreach (var b in _tabButtons)
                {
                    b.Select -= OnTabClicked;
                }    
            }
            DisposeTopLoader();
            Clean();
        }

        /// <summary>
        /// Runs only on the ratings tab during an active round. The remaining time can go negative
        /// once the round is over, which triggers the end check.
        /// </summary>
        void Update()
        {
            if (_curTab != _ratingsButton || _dataCenter.Data.self.tournament == null || _dataCenter.Data.self.tournament.current == null)
            {
                return;
            }

            var now = _logic.TimeProvider.GetTime();
            if (now < _lastTime + 1000)
            {
                return;
            }

            _lastTime = now;
            var timeLeft = _dataCenter.Data.self.tournament.current.endTime - now ;

            _timerText.text = Locale.TryGet("tournament_rating_timeleft_value", Converter.MsToFormatedString(timeLeft));
            
            if (!_tournamentEndTicked && timeLeft <= 0)
            {
                _tournamentEndTicked = _dataCenter.Tournament.CheckTournamentEnd(null);
            }
        }
        
        /// <summary>
        /// Stops the pending request immediately and clears the reference; nothing happens when
        /// none is pending.
        /// </summary>
        private void DisposeTopLoader()
        {
            if (_topLoader == null)
            {
                return;
            }
            
            _topLoader.StopImmediately();
            _topLoader = null;
        }
    }
}
