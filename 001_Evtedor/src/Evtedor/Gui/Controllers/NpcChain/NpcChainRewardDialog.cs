/*
 * Rewards dialog for one NPC chain slot, with milestone, top and streak contents that act as tabs.
 * Init loads the player's event data for the slot, groups the three content objects and starts the
 * tab manager. The tab click handlers route to SetCurrentContent, which shows one content, sets
 * the title and initializes it. Clicking a hero opens the hero presentation screen, and closing
 * that screen shows the rewards dialog again on the tab that was selected.
 */
using System;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.NpcChain
{
    [Resource("Gui/NpcChain/NpcChainRewardDialog")]
    public class NpcChainRewardDialog : GuiController
    {
        [SerializeField]
        private MilestoneRewardsContent _milestoneRewardsContent;

        [SerializeField]
        private TopRewardsContent _topRewardsContent;

        [SerializeField]
        private StreakRewardsContent _streakRewardsContent;

        [SerializeField] 
        private DialogTabsManager _tabsManager;

        [SerializeField]
        private Text _title;

        private RewardsContent _currentContent;
        private GameObjectsGroup _contentsGroup;
        private string _eventSlotId;
        private ChainEvent _eventData;
        /// <summary>
        /// Starting tab for the tab manager; zero unless the hero-screen return path sets it before
        /// Init.
        /// </summary>
        private int _tabId = 0;

        public void Init(string eventSlotId, string eventDefId)
        {
            this._contentsGroup = new GameObjectsGroup(this._milestoneRewardsContent.gameObject, this._topRewardsContent.gameObject, this._streakRewardsContent.gameObject); 
            this._eventSlotId = eventSlotId;
            this._eventData = this._logic.Data.self.npcChains[this._eventSlotId];
            InitTabs();
        }

        private void InitTabs()
        {
            var eventDef = this._logic.Defs.npcChains.events[this._eventData.eventDefId];
            // The streak table is chosen by the first stage's entry for the player's difficulty.
            var streakRewards = this._logic.Defs.npcChains.rewardTables[eventDef.stages[0].difficulties[this._eventData.difficulty].streakMilestones];

            // An empty table disables the first tab; a null table leaves every tab enabled.
            if (streakRewards != null && streakRewards.Count <= 0 && _tabsManager.Tabs.Length > 0)
            {
                _tabsManager.Tabs[0].Enabled = false;
                // Moves only off the disabled first tab; a _tabId restored after the hero
                // screen is already an absolute index.
                if (_tabId == 0)
                {
                    _tabId++;
                }
            }

            _tabsManager.Init(_tabId);
        }

        private void SetCurrentContent(RewardsContent content)
        {
            if (this._currentContent != null)
            {
                // The previous content is cleared before the switch.
                this._currentContent.Clear();
            }
            
            this._currentContent = content;
            // Only the group member that is the chosen content's object stays active.
            this._contentsGroup.SetActive(z => z == content.gameObject);

            this._title.text = Elravan.Locale.Locale.TryGet(content.TitleKey).ToUpperInvariant();

            if (content is TopRewardsContent)
            {
                ((TopRewardsContent) content).SetPlayerInfoManager(_playerInfoManager);
            }
            
			this._currentContent.Init(this._logic, this._eventSlotId, this._eventData, this._dataCenter.NpcChainsModel);

            // Captured now so the reopened dialog returns to this tab rather than to whatever is
            // selected when the hero screen closes.
            var tabId = this._tabsManager.SelectedTab;

            this._currentContent.HeroClicked += (defId)
                =>
            {
                var screenCharacterInfo = _guiManager.TryGetOrCreate<ScreenHeroPresentation>(Elravan.Gui.DisplayMode.DialogAddFront, true, null, null);
                screenCharacterInfo.Init(defId, null, true);

                screenCharacterInfo.CloseCallback += () =>
                {
                    var rewardsDialog = _guiManager.ShowDialog<NpcChainRewardDialog>(true, false, null, null);
                    // Set before Init because InitTabs reads it to pick the starting tab.
                    rewardsDialog._tabId = tabId;
                    rewardsDialog.Init(_eventSlotId, _eventData.eventDefId);

                    return;
                };

                return;
            };
        }

        public void OnMilestoneRewardsTabClicked()
        {
            SetCurrentContent(_milestoneRewardsContent);
        }

        public void OnTopRewardsTabClicked()
        {
            SetCurrentContent(_topRewardsContent);
        }

        public void OnStreakRewardsTabClicked()
        {
            SetCurrentContent(_streakRewardsContent);
        }

        protected override void OnDispose()
        {
            // All three contents are disposed, whether or not they were shown.
            this._milestoneRewardsContent.Dispose();
            this._topRewardsContent.Dispose();
            this._streakRewardsContent.Dispose();
            base.OnDispose();
        }
    }
}
