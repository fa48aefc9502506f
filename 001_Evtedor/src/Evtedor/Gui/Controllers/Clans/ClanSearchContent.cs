/*
 * A clan search panel that fills a vertical carousel with ClanElement rows and acts as the
 * carousel's row factory. Init hooks the name field and the player's request-id event, then loads
 * the list. Each filter change, request-id change, or name field becoming empty loads it again;
 * the search button loads it with hints. RequestClanList clears the scroller and stops any running
 * list or clan-info request before it starts a ClanListRequest. Results show the clan the player
 * applied to first, then the others by experience from high to low. Clicking a row fetches that
 * clan's info and opens a ClanInfoDialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Log;
using Evtedor.Clans;
using Evtedor.Gui.Carousel;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
    internal class ClanSearchContent : MonoBehaviour, ICarouselFactory<ClanDataBase>, IDisposable
    {
        [SerializeField]
        private ClanElement _allianceItemPrefab;

        [SerializeField]
        private CustomInputField _allianceField;

        [SerializeField]
        private Button _searchButton;

        [SerializeField]
        private Text _searchButtonLabel;

        [SerializeField]
        private Text _bottomText;

        [SerializeField]
        private Toggle _onlyOpenToggle;

        [SerializeField]
        private Text _toggleOpenLabel;

        [SerializeField]
        private Toggle _onlyAvailableToggle;

        [SerializeField]
        private Text _toggleAvailableLabel;

        [SerializeField]
        private Text _noClansLabels;

        [SerializeField]
        private CarouselVerticalScroller _scroller;

        /// <summary>
        /// Replaced with a new carousel on each non-empty result.
        /// </summary>
        private Carousel<ClanDataBase> _carousel;

        private ISharedLogic _logic;
        private IDataCenter _dataCenter;
        private IGuiManager _guiManager;
        private ClanListRequest _clanListRequest;
        /// <summary>
        /// Id of the clan whose info is being fetched, or null when no fetch is running; Dispose
        /// and new list requests stop it.
        /// </summary>
        private string _clanInfoRequestClanId;
        private bool _isInited;
        /// <summary>
        /// Starts true to match the empty field Init sets, so the first typed character counts as a
        /// change.
        /// </summary>
        private bool _isSearchNameEmpty = true;

        #region ICarouselFactory Members
        public ICarouselItem<ClanDataBase> Create(RectTransform parent)
        {
            var clanElement = GameObjectExtensions.InstantiateInParent<ClanElement>(_allianceItemPrefab.gameObject, parent, false);
            // Each row receives the player's request id when it is created; a request-id change
            // reloads the list so the rows are rebuilt.
            clanElement.InitEnvironment(_logic.Data.self.clanRequestId, _dataCenter.PlayerModel, _logic.Defs, OnClanClicked);
            return clanElement;
        }

        public void SetDefaultFilters(bool showOnlyOpen, bool showOnlyAvailable)
        {
            _onlyOpenToggle.isOn = showOnlyOpen;
            _onlyAvailableToggle.isOn = showOnlyAvailable;
        }
        #endregion

        public void Init(ISharedLogic logic, IDataCenter dataCenter, IGuiManager guiManager)
        {
            _logic = logic;
            _dataCenter = dataCenter;
            _guiManager = guiManager;
            _bottomText.text = Elravan.Locale.Locale.TryGet("clan_search_hint");
            _allianceField.Placeholder = Elravan.Locale.Locale.TryGet("clan_placeholder");
            _allianceField.Changed -= OnChanged;
            _allianceField.Changed += OnChanged;
            _logic.Data.self.clanRequestIdChanged -= OnRequestIdChanged;
            _logic.Data.self.clanRequestIdChanged += OnRequestIdChanged;
            _searchButtonLabel.text = Elravan.Locale.Locale.TryGet("search_button");
            _searchButton.interactable = false;
            _allianceField.Text = string.Empty;

            _toggleOpenLabel.text = Elravan.Locale.Locale.TryGet("clan_onlyopen_toggle");
            _toggleAvailableLabel.text = Elravan.Locale.Locale.TryGet("clan_onlyavailable_toggle");

            _isInited = true;
            RequestClanList(false);
        }

        private void RequestClanList(bool showHints = false)
        {
            // Calls before Init are dropped, because _logic and the other services are not set
            // yet.
            if (!_isInited)
            {
                return;
            }

            _scroller.Clear();
            DisposeClanInfoRequest();
            DisposeClanListRequest();

            int? myLvl = null;
            int? myRating = null;

            // Level and rating are sent only with the only-available filter; otherwise they stay
            // null.
            if (_onlyAvailableToggle.isOn)
            {
                myLvl = _logic.Queries.GetLevel(_logic.Data.self.player.exp.Value);
                myRating = _logic.Data.self.player.rating;
            }

            _clanListRequest = new ClanListRequest(
                ClanName,
                _onlyOpenToggle.isOn,
                myLvl,
                myRating,
				_logic.Data.self.player.region);

            _clanListRequest.Complete += _ =>
            {
                var entries = _clanListRequest.Entries;
                // The available filter also drops full clans here: with maxMembers 30, a clan of
                // 29 stays and one of 30 is removed.
                if (_onlyAvailableToggle.isOn)
                {
                    entries = entries.Where(
                        clan => clan.members.Count < _logic.Defs.clan.maxMembers).ToList();
                }

                // Clears the field before the list is shown, so a later RequestClanList has
                // nothing left to stop.
                DisposeClanListRequest();
                OnClansReceived(entries, showHints);
            };

            _clanListRequest.Start();
        }

        private void DisposeClanListRequest()
        {
            if (_clanListRequest != null)
            {
                _clanListRequest.Stop();
                _clanListRequest = null;
            }
        }

        private void DisposeClanInfoRequest()
        {
            if (_clanInfoRequestClanId != null)
            {
                _dataCenter.ClanManager.StopRequestClanInfo(_clanInfoRequestClanId);
                _clanInfoRequestClanId = null;
            }
        }

        private string ClanName
        {
            get
            {
                // Lower-cased and trimmed; a null or empty text is returned unchanged.
                string result = _allianceField.Text;

                if (!string.IsNullOrEmpty(result))
                {
                    result = result.ToLower().Trim();
                }

                return result;
            }
        }

        #region UI event handlers
        private void OnClanClicked(ClanDataBase clan)
        {
            bool onlyOpen = _onlyOpenToggle.isOn;
            bool onlyAvailable = _onlyAvailableToggle.isOn;
            // Recording the id lets a new list request or Dispose stop this fetch.
            _clanInfoRequestClanId = clan.id;
            _dataCenter.ClanManager.GetClanInfo(_clanInfoRequestClanId, false, info =>
            {
                DisposeClanInfoRequest();
                OnClanInfoReceived(info.clanData, onlyOpen, onlyAvailable);
            }, true);
        }

        private void OnClanInfoReceived(ClanDataBase clan, bool onlyOpen, bool onlyAvailable)
        {
            var popup = _guiManager.ShowDialog<ClanInfoDialog>();
            popup.Init(clan, () => _guiManager.Close(popup),0);
        }

        public void OnSearchClicked()
        {
            // The search button does nothing for an empty name; otherwise it reloads with hints.
            if (string.IsNullOrEmpty(ClanName))
            {
                return;
            }

            StopAllCoroutines();
            RequestClanList(true);
        }

        public void OnChanged(string text)
        {
            // Leading spaces are removed and written back to the field, so " ab" becomes "ab" and
            // a name of only spaces counts as empty.
            var freshText = text.TrimStart(' ');
			var freshTextEmpty = string.IsNullOrEmpty(freshText);
            var isSearchNameEmptyChanged = _isSearchNameEmpty != freshTextEmpty;
            _isSearchNameEmpty = freshTextEmpty;

            _searchButton.interactable = !freshTextEmpty;

            // Only a change from non-empty to empty reloads the full list; typing alone starts no
            // search.
            if (isSearchNameEmptyChanged && _isSearchNameEmpty) {
                RequestClanList();
            }

            _allianceField.Text = freshText;
        }

        public void OnOnlyOpenToggleChanged()
        {
            RequestClanList();
        }

        public void OnRequestIdChanged(string a)
        {
            RequestClanList();
        }

        public void OnOnlyAvailableToggleChanged()
        {
            RequestClanList();
        }

        private void OnClansReceived(List<ClanDataBase> entries, bool showHints)
        {
            _noClansLabels.gameObject.SetActive(entries.Count == 0);

            if (entries.Count > 0)
            {
                // find application
                var apps = new List<ClanDataBase>();
                // At most one entry matches the request id; the break right after Remove stops the
                // foreach from going on over the changed list.
                foreach (var entry in entries)
                {
                    if (entry.id == _logic.Data.self.clanRequestId)
                    {
                        apps.Add(entry);
                        entries.Remove(entry);
                        break;
                    }
                }

                // Orders the other clans by experience from high to low, for example 50, 200, 100
                // becomes 200, 100, 50. The applied clan stays first.
                entries.Sort(CompareClans);
                apps.AddRange(entries);

                _carousel = new Carousel<ClanDataBase>(_scroller, this);
                _carousel.Init(apps);
            }
            else if (showHints)
            {
                // Only a search-button search with no results pulses the filter toggles that are
                // on.
                if (_onlyOpenToggle.isOn)
                {
                    Pulse(_onlyOpenToggle.gameObject);
                }

                if (_onlyAvailableToggle.isOn)
                {
                    Pulse(_onlyAvailableToggle.gameObject);
                }
            }
        }

        /// <summary>
        /// Returns -1 when clan1 has more experience, which gives a high-to-low order; equal
        /// experience returns 0.
        /// </summary>
        private int CompareClans (ClanDataBase clan1, ClanDataBase clan2) {

            if (clan1.exp == clan2.exp)
            {
                return 0;
            }

            return clan1.exp > clan2.exp ? -1 : 1;
        }

        private void Pulse(GameObject go)
        {
            // Searches the toggle and its children for an Animator to play the "Exclaim" state; it
            // logs a warning if none is found.
            var animator = go.GetComponentInChildren<Animator>();
            if (animator != null)
            {
                animator.Play("Exclaim");
            }
            else
            {
                Tracer.LogWarning("Animator should be defined to play animation");
            }
        }
        #endregion

        public void Dispose()
        {
            // Unsubscribes from the request-id event first, so a late change cannot start a new
            // list request during teardown.
            _logic.Data.self.clanRequestIdChanged -= OnRequestIdChanged;
            DisposeClanInfoRequest();
            DisposeClanListRequest();
            _allianceItemPrefab.Dispose();

            if (_carousel != null)
            {
                _carousel.Clear();
            }
        }
    }
}
