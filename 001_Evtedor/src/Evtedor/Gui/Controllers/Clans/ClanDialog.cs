/*
 * Controls the clan dialog, which switches between a clan search tab and a clan creation tab. Init
 * sets the search filters, creates the creation content under its container and passes the
 * starting tab index to the tabs manager. Each tab click handler then shows one content through a
 * shared game object group, sets it up, disposes the other content and sets the title. While the
 * player has no clan, the dialog listens for clan changes and closes as soon as a clan arrives.
 */
using System;
using Elravan.Locale;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
    [Resource("Gui/Clans/ClanDialog")]
    public class ClanDialog : GuiController
    {
        [SerializeField] private Text _title;
        [SerializeField] private DialogTabsManager _tabsManager;
        [SerializeField] private ClanSearchContent _searchContent;
        [SerializeField] private GameObject _editClanContainer;
        [SerializeField] private GameObject _editClanPrefab;
        
        private ClanCreateContent _editClan;
        private GameObjectsGroup _group;

        public void Init(int tabIndx = 0, bool showOnlyOpen = true, bool showOnlyAvailable = true)
        {
            // Only a player without a clan subscribes. Removing the handler before adding it keeps
            // repeated Init calls from attaching it twice.
            if (_logic.Clan == null)
            {
                _logic.ClanChanged -= OnClanChanged;
                _logic.ClanChanged += OnClanChanged;
            }

            _searchContent.SetDefaultFilters(showOnlyOpen, showOnlyAvailable);
            _editClan = _editClanPrefab.InstantiateInParent<ClanCreateContent>(_editClanContainer.transform, true);
            _group = new GameObjectsGroup(_searchContent.gameObject, _editClan.gameObject);
            _tabsManager.Init(tabIndx);
        }

        private void OnClanChanged(ClanData clan)
        {
            if (clan != null)
            {
                Close();
                // The warning is skipped when the player is the clan's only member. It shows
                // otherwise, for example for a clan with 12 members, or when the player is not in
                // the member list.
                if (clan.members.Count != 1 || !clan.members.ContainsKey(_logic.Data.self.userId))
                {
                    _guiManager.ShowWarning(Locale.TryGet("clan_join_request_accepted", clan.name), -1);
                }
            }
        }

        public void OnSearchClicked()
        {
            _group.SetActive(go => go == _searchContent.gameObject);
            _searchContent.Init(_logic, _dataCenter, _guiManager);
            _editClan.Dispose();
            UpdateTitle("clan_search_title");
        }

        public void OnAllianceClicked()
        {
            _group.SetActive(go => go == _editClan.gameObject);
            _searchContent.Dispose();
            _editClan.Init(null, _logic, _dataCenter, _guiManager);
            UpdateTitle("clan_create_title");
        }

        protected override void OnDispose()
        {
            _logic.ClanChanged -= OnClanChanged;
            _searchContent.Dispose();
            _editClan.Dispose();
            base.OnDispose();
        }

        private void UpdateTitle(string key)
        {
            _title.text = Locale.TryGet(key).ToUpperInvariant();
        }
    }
}
