/*
 * Controls the clan info dialog for either the player's own clan or another clan, with members,
 * top, settings, clan chest and headhunting tabs. Init finds the clan, records whether the player
 * belongs to it, builds a game object group over the five tab contents and lets the tabs manager
 * pick the starting tab. Each tab click handler shows its content, sets the title and help text,
 * and sets up the content. The settings, headhunting, chest and top tabs are enabled only for the
 * player's own clan. A clan-change subscription runs Init again so the view follows updates.
 */
using System;
using System.Globalization;
using Elravan.Locale;
using Evtedor.Gui.Controllers.Clans.Headhunting;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.SharedLogic;
using lanvetor.evtedor.clanData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
    [Resource("Gui/Clans/ClanInfoDialog")]
    
    public class ClanInfoDialog : GuiController
    {
        [SerializeField] private Text _title;
        [SerializeField] private GameObject _backButton;
        [SerializeField] private ButtonHelpTooltip _helpTooltip;
        
        [SerializeField] private DialogTabsManager _tabsManager;
        [SerializeField] private DialogTab _topTab;
        [SerializeField] private DialogTab _settingsTab;
        [SerializeField] private ClanMembersContent _membersContent;
        [SerializeField] private ClanChestContent _clanChestContent;
        [SerializeField] private ClanTopContent _topContent;
        [SerializeField] private GameObject _editClanContainer;
        [SerializeField] private GameObject _editClanPrefab;
        [SerializeField] private SpritesMap _sprites;

        [SerializeField] private DialogTab _clanHeadhantingTab;
        [SerializeField] private DialogTab _clanChestTab;
        [SerializeField] private GameObject _clanHeadhantingContent;
        
        private ClanCreateContent _editClan;
        private ClanDataBase _clan;
        private bool _isMyClan;
        private Action _backCallback;
        private GameObjectsGroup _group;

        private const string _clanRolesDescKey = "clan_roles_description";
        private const string _clanChestDescKey = "clan_chest_description";
        private const string _clanHeahuntingDescKey = "clan_hh_description";

        /// <summary>
        /// Init can be called repeatedly because OnClanChanged calls it again. The handler is
        /// therefore removed before being added, and the creation content is created only once.
        /// </summary>
        public void Init(ClanDataBase clan = null, Action backCallback = null, int tab = 0)
        {
            _logic.ClanChanged -= OnClanChanged;
            _logic.ClanChanged += OnClanChanged;

            // A null clan means the player's own clan from shared logic.
            if (clan == null)
            {
                clan = _logic.Clan;
            }
            
            _clan = clan;
            _isMyClan = _clan.members.ContainsKey(_logic.Data.self.userId);
            
            _editClan = _editClan ?? _editClanPrefab.InstantiateInParent<ClanCreateContent>(_editClanContainer.transform, true);
            _group = new GameObjectsGroup(_topContent.gameObject, _editClan.gameObject, _membersContent.gameObject, _clanChestContent.gameObject, _clanHeadhantingContent);
            _tabsManager.Init(tab);
            SetTabsState();

            _backCallback = backCallback;
            _backButton.SetActive(_backCallback != null);
            
            // Child headhunting indicators are given the clan being shown, so they describe it
            // rather than the player's current clan.
            InitChildIndicatorViewModels();
        }
        
        private void InitChildIndicatorViewModels()
        {
            var childVms = ViewModel.FindChildren<HeadhuntingIndicatorViewModel>();
            childVms.ForEach(vm => vm.SetClan(_clan));
        }

        /// <summary>
        /// The headhunting content is a component shown into the container on demand. A non-empty
        /// container therefore means it is open, and it must be closed when leaving that tab.
        /// </summary>
        private void DeleteHeadhantingContent()
        {
            if (_clanHeadhantingContent.RectTransform().childCount > 0)
                _guiManager.Close<ClanHeadhuntingInfoView>();
        }
        
        private void SetTabsState()
        {
            _settingsTab.Enabled = _isMyClan;
            _clanHeadhantingTab.Enabled = _isMyClan;
            _clanChestTab.Enabled = _isMyClan;
            _topTab.Enabled = _isMyClan;
        }
        
        /// <summary>
        /// When the shown clan is updated, Init runs again with the current tab kept and the back
        /// callback dropped. A null clan while viewing the player's own clan means the player left.
        /// The player is then removed from the cached member list and Init runs again, which sets
        /// _isMyClan to false and disables the own-clan tabs.
        /// </summary>
        private void OnClanChanged(ClanData clan)
        {
            if (clan != null)
            {
                if (clan.id == _clan.id)
                {
                    Init(clan, null, _tabsManager.SelectedTab);
                }
            }
            else if (_isMyClan)
            {
                var userId = _logic.Data.self.userId;
                if (_clan.members.ContainsKey(userId))
                {
                    _clan.members.Remove(userId);
                }
                Init(_clan);
            }
        }
        
        public void OnMembersClicked()
        {
            DeleteHeadhantingContent();
            
            _title.text = _clan.name.ToUpper(CultureInfo.InvariantCulture);
            _group.SetActive(go => go == _membersContent.gameObject);
            SetTabsState();
            
            _helpTooltip.Text = _clanRolesDescKey;

            _membersContent.Init(_clan, _logic, _dataCenter, _guiManager, _playerInfoManager);
        }

        public void OnTopClicked()
        {
            DeleteHeadhantingContent();
            
            _title.text = Locale.TryGet("clan_top_title").ToUpperInvariant();
            _group.SetActive(go => go == _topContent.gameObject);
            SetTabsState();
            
            _helpTooltip.Text = _clanRolesDescKey;
            
            // The top content takes a ClanData, so a ClanDataBase that is not a ClanData reaches
            // it as null.
            _topContent.Init(_clan as ClanData, _playerInfoManager, _logic, _dataCenter, _guiManager, this);
        }

        public void OnSettingsClicked()
        {
            DeleteHeadhantingContent();
            
            _title.text = Locale.TryGet("clan_settings_title").ToUpperInvariant();
            _group.SetActive(go => go == _editClan.gameObject);
            SetTabsState();
            
            _helpTooltip.Text = _clanRolesDescKey;
            
            _editClan.Init(_clan, _logic, _dataCenter, _guiManager);
        }
        
        
        public void OnClanChestClicked()
        {
            DeleteHeadhantingContent();
            
            _title.text = Locale.TryGet("clan_chest_title").ToUpperInvariant();
            _group.SetActive(go => go == _clanChestContent.gameObject);
            SetTabsState();
            
            _helpTooltip.Text = _clanChestDescKey;
            
            _clanChestContent.Init(_clan, _logic, _dataCenter, _guiManager, _playerInfoManager);
        }

        /// <summary>
        /// Unlike the other tabs, this one does not close the headhunting content. It creates that
        /// content only when the container is empty, so repeated clicks reuse the open view.
        /// </summary>
        public void OnClanHeadhantingClicked()
        {
            _title.text = Locale.TryGet("clan_hh_title").ToUpperInvariant();
            _group.SetActive(go => go == _clanHeadhantingContent);
            SetTabsState();
            
            _helpTooltip.Text = _clanHeahuntingDescKey;
            
            if (_clanHeadhantingContent.RectTransform().childCount == 0)
                _guiManager.ShowComponent<ClanHeadhuntingInfoView>(_clanHeadhantingContent.RectTransform());
        }
        
        public void OnBackButtonClicked()
        {
            if (_backCallback != null)
            {
                _backCallback();
            }
        }

        /// <summary>
        /// Closing this dialog also closes any open ClanDialog.
        /// </summary>
        public override void Close()
        {
            base.Close();
            _guiManager.Close<ClanDialog>();
        }
        
        /// <summary>
        /// Releases the chest, creation and members contents and drops the clan-change subscription
        /// added in Init.
        /// </summary>
        protected override void OnDispose()
        {
            base.OnDispose();
            _clanChestContent.Dispose();
            _editClan.Dispose();
            _membersContent.Dispose();
            _logic.ClanChanged -= OnClanChanged;
        }
    }
}
