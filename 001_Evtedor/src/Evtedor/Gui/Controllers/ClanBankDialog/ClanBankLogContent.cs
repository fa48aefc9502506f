/*
 * Serves as the base for the clan bank tabs, where a member top list and a log history share one
 * scroller. A subclass's Init calls this Init first. That stores the services, shows the throbber
 * and builds the top-list factory. The subclass then starts a load whose result comes back through
 * OnDataLoaded, which hides the throbber and initialises the tab manager. OnTopTab and the
 * subclass's OnHistoryTab each clear the scroller and fill it with their own carousel, and
 * OnDestroy stops the pending task queue and any running request.
 */
using System;
using System.Collections.Generic;
using Elravan.Common;
using Elravan.Log;
using Elravan.Server;
using Evtedor.Clans.Data;
using Evtedor.Gui.Carousel;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using lanvetor.evtedor.clanData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.ClanBankDialog
{
    public abstract class ClanBankLogContent : MonoBehaviour
    {
        [SerializeField] private ClanBankTopElement _topElementPrefab;
        [SerializeField] private GameObject _throbber;
        [SerializeField] protected CarouselScroller _scroller;
        [SerializeField] private DialogTabsManager _tabsManager;

        public virtual void Init(ISharedLogic sharedLogic, IDataCenter dataCenter, IGuiManager guiManager, Social.IPlayerInfoManager playerInfoManager)
        {
            _logic = sharedLogic;
            _guiManager = guiManager;
            _playerInfoManager = playerInfoManager;
            _dataCenter = dataCenter;

            // The throbber stays visible until OnDataLoaded handles a result.
            _throbber.SetActive(true);

            _topCarouselFactory = new ClanBankTopMemberFactory(_topElementPrefab, _guiManager, _logic, _dataCenter, OnTopTab);
        }


        private void OnDestroy()
        {
            if (_taskQueue != null)
            {
                _taskQueue.StopImmediately();
                _taskQueue = null;
            }
            if (req != null)
            {
                req.Stop();
                req = null;
            }
        }


        protected void OnDataLoaded(List<ClanBankTopMemberData> list)
        {
            // If the object became inactive before the data arrived, the result is dropped. The
            // throbber stays on and _topListData is left unchanged.
            if (!gameObject.activeInHierarchy)
            {
                return;
            }

            _topListData = list;

            _throbber.SetActive(false);

            // The tabs are initialised only after the top list is stored, so tab handlers run with
            // data available.
            _tabsManager.Init();
        }


        [EventHandler]
        protected void OnTopTab()
        {
            CleanUp();
            // If the top list has not loaded yet, the top tab stays empty after the clean-up.
            if (_topListData == null)
            {
                return;
            }

            int count = 0;
            var members = new List<ClanBankTopMemberData>();
            foreach (var memberData in _topListData)
            {
                // Only users found in the current clan's members are shown. Places are numbered
                // from 0 in list order, skipping non-members. For example, with A, B (not a
                // member) and C, A gets place 0 and C gets place 1. Place is written onto the
                // shared data objects.
                if (!_logic.Clan.members.ContainsKey(memberData.UserId))
                {
                    continue;
                }

                memberData.Place = count++;
                members.Add(memberData);
            }

            _topCarousel = new Carousel<ClanBankTopMemberData>(_scroller, _topCarouselFactory);
            _topCarousel.Init(members);
        }


        /// <summary>
        /// Resets the shared scroller before another carousel is put in it. It empties the
        /// scroller, halts any scrolling in progress and moves the content back to its origin.
        /// </summary>
        protected void CleanUp()
        {
            _scroller.Clear();
            _scroller.StopMovement();
            _scroller.Content.anchoredPosition = Vector2.zero;
        }


        [EventHandler]
        protected abstract void OnHistoryTab();


        protected ISharedLogic _logic;
        protected IGuiManager _guiManager;
        protected Social.IPlayerInfoManager _playerInfoManager;
        protected IDataCenter _dataCenter;
        private ClanBankTopMemberFactory _topCarouselFactory;
        protected TaskQueue<IRatingTask> _taskQueue;
        protected List<ClanBankTopMemberData> _topListData;
        private Carousel<ClanBankTopMemberData> _topCarousel;
        /// <summary>
        /// This is the log request that the subclass starts for its history tab. OnDestroy stops
        /// it.
        /// </summary>
        protected HttpRequest req;
    }
}
