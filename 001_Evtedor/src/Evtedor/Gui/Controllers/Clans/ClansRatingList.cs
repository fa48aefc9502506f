/*
 * Shows a scrolling list of top clans, switching between a global and a regional ranking through
 * two grouped buttons. Each switch clears the scroller, cancels the pending request and asks the
 * clan manager for a new list, whose reply rebuilds the carousel through this class as item
 * factory. Clicking a clan requests that clan's info and opens an info dialog, or an error dialog
 * when no clan data comes back. Dispose cancels outstanding requests and releases the group and
 * carousel.
 */
using System;
using System.Collections.Generic;
using Evtedor.Gui.Carousel;
using Evtedor.Clans.Data;
using Evtedor.Common;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Services.ViewServices;
using Elravan.Locale;

namespace Evtedor.Gui.Controllers.Clans
{
    public class ClansRatingList : MonoBehaviour, IDisposable, ICarouselFactory<TopClanData>
    {
        [SerializeField] private TopClanElement _clanFramePrefab;
        [SerializeField] private CarouselVerticalScroller _scroller;
        [SerializeField] private TopButton _globalTopButton;
        [SerializeField] private TopButton _regionalTopButton;
        private Carousel<TopClanData> _carousel;
        /// <summary>
        /// Set while a clan info request is pending so Dispose or another click can stop it.
        /// </summary>
        private string _clanInfoRequestClanId;
        private bool _showRatingChanges;
        private ClanDef _defs;
        private IGuiManager _guiManager;
        private string _clanId;
        private string _region;
        private SelectableGroup _group;
        /// <summary>
        /// The single pending request; each new request cancels the previous one first.
        /// </summary>
        private ICancelable _getRequest;
        
        private IDataCenter _dataCenter;

        /// <summary>
        /// Every item receives the current clan id, definitions, rating-change flag and click
        /// handler.
        /// </summary>
        public ICarouselItem<TopClanData> Create(RectTransform parent)
        {
            var item = _clanFramePrefab.gameObject.InstantiateInParent<TopClanElement>(parent);
            item.InitEnvironment(_clanId, _defs, _showRatingChanges, OnClanClicked);
            return item;
        }

        public void Dispose()
        {
            CancelRequestCallbackHandler();
            if (_dataCenter != null && _dataCenter.ClanManager != null)
            {
                _dataCenter.ClanManager.StopAllTopsInfoRequests();
            }
            DisposeClanInfoRequest();
            _defs = null;

            if (_group != null)
            {
                _group.Changed -= OnRegionChanged;
                _group = null;
            }

            if (_carousel != null)
            {
                _carousel.Clear();
            }
            _carousel = null;
        }

        /// <summary>
        /// The button group is created only on the first call and reused later; selecting index 0
        /// and passing null to OnRegionChanged start with the global list.
        /// </summary>
        public void Init(string clanId, string region, ClanDef defs, List<ClanDataTopEntry> top, bool showRatingChanges, IDataCenter dataCenter, IGuiManager guiManager)
        {
            CancelRequestCallbackHandler();
            
            _clanId = clanId;
            _defs = defs;
            _guiManager = guiManager;
            _showRatingChanges = showRatingChanges;
            // The region code "ZZ" is shown as "N/A", and that display value is also the one sent
            // for regional requests.
            _region = region == "ZZ" ? "N/A" : region;
            _dataCenter = dataCenter;
            
            _regionalTopButton.SetText(Locale.TryGet("top_regional_button", _region));

            if (_group == null)
            {
                _group = new SelectableGroup();
                _group.Add(_globalTopButton, _regionalTopButton);
                _group.Changed += OnRegionChanged;
            }
            _group.Select(0);
            OnRegionChanged(null);
        }

        private void DisposeClanInfoRequest()
        {
            if (_clanInfoRequestClanId != null)
            {
                _dataCenter.ClanManager.StopRequestClanInfo(_clanInfoRequestClanId);
                _clanInfoRequestClanId = null;
            }
        }

        private void CancelRequestCallbackHandler()
        {
            if (_getRequest != null)
            {
                _getRequest.Cancel();
            }
            _getRequest = null;
        }

        private void OnRegionChanged(ISelectable topButton)
        {
            _scroller.Clear();

            CancelRequestCallbackHandler();
            // Only the regional button sends a region; any other sender, including null, requests
            // the global top.
            _getRequest = _dataCenter.ClanManager.GetClansTopInfo((topButton as TopButton) == _regionalTopButton ? _region : null, OnClansReceived);
        }

        private void OnClansReceived(List<ClanDataTopEntry> entries)
        {
            var items = new List<TopClanData>();
            for (var i = 0; i < entries.Count; i++)
            {
                // Ranks start at 1 and follow the order of the received entries.
                items.Add(new TopClanData(entries[i], i + 1));
            }

            // A new carousel is built on every reply.
            _carousel = new Carousel<TopClanData>(_scroller, this);
            _carousel.Init(items);
            _carousel.ResetScroller();
        }

        private void OnClanClicked(ClanDataTopEntry clan)
        {
            CancelRequestCallbackHandler();
            DisposeClanInfoRequest();

            _clanInfoRequestClanId = clan.id;
            // The callback stops the info request before showing its result, so the stored id is
            // cleared.
            _getRequest = _dataCenter.ClanManager.GetClanInfo(_clanInfoRequestClanId, false, info =>
                {
                    DisposeClanInfoRequest();
                    OnClanInfoReceived(info.clanData);
                });
        }

        /// <summary>
        /// A null clan shows the error dialog for a removed clan; closing the info dialog reopens
        /// the clans top.
        /// </summary>
        private void OnClanInfoReceived(ClanDataBase clan)
        {
            if (clan != null)
            {
                var infoDialog = _guiManager.ShowDialog<ClanInfoDialog>(true, true);
                infoDialog.Init(clan, () =>
                    {
                        infoDialog.Close();
                        TopDialog.ShowClansTop(_guiManager);
                    });
            }
            else
            {
                var simpleDialog = _guiManager.ShowDialog<SimpleDialog>(true, false);
                simpleDialog.InitOkDialog("error_title", "clan_command_error_ClanRemoved", "close_button", false);
            }
        }
    }
}
