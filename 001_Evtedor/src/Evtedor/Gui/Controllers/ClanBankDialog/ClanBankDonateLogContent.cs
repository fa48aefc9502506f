/*
 * Runs the donation tab of the clan bank, which has a donor top list and a donation history. Init
 * sets up the shared base and builds a factory for history rows. It then asks the player info
 * manager for the donation top, and that result arrives in the base OnDataLoaded. Opening the
 * history tab clears the scroller, stops any running request and starts a donate log request. On
 * completion, each log is matched to a top-list member by user id and given its age and resources.
 * The rows are then shown newest first in a carousel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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

namespace Evtedor.Gui.Controllers.ClanBankDialog
{
    public class ClanBankDonateLogContent : ClanBankLogContent
    {
        [SerializeField] private DonateHistoryElement _historyElementPrefab;

        private DonateCarouselFactory _donateCarouselFactory;
        private Carousel<DonateHistoryData> _donateCarousel;

        public override void Init(ISharedLogic sharedLogic, IDataCenter dataCenter, IGuiManager guiManager, Social.IPlayerInfoManager playerInfoManager)
        {
            base.Init(sharedLogic, dataCenter, guiManager, playerInfoManager);

            // OnHistoryTab is handed to each row as its update callback, so a row can rebuild the
            // history tab.
            _donateCarouselFactory = new DonateCarouselFactory(_historyElementPrefab, sharedLogic, _guiManager, dataCenter, OnHistoryTab);

            // The returned queue is kept in the base field so that OnDestroy can stop it if the
            // object goes away before the top list arrives.
            _taskQueue = _playerInfoManager.GetClanDonateTop(dataCenter.ClanManager.ConsumeNeedUpdateDonateTop(), OnDataLoaded);
        }


        [EventHandler]
        protected override void OnHistoryTab()
        {
            CleanUp();

            // A request that is still running is stopped before the new one starts, so only one
            // log request is kept in the field.
            if (req != null)
            {
                req.Stop();
                req = null;
            }

            req = new ClanLogsRequest<DonateLog>();
            req.Complete += onDonateLogLoaded;
            req.Start();
        }


        /// <summary>
        /// Turns the loaded donate logs into history rows. Member names and ids come from
        /// _topListData, which is filled by OnDataLoaded.
        /// </summary>
        private void onDonateLogLoaded(HttpRequest req)
        {
            var r = (ClanLogsRequest<DonateLog>)req;
            Tracer.Log("Logs loaded: " + r.ClanLogs.Count, TagType.Logic);
            var clans = r.ClanLogs;
            req.Stop();
            req = null;
            // When there are no logs, no carousel is built and the scroller stays empty after the
            // CleanUp in OnHistoryTab.
            if (clans.Count == 0)
            {
                return;
            }
            var historyData = new List<DonateHistoryData>();
            // Sorts by time, descending, so the newest entries come first. For example, times 100,
            // 300, 200 become 300, 200, 100.
            clans.Sort((a, b) => b.time.CompareTo(a.time));
            foreach (var log in clans)
            {
                // A log whose user is not in the top list produces no row. It is only reported as
                // a warning.
                var memberData = _topListData.FirstOrDefault(topData => topData.UserId == log.userId);
                if (memberData == null)
                {
                    Tracer.LogWarning("no data for user" + log.userId, TagType.Content);
                    continue;
                }
                var DamageElementData = new DonateHistoryData(memberData);
                // The row stores the age of the entry, which is the current time minus the log
                // time. For example, now 5000 and log time 3000 give 2000.
                DamageElementData.SetValues(_logic.TimeProvider.GetTime() - (long)log.time, GetResources(log));
                historyData.Add(DamageElementData);

            }

            _donateCarousel = new Carousel<DonateHistoryData>(_scroller, _donateCarouselFactory);
            _donateCarousel.Init(historyData);
        }

        /// <summary>
        /// Makes sure that the bucks, wood, stone and iron keys exist, setting any missing one to
        /// 0, before building PlayerResources. For example, {wood: 50} becomes {wood: 50, bucks: 0,
        /// stone: 0, iron: 0}. The log's own dictionary is changed in place.
        /// </summary>
        private PlayerResources GetResources(DonateLog log)
        {
            var resources = log.resources;
            foreach (string resource in new string[] { "bucks", "wood", "stone", "iron" })
            {
                if (!resources.ContainsKey(resource))
                {
                    resources[resource] = 0;
                }
            }
            return PlayerResources.Create(resources);
        }


        /// <summary>
        /// Creates history row elements for the carousel. Each new row gets the shared services,
        /// the callback that reloads the parent content, and a callback that closes the dialog.
        /// </summary>
        private class DonateCarouselFactory : ICarouselFactory<DonateHistoryData>
        {
            public DonateCarouselFactory(DonateHistoryElement prefab, ISharedLogic logic, IGuiManager guiManager, IDataCenter dataCenter, Action updateParentCallback)
            {
                _prefab = prefab;
                _logic = logic;
                _guiManager = guiManager;
                _dataCenter = dataCenter;
                _updateParentContent = updateParentCallback;
            }


            public ICarouselItem<DonateHistoryData> Create(RectTransform parent)
            {
                var element = _prefab.gameObject.InstantiateInParent<DonateHistoryElement>(parent, false);
                element.SetEnvironment(_dataCenter, _guiManager, _logic);
                element.SetCallBacks(_updateParentContent, CloseParentDialog);

                return element;
            }


            private void CloseParentDialog()
            {
                // Passes a close action to the GUI manager's TryGet for the ClanBankDialog.
                _guiManager.TryGet<ClanBankDialog>(d => d.Close());
            }


            private readonly DonateHistoryElement _prefab;
            private readonly ISharedLogic _logic;
            private readonly IGuiManager _guiManager;
            private readonly IDataCenter _dataCenter;
            private Action _updateParentContent;
        }
    }
}
