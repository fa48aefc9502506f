/*
 * Runs the speedup tab of the clan bank, following the same steps as the donation tab with speedup
 * data. Init sets up the shared base, builds the history row factory and asks for the speedup top,
 * which arrives in the base OnDataLoaded. Opening the history tab clears the scroller, replaces
 * any running request and loads SpeedupLog entries. Each entry whose user appears in the top list
 * becomes a row holding the member's name, map id, user id and the log itself, and the rows are
 * shown newest first.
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
    public class ClanBankSpeedupLogContent : ClanBankLogContent
    {
        [SerializeField] private SpeedupHistoryElement _historyElementPrefab;

        private HistoryCarouselFactory _historyCarouselFactory;
        private Carousel<SpeedupLogUserData> _historyCarousel;


        public override void Init(ISharedLogic sharedLogic, IDataCenter dataCenter, IGuiManager guiManager, Social.IPlayerInfoManager playerInfoManager)
        {
            base.Init(sharedLogic, dataCenter, guiManager, playerInfoManager);

            // OnHistoryTab is handed to each row as its update callback, so a row can reload the
            // history tab.
            _historyCarouselFactory = new HistoryCarouselFactory(_historyElementPrefab, sharedLogic, _guiManager, dataCenter, OnHistoryTab);

            // The returned queue is kept in the base field so that OnDestroy can stop it.
            _taskQueue = _playerInfoManager.GetClanSpeedupTop(dataCenter.ClanManager.ConsumeNeedUpdateSpeedupTop(), OnDataLoaded);
        }


        [EventHandler]
        protected override void OnHistoryTab()
        {
            CleanUp();

            // A request that is still running is stopped first, so only one speedup log request is
            // kept in the field.
            if (req != null)
            {
                req.Stop();
                req = null;
            }

            req = new ClanLogsRequest<SpeedupLog>();
            req.Complete += onDonateLogLoaded;
            req.Start();
        }


        /// <summary>
        /// Handles the completed speedup log request. The handler casts the request to the
        /// SpeedupLog variant it was attached to.
        /// </summary>
        private void onDonateLogLoaded(HttpRequest req)
        {
            var r = (ClanLogsRequest<SpeedupLog>)req;
            Tracer.Log("Logs loaded: " + r.ClanLogs.Count, TagType.Logic);
            var clans = r.ClanLogs;
            req.Stop();
            req = null;
            // When the result is empty, the method returns before building a carousel, so the
            // cleared scroller stays empty.
            if (clans.Count == 0)
            {
                return;
            }
            var historyData = new List<SpeedupLogUserData>();
            // Sorts newest first by log time. For example, times 10, 40, 20 become 40, 20, 10.
            clans.Sort((a, b) => b.time.CompareTo(a.time));
            foreach (var log in clans)
            {
                // A match needs _topListData, which is filled by OnDataLoaded. Logs from users
                // missing from that list are skipped with a warning.
                var memberData = _topListData.FirstOrDefault(topData => topData.UserId == log.userId);
                if (memberData == null)
                {
                    Tracer.LogWarning("no data for user" + log.userId, TagType.Content);
                    continue;
                }
                historyData.Add(new SpeedupLogUserData(memberData.Name, memberData.MapId, memberData.UserId, log));
            }

            _historyCarousel = new Carousel<SpeedupLogUserData>(_scroller, _historyCarouselFactory);
            _historyCarousel.Init(historyData);
        }



        /// <summary>
        /// Creates speedup history rows. Each row gets the shared services, the tab reload callback
        /// and a callback that closes the clan bank dialog.
        /// </summary>
        private class HistoryCarouselFactory : ICarouselFactory<SpeedupLogUserData>
        {
            public HistoryCarouselFactory(SpeedupHistoryElement prefab, ISharedLogic logic, IGuiManager guiManager, IDataCenter dataCenter, Action updateParentContent)
            {
                _prefab = prefab;
                _logic = logic;
                _guiManager = guiManager;
                _dataCenter = dataCenter;
                _updateParentContent = updateParentContent;
            }


            public ICarouselItem<SpeedupLogUserData> Create(RectTransform parent)
            {
                var element = _prefab.gameObject.InstantiateInParent<SpeedupHistoryElement>(parent, false);
                element.SetEnvironment(_dataCenter, _guiManager, _logic);
                element.SetCallBacks(_updateParentContent, CloseParentDialog);

                return element;
            }


            private void CloseParentDialog()
            {
                _guiManager.TryGet<ClanBankDialog>(d => d.Close());
            }


            private readonly SpeedupHistoryElement _prefab;
            private readonly RectTransform _container;
            private readonly ISharedLogic _logic;
            private readonly IGuiManager _guiManager;
            private readonly IDataCenter _dataCenter;
            private Action _updateParentContent;
        }
    }
}
