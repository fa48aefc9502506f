/*
 * Builds and runs a modal end-of-battle report. A caller picks one public Init method (victory,
 * defeat, clan victory or clan defeat). Each one shows, hides or destroys the matching object
 * groups, sets the title and its sprites, and calls InitCommon for the close label and the loss
 * icons. Only InitVictory stores the EndBattleResult. OnOpened turns it into rating, reputation,
 * clan point and resource reward elements, and does this only the first time the dialog opens.
 * InitAdButton sets up a rewarded-video button; clicking it shows the ad, and the nested
 * RewardListener feeds the ad bonus back so the resource list is rebuilt with the bonus added.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Elravan.Audio;
using Elravan.Locale;
using Elravan.Log;
using Evtedor.Ads;
using Evtedor.Battle.Initialization;
using Evtedor.Extension;
using Evtedor.Fx.Chest;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Data;
using Evtedor.Locales;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.modules.battleModule;
using UnityEngine;
using UnityEngine.UI;
using ClanBattleData = Evtedor.Battle.Initialization.ClanBattleData;

namespace Evtedor.Gui.Controllers
{
    /// <summary> Used for displaying battle end reports.</summary>
    [Resource("Gui/BattleEndDialog")]
    public class BattleEndDialog : GuiController
    {
        private const string _pvpVictoryCounterKey = "pvpVictoryCnt";

        /// <summary>
        /// Keys passed to Locale.TryGet for the title, close button and clan texts; other keys
        /// ("go_home", "close_button" and the NPC chain labels) are written as literals at their
        /// call sites.
        /// </summary>
        public class BattleEndDialogLocaleKeys : LocaleKeysBase
        {
            public const string Battle_end_button = "battle_end_button";
            public const string Battle_end_title_neutral = "battle_end_title_neutral";
            public const string Battle_end_title_win = "battle_end_title_win";
            public const string Clan_battle_end_multiplier_max = "clan_battle_end_multiplier_max";
            public const string Clan_battle_end_defeat = "clan_battle_end_defeat";
            public const string Battle_end_title_lose = "battle_end_title_lose";
        }

        [SerializeField]
        private Text _titleText;

        [SerializeField]
        private Image _titleBackgroundImage;

        /// <summary>
        /// Every tail image gets the same sprite: "victory_tail" in InitVictory and "defeat_tail"
        /// in InitDefeat.
        /// </summary>
        [SerializeField]
        private Image[] _titleBackgroundTails;

        [SerializeField]
        private Text _buttonCloseText;

        /// <summary>
        /// Hidden by default in three cases: when InitAdButton finds no usable placement, after a
        /// clan victory, and after a defeat initialised without an ad. It is also hidden when the
        /// ads manager raises its reward event.
        /// </summary>
        [SerializeField]
        private GameObject _freeReinforceButton;

        /// <summary>
        /// Active only when the chosen ad content has the reward type "reinforce".
        /// </summary>
        [SerializeField]
        private GameObject _freeReinforceIcon;

        [SerializeField]
        private GameObject _closeButton;

        [SerializeField]
        private Text _lossesText;

        /// <summary>
        /// Holds one loss icon per unit definition; InitCommon hides the whole container when
        /// nothing was lost.
        /// </summary>
        [SerializeField]
        private Transform _lossItemContainer;

        [SerializeField]
        private GameObject _lossItemPrefab;

        /// <summary>
        /// Четное кол-во ресурсов: [][][] [][][]
        /// Нечетное количество ресурсов: [][][] [][]
        /// </summary>
        [SerializeField]
        private RectTransform _gridRewardItemContainer;

        /// <summary>
        /// ClearResourceContainers removes every child of the grid container except this object, so
        /// the template survives a rebuild if it is a child there.
        /// </summary>
        [SerializeField]
        private GameObject _gridRewardItemPrefab;

        [SerializeField]
        private GameObject _rewardItemPrefab;

        /// <summary>
        /// Receives only the single last resource item when the resource count is odd; it is
        /// created from _rewardItemPrefab, and every other item goes into the grid.
        /// </summary>
        [SerializeField]
        private RectTransform _lastRewardItemContainer;

        /// <summary>
        /// Rating, reputation and clan point elements are added here by OnOpened, all from
        /// _ratingItemPrefab.
        /// </summary>
        [SerializeField]
        private RectTransform _ratingItemContainer;

        [SerializeField]
        private GameObject _ratingItemPrefab;

        /// <summary>
        /// InitVictory and InitClanVictory destroy these objects, and InitDefeat destroys
        /// _victoryObjects. Because they are destroyed rather than hidden, a dialog cannot be
        /// switched to the other outcome afterwards.
        /// </summary>
        [SerializeField]
        private List<GameObject> _defeatObjects;

        [SerializeField]
        private List<GameObject> _victoryObjects;

        /// <summary>
        /// InitClanVictory hides the common group and shows _clanObjects instead; the other Init
        /// paths leave both groups as they are in the prefab.
        /// </summary>
        [SerializeField]
        private List<GameObject> _commonObjects;

        [SerializeField]
        private List<GameObject> _clanObjects;

        /// <summary>
        /// InitCommon keeps exactly one of this marker and the loss container visible: the marker
        /// when there are no losses, the container otherwise.
        /// </summary>
        [SerializeField]
        private GameObject _noLosses;

        /// <summary>
        /// InitVictory gives it the consumable rewards without transient building blueprints;
        /// InitDefeat hides it with ShowReward(false).
        /// </summary>
        [SerializeField]
        private BattleEndRewardElement _rewardItem;

        [SerializeField]
        private SpritesMap _rewardSprites;

        [SerializeField]
        private SpritesMap _titleSprites;

        /// <summary>
        /// Hidden in InitCommon whenever the static HideAdditionalInfos flag is set.
        /// </summary>
        [SerializeField]
        private GameObject _chestArea;

        [SerializeField] private Text _clanWarDamageInflicted;
        [SerializeField] private Text _clanWarPointsEarned;
        [SerializeField] private Text _clanChestPointsEarned;
        [SerializeField] private GameObject _clanChestPointsObject;
        [SerializeField] private Text _defeatText;
        
        [SerializeField] private GameObject _missionProgressContainer;
        [SerializeField] private GameObject _missionProgressPrefab;

        /// <summary>
        /// Created once in Awake under _battleOfferPanelContainer and kept hidden; only
        /// TryShowOffer, on the defeat path, can show it.
        /// </summary>
        private BattleOfferPanel _battleOfferPanel;

        [SerializeField]
        private RectTransform _battleOfferPanelContainer;

        [SerializeField]
        private GameObject _battleOfferPanelPrefab;

        [SerializeField]
        private BattleEndDialogNpcChainCenterRewardElement _battleEndDialogNpcChainCenterRewardElement;

        [SerializeField]
        private RectTransform _npcChainContainer;

        [SerializeField]
        private BattleEndDialogNpcChainRightPopupRewardElement _battleEndDialogNpcChainRightPopupRewardElementPref;

        [SerializeField]
        private RectTransform _npcChainContainerRight;

        [SerializeField]
        private RectTransform _storageNotAvailableWarning;

        [SerializeField]
        private BattleEndDialogClanItem _clanBattleInfo;

        public event Action OnOkCallback;

        /// <summary>
        /// Set only by InitVictory. OnOpened builds reward elements only when it is non-null, so
        /// defeat and clan reports show no rating or resource rewards. OnAdRewardBonusChanged also
        /// reads its resources.
        /// </summary>
        private EndBattleResult _battleReward;

        private Material _defaultFacebookButtonMaterial;
        /// <summary>
        /// Arguments sent with the video ad: positive squad losses keyed by squad index, plus hero
        /// losses keyed "index_hero" with value 1. It is set to null when no placement is usable.
        /// </summary>
        private Dictionary<string, int> _adArgs;
        private AdsManager.AdPlacements _adPlacement;

        /// <summary>
        /// Guards OnOpened so the reward elements are instantiated once, even if the dialog is
        /// opened again.
        /// </summary>
        private bool _isOpen;
        /// <summary>
        /// Closure holding the arguments of the last InitAdButton call, so the button can be
        /// rebuilt after an ad is started.
        /// </summary>
        private Action _reinitAd;

        /// <summary>
        /// Set by the "reward lost" callbacks of the NPC chain popup elements. InitVictory reads it
        /// once, right after those elements are created, so only a callback fired during their
        /// initialisation shows the storage warning.
        /// </summary>
        private bool _showWarningMessage;

        /// <summary>
        /// At most one listener exists at a time; the ad button click disposes the old one before
        /// creating a new one, and OnDispose disposes the last.
        /// </summary>
        private RewardListener _rewardListener;

        private void Awake()
        {
            IsModal = true;
            // The offer panel is instantiated here, before any Init call, so TryShowOffer can rely
            // on it.
            _battleOfferPanel = _battleOfferPanelPrefab.InstantiateInParent<BattleOfferPanel>(_battleOfferPanelContainer);
            _battleOfferPanel.gameObject.SetActive(false);
        }

        /// <summary>
        /// Sums positive losses per unit definition. Squads 0 and 2 both using definition "archer"
        /// with losses 3 and 4 give a single "archer" icon with count 7. Zero or negative entries
        /// are skipped. Every squad index with a positive loss must exist in squads, or the
        /// dictionary lookup throws KeyNotFoundException.
        /// </summary>
        private void InitCommon(Dictionary<int, int> losses, Dictionary<int, SquadModel> squads, bool returnToMap)
        {
            // The label depends on returnToMap; InitVictory can overwrite it afterwards with
            // "close_button" when isMine is true.
            _buttonCloseText.text = returnToMap ? Locale.TryGet(BattleEndDialogLocaleKeys.Battle_end_button) : Locale.TryGet("go_home");
            var lossTypeToCountDictionary = new Dictionary<string, int>();
            foreach (var pair in losses)
            {
                var squadIndex = pair.Key;
                var squadLoss = pair.Value;
                if (squadLoss <= 0) continue;

                SquadModel squad = squads[squadIndex];
                string defId = squad.defId;

                int oldCount = 0;
                lossTypeToCountDictionary.TryGetValue(defId, out oldCount);
                lossTypeToCountDictionary[defId] = oldCount + squadLoss;
            }

            // Staggered per icon: the first icon gets 0.1, the second 0.2, the third 0.3.
            // InitResourceReward passes the same kind of growing value as the delay for resource
            // items.
            float offset = 0.1f;
            foreach (KeyValuePair<string, int> pair in lossTypeToCountDictionary)
            {
                UnitDefInfoProvider unitDefInfoProvider = new UnitDefInfoProvider(pair.Key, 0, _logic);
                string sprite = unitDefInfoProvider.Icon;

                _lossItemPrefab.InstantiateInParent<BattleEndDialogIconCountItem>(_lossItemContainer).Init(sprite, pair.Value, offset, null);
                offset += 0.1f;
            }

            if (lossTypeToCountDictionary.Count > 0)
                _noLosses.SetActive(false);
            else
                _lossItemContainer.gameObject.SetActive(false);

            if (HideAdditionalInfos) _chestArea.SetActive(false);
        }
        
        /// <summary>
        /// Clan reports use their own object group and never store a battle reward, so OnOpened
        /// adds nothing for them. neutralTitle picks the neutral title over the win title.
        /// </summary>
        public void InitClanVictory(Dictionary<int, int> losses, Dictionary<int, SquadModel> squads, ClanBattleData initial,
        ClanBattleData resulting, bool neutralTitle)
        {
            foreach (var obj in _commonObjects)
            {
                obj.SetActive(false);
            }

            foreach (var obj in _clanObjects)
            {
                obj.SetActive(true);
            }

            foreach (var obj in _defeatObjects)
            {
                UnityEngine.Object.Destroy(obj);
            }

            _titleText.text = Locale.TryGet(neutralTitle
                ? BattleEndDialogLocaleKeys.Battle_end_title_neutral
                : BattleEndDialogLocaleKeys.Battle_end_title_win);

            InitCommon(losses, squads, false);
            
            _clanBattleInfo.Init(_logic.Defs, initial, resulting);

            // Shows deltas, not totals: an initial WarDamage of 1200 and a resulting 1500 display
            // SplitNumber(300); the same holds for Points.
            _clanWarDamageInflicted.text = Formatter.SplitNumber(resulting.WarDamage - initial.WarDamage);
            _clanWarPointsEarned.text = Formatter.SplitNumber(resulting.Points - initial.Points);
            // chestPoints is nullable, and a comparison of null with 0 is false, so null hides the
            // object and leaves its text unchanged.
            int? chestPoints = _dataCenter.ClanChestModel.GetEarnedPoints();
            _clanChestPointsObject.gameObject.SetActive(chestPoints > 0);
            if (chestPoints > 0)
                _clanChestPointsEarned.text = chestPoints.ToString();
            
            _freeReinforceButton.SetActive(false);

            _defeatText.gameObject.SetActive(false);
        }

        /// <summary>
        /// The defeat text set here is kept, because InitDefeat only activates _defeatText again.
        /// Empty hero losses and initAd false mean the ad button is always hidden for a clan
        /// defeat.
        /// </summary>
        public void InitClanDefeat(Dictionary<int, int> losses, Dictionary<int, SquadModel> squads, bool returnToMap)
        {
            _defeatText.text = Locale.TryGet(BattleEndDialogLocaleKeys.Clan_battle_end_defeat);
            _defeatText.gameObject.SetActive(true);
            
            InitDefeat(losses, new Dictionary<int, bool>(), squads, returnToMap, false);
        }

        /// <summary>
        /// Call order matters: objects are destroyed first, then InitCommon sets the close label,
        /// then isMine may overwrite it. The NPC chain elements are built before
        /// _showWarningMessage is checked, because their callbacks set that flag. OnOpened later
        /// uses the _battleReward stored here.
        /// </summary>
        public void InitVictory(
            Dictionary<int, int> losses,
            Dictionary<int, bool> heroLosses,
            EndBattleResult battleReward,
            bool firstCapture,
            bool isMine,
            bool returnToMap,
            bool isNpc,
            int? chainMapCellId,
            string attackerName,
            List<string> progresssedMissions)
        {
            _battleReward = battleReward;

            foreach (var obj in _defeatObjects)
            {
                UnityEngine.Object.Destroy(obj);
            }

            // For an NPC chain battle (chainMapCellId has a value), the loss indexes refer to the
            // squads of the last opened NPC chain slot; otherwise they refer to the player's own
            // squads.
            InitCommon(losses, chainMapCellId.HasValue
                ? _dataCenter.NpcChainsModel.GetLastOpenedNpcChainSlotSquadModel().Squads
                : _dataCenter.SquadsModel.Squads, returnToMap);

            _titleBackgroundImage.sprite = _titleSprites.GetSprite("victory_center");
            foreach (var image in _titleBackgroundTails)
            {
                image.sprite = _titleSprites.GetSprite("victory_tail");
            }

            _titleText.text = Locale.TryGet(BattleEndDialogLocaleKeys.Battle_end_title_win);
            if (isMine)
            {
                _buttonCloseText.text = Locale.TryGet("close_button");
            }

            _defeatText.gameObject.SetActive(false);

            // Transient building blueprints are left out of the reward element;
            // GetResourcesToDisplay adds exactly those consumables to the resource grid instead,
            // so each consumable appears in one place only.
            if (battleReward.consumables != null)
            {
                var table = new List<ConsumableRewardData>();
                foreach (ConsumableRewardData reward in battleReward.consumables)
                {
                    var def = _logic.Defs.heroBoostConsumables[reward.id];
                    if (def.IsTransientBuildingBlueprint()) continue;

                    table.Add(reward);
                }

                _rewardItem.Init(table, _logic.Defs);
            }

            MusicSystem.Instance.PlayJingle(AudioLibrary.Jingle_win);
            MusicSystem.Instance.Resume();

            // Done after the title and rewards are set, so _adPlacement and _adArgs hold victory
            // values for a later button click.
            InitAdButton(true, losses, heroLosses);

            if (battleReward.npcChainReward != null)
            {
                InitNpcChainVictoryReward(chainMapCellId.Value, battleReward.npcChainReward);
            }

            if (_showWarningMessage)
            {
                ShowStorageNotAvailableWarning();
            }

            UpdateMissionsProgress(progresssedMissions);

            InitCharacterRewards();
        }

        /// <summary>
        /// Each non-null hero reward gets its own chest result effect, so a battle that grants both
        /// parts and an ability card shows two effects.
        /// </summary>
        private void InitCharacterRewards()
        {
            if (_battleReward.heroParts != null)
            {
                ShowHeroPartsRewardEffect();
            }
            if (_battleReward.heroAbilities != null)
            {
                ShowHeroAbilitiesRewardEffect();
            }
        }
        
        /// <summary>
        /// cur is the stored count of this hero part definition, or 0 if the dictionary is null or
        /// lacks the key. The third argument compares it with the reward amount: holding 2 with a
        /// reward of 5 passes true, and holding 7 passes false.
        /// </summary>
        private void ShowHeroPartsRewardEffect()
        {
            OpenChestManager openChestManager = new OpenChestManager(_logic, _guiManager, _dataCenter);
            string defId = _battleReward.heroParts.defId;
            int cur = _logic.Data.self.heroParts != null && _logic.Data.self.heroParts.ContainsKey(defId) ? _logic.Data.self.heroParts[defId] : 0;
            openChestManager.ShowChestResult(new[] {new OpenChestResult((new CollectHeroPartsResult(
                    _logic.Queries.GetFakeAddHeroPartsClientResult(
                        defId,
                        _battleReward.heroParts.amount,
                        cur < _battleReward.heroParts.amount)
                )))});
        }
        
        private void ShowHeroAbilitiesRewardEffect()
        {
            OpenChestManager openChestManager = new OpenChestManager(_logic, _guiManager, _dataCenter);
            OpenChestResult reward =
                new OpenChestResult(new CollectHeroAbilityCardResult(_battleReward.heroAbilities.defId,
                    _battleReward.heroAbilities.level));
            openChestManager.ShowChestResult(new[] {reward});
        }
        
        /// <summary>
        /// The streak and points milestone popups go into the right container. The center container
        /// receives the base cell points, the streak bonus when that milestone reward defines
        /// points, and the health bonus as a double-height row whose label carries the percentage.
        /// The layout rebuild is deferred to a coroutine.
        /// </summary>
        public void InitNpcChainVictoryReward(int chainMapCellId, EndBattleResult_npcChainReward npcChainReward)
        {
            CreateStreakMilestoneRewards(npcChainReward.streakMilestoneRewardId);

            CreatePointsMilestoneRewards(npcChainReward.pointsMilestoneRewardId);

            // The chain is resolved from the current stage of the last opened event, and
            // chainMapCellId indexes that chain's cell list to get the base reward points.
            string currentNpcChain = _logic.Queries.NpcChain.GetCurrentStage(_dataCenter.NpcChainsModel.LastOpenedNpcChainEventId).chain;
            var npcChainCells = _dataCenter.Defs.npcChains.chains[currentNpcChain];
            CreatePointsNpcChainRewardElement(Locale.TryGet("npcchain_reward_for_base"),
                npcChainCells[chainMapCellId].rewardPoints);

            if (npcChainReward.streakMilestoneRewardId != null)
            {
                if (_logic.Defs.npcChains.rewards[npcChainReward.streakMilestoneRewardId].points != null)
                {
                    CreatePointsNpcChainRewardElement(Locale.TryGet("npcchain_streak_bonus"),
                        _logic.Defs.npcChains.rewards[npcChainReward.streakMilestoneRewardId].points.Value);
                }
            }

            if (npcChainReward.healthBonus != null)
            {
                CreatePointsNpcChainRewardElement(
                    Locale.TryGet("npcchain_point_bonus_for_health",
                        npcChainReward.healthBonus.percentage),
                    npcChainReward.healthBonus.points, true);
            }
            StartCoroutine(RebuildLayout());
        }

        public void ShowStorageNotAvailableWarning()
        {
            _storageNotAvailableWarning.gameObject.SetActive(true);
            // Moving it to the last sibling draws it above the other children of its parent.
            _storageNotAvailableWarning.SetAsLastSibling();
        }

        /// <summary>
        /// Rebuilds only the right popup container, after the newly instantiated popups have
        /// existed for a frame.
        /// </summary>
        IEnumerator RebuildLayout()
        {
            yield return new WaitForEndOfFrame(); // wait till animation end
            LayoutRebuilder.ForceRebuildLayoutImmediate(_npcChainContainerRight);
        }

        /// <summary>
        /// The multiplier defaults to 1 when the difficulty defines none. The popup is skipped only
        /// when no milestone key exceeds the current points and no reward id was received. With
        /// milestones 100 and 250: 300 points and no id gives no popup, while 120 points gives one.
        /// A received id forces the popup, unless the milestone table is empty.
        /// </summary>
        private void CreatePointsMilestoneRewards(string id)
        {
            var currentChainEventId = _dataCenter.NpcChainsModel.LastOpenedNpcChainEventId;
            var currentDifficulty = _logic.Queries.NpcChain.GetCurrentDifficulty(currentChainEventId);
            var rewardMultiplier = currentDifficulty.resourceRewardMultiplier.HasValue ? currentDifficulty.resourceRewardMultiplier.Value : 1d;

            var points = _logic.Data.self.npcChainScores[currentChainEventId].points;
            if (!_logic.Defs.npcChains.rewardTables[currentDifficulty.pointMilestones].Any(z =>
                z.Key > // there is milestone to next one or we are received id
                points || !string.IsNullOrEmpty(id)))
            {
                return;
            }

            var element = _battleEndDialogNpcChainRightPopupRewardElementPref.gameObject
                .InstantiateInParent<BattleEndDialogNpcChainRightPopupRewardElement>(
                    _npcChainContainerRight);
            element.InitPoints(_guiManager, _logic, _dataCenter, id, (float)rewardMultiplier,
                _dataCenter.NpcChainsModel.LastOpenedNpcChainEventId, points.ToString(),
                recieved: !string.IsNullOrEmpty(id), onRewardLostCallback: () => { _showWarningMessage = true; });
        }

        /// <summary>
        /// A popup is created when a streak reward was just received or a streak milestone is still
        /// available. The countdown is shown only when nothing was received, using streakExpires
        /// minus the current time from the logic's time provider.
        /// </summary>
        private void CreateStreakMilestoneRewards(string receivedRewardId)
        {
            var streakClaimed = !string.IsNullOrEmpty(receivedRewardId);
            if (!streakClaimed && !_dataCenter.NpcChainsModel.StreakMilestoneAvailable(_dataCenter.NpcChainsModel.LastOpenedNpcChainEventId))
                return;

            var element = _battleEndDialogNpcChainRightPopupRewardElementPref.gameObject
                .InstantiateInParent<BattleEndDialogNpcChainRightPopupRewardElement>(
                    _npcChainContainerRight);

            var streakCount = _dataCenter.NpcChainsModel.ChainData[_dataCenter.NpcChainsModel.LastOpenedNpcChainEventId].streakCount
                .ToString();
            element.InitStreak(_logic, _dataCenter, receivedRewardId,
                _dataCenter.NpcChainsModel.LastOpenedNpcChainEventId, streakCount, streakClaimed,
                onRewardLostCallback: () => { _showWarningMessage = true; });
            if (!streakClaimed)
            {
                element.ShowTimer((long)(_dataCenter.NpcChainsModel.ChainData[_dataCenter.NpcChainsModel.LastOpenedNpcChainEventId].streakExpires - _logic.TimeProvider.GetTime()));
            }
        }

        private void CreatePointsNpcChainRewardElement(string label, int value, bool doubleHeigh = false)
        {
            BattleEndDialogNpcChainCenterRewardElement element =
                _battleEndDialogNpcChainCenterRewardElement.gameObject
                    .InstantiateInParent<BattleEndDialogNpcChainCenterRewardElement>(_npcChainContainer);
            element.Init(label, value, doubleHeigh);
        }

        /// <summary>
        /// Missions no longer in currentMissions are skipped. A stage index of -1 or an empty
        /// reputation type also skips the mission. Otherwise the quest state at that stage and
        /// reputation type gets one progress element.
        /// </summary>
        private void UpdateMissionsProgress(List<string> _progresssedMissions)
        {
            foreach (var missionName in _progresssedMissions)
            {
                if (_logic.Data.self.missions.currentMissions.ContainsKey(missionName))
                {
                    MissionState state = _logic.Data.self.missions.currentMissions[missionName];
                    if (state.currentStageIndex != -1 && !string.IsNullOrEmpty(state.currentStageReputationType))
                    {
                        MissionQuestState questState = state.questStates[state.currentStageIndex][state.currentStageReputationType];
                        EndBattleMissionElement element = _missionProgressPrefab.InstantiateInParent<EndBattleMissionElement>(_missionProgressContainer);
                        element.Init(_logic, questState);
                    }
                }
            }
        }

        /// <summary>
        /// Victory objects are destroyed, so this dialog cannot show a victory afterwards. The
        /// offer panel is handled before the losses. With initAd false the ad button is hidden, as
        /// InitClanDefeat requires.
        /// </summary>
        public void InitDefeat(Dictionary<int, int> losses, Dictionary<int, bool> heroLosses, Dictionary<int, SquadModel> squads, bool returnToMap, bool initAd)
        {
            foreach (var obj in _victoryObjects)
            {
                UnityEngine.Object.Destroy(obj);
            }
            
            TryShowOffer();

            InitCommon(losses, squads, returnToMap);

            _titleBackgroundImage.sprite = _titleSprites.GetSprite("defeat_center");
            foreach (var image in _titleBackgroundTails)
            {
                image.sprite = _titleSprites.GetSprite("defeat_tail");
            }

            _titleText.text = Locale.TryGet(BattleEndDialogLocaleKeys.Battle_end_title_lose);
            _rewardItem.ShowReward(false);
            
            _defeatText.gameObject.SetActive(true);

            MusicSystem.Instance.PlayJingle(AudioLibrary.Jingle_loose);
            MusicSystem.Instance.Resume();

            if (initAd)
            {
                InitAdButton(false, losses, heroLosses);
            }
            else
            {
                _freeReinforceButton.SetActive(false);
            }
        }

        /// <summary>
        /// The base handler always runs; the guard then limits element creation to the first
        /// opening. Elements are added in this order: rating, one per reputation key, clan chest
        /// points, clan headhunting points, then the resource grid.
        /// </summary>
        protected override void OnOpened()
        {
            base.OnOpened();

            if (_isOpen) return;
            _isOpen = true;

            if (_battleReward != null)
            {

                // Prefixes the shown value with a plus sign: 25 becomes "+25".
                Func<long, string> withPlus = v => string.Format("+{0}", v);

                if (_battleReward.rating > 0)
                {
                    RewardElement first = _ratingItemPrefab.InstantiateInParent<RewardElement>(_ratingItemContainer);
                    first.Init(_rewardSprites.GetSprite("rating"), _battleReward.rating, 0.8f, withPlus);
                }
                if (_battleReward.reputation != null)
                {
                    foreach (KeyValuePair<string, int> pair in _battleReward.reputation)
                    {
                        RewardElement second = _ratingItemPrefab.InstantiateInParent<RewardElement>(_ratingItemContainer);
                        // The tooltip is read by direct indexing, so every reputation key in the
                        // reward must exist in BattleEndTooltipsLibrary, or a KeyNotFoundException
                        // is thrown.
                        second.Init(_rewardSprites.GetSprite(pair.Key), pair.Value, 1.0f, withPlus,
                            LocaleDictionary.BattleEndTooltipsLibrary.Dictionary[pair.Key]);
                    }
                }

                // A null value becomes 0, so no clan chest element is added; the same applies to
                // the headhunting points below.
                var chestPoints = _dataCenter.ClanChestModel.GetEarnedPoints().GetValueOrDefault();
                if (chestPoints > 0)
                {
                    var clanChestPointsElement = _ratingItemPrefab.InstantiateInParent<RewardElement>(_ratingItemContainer);
                    clanChestPointsElement.Init(_rewardSprites.GetSprite("clanChestPoints"), chestPoints, 0.8f, withPlus,
                        LocaleDictionary.BattleEndTooltipsLibrary.Dictionary["clanChestPoints"]);
                }

                var clanHhPoints = _battleReward.clanHeadhuntingPoints.GetValueOrDefault();
                if (clanHhPoints > 0)
                {
                    var clanHhPointsElement = _ratingItemPrefab.InstantiateInParent<RewardElement>(_ratingItemContainer);
                    clanHhPointsElement.Init(_rewardSprites.GetSprite("clanHhPoints"), clanHhPoints, 0.8f, withPlus,
                        LocaleDictionary.BattleEndTooltipsLibrary.Dictionary["clanHeadhuntingPoints"]);
                }
                
                if (_battleReward.resources != null)
                {
                    InitResourceReward(_battleReward.resources, _battleReward.consumables);
                }
            }
        }

        /// <summary>
        /// Clears first because OnAdRewardBonusChanged calls this again with bonus totals; without
        /// the clear, items would be duplicated. Delays start at 0.1 and grow by 0.1 per item.
        /// </summary>
        private void InitResourceReward(Dictionary<string, int> resources, ConsumableRewardData[] consumables)
        {
            ClearResourceContainers();

            Dictionary<string, int> resourcesToDisplay = GetResourcesToDisplay(resources, consumables);

            float currentDelay = 0.1f;
            int rewardCounter = 0;
            foreach (KeyValuePair<string, int> rewardedResource in resourcesToDisplay)
            {
                BattleEndDialogIconCountItem resourceItem = CreateResourceItem(resourcesToDisplay.Count, rewardCounter);
                InitResourceItem(rewardedResource.Key, rewardedResource.Value, resourceItem, currentDelay);
                currentDelay += 0.1f;
                rewardCounter++;
            }
        }

        private void ClearResourceContainers()
        {
            _lastRewardItemContainer.RemoveAllChildren(go => go != _rewardItemPrefab);
            _gridRewardItemContainer.RemoveAllChildren(go => go != _gridRewardItemPrefab);
        }

        /// <summary>
        /// Keeps only resources the player currently has available and with a positive amount,
        /// sorted with the PlayerResources comparer. Transient building blueprint consumables are
        /// then added with their counts. A blueprint id equal to a resource key makes
        /// Dictionary.Add throw ArgumentException. Null resources or null consumables simply
        /// contribute nothing.
        /// </summary>
        private Dictionary<string, int> GetResourcesToDisplay(Dictionary<string, int> resources, ConsumableRewardData[] consumables)
        {
            var resourcesToDisplay = new Dictionary<string, int>();
            if (resources != null)
            {
                IEnumerable<string> availableResources = _dataCenter.PlayerModel.GetAvailableResources();
                resourcesToDisplay = resources
                    .Where(p => availableResources.Contains(p.Key))
                    .Where(p => p.Value > 0)
                    .OrderBy(p => p.Key, Comparers.PlayerResources)
                    .ToDictionary(p => p.Key, p => p.Value);
            }

            if (consumables != null)
            {
                foreach (ConsumableRewardData c in consumables)
                {
                    HeroBoostConsumableDef def = _logic.Defs.heroBoostConsumables[c.id];
                    if (def.IsTransientBuildingBlueprint()) resourcesToDisplay.Add(c.id, c.count);
                }
            }

            return resourcesToDisplay;
        }

        /// <summary>
        /// The icon id is the consumable's icon when the id is a hero boost consumable, and the id
        /// itself otherwise. When the sprite map has no such sprite, the id string overload of Init
        /// is used instead of the sprite overload.
        /// </summary>
        private void InitResourceItem(string resourceId, int count, BattleEndDialogIconCountItem item, float currentDelay)
        {
            string tooltip = GetResourceToolTip(resourceId);
            string iconId = GetIconId(resourceId);

            Sprite iconSprite = _rewardSprites.GetSprite(iconId);
            if (iconSprite == null)
            {
                item.Init(iconId, count, currentDelay, tooltip);
            }
            else
            {
                item.Init(iconSprite, count, currentDelay, tooltip);
            }
        }

        private BattleEndDialogIconCountItem CreateResourceItem(int resourcesCount, int rewardCounter)
        {
            bool shouldBePlacedInTheMiddle = ShouldBePlacedInTheMiddle(resourcesCount, rewardCounter);
            RectTransform container = shouldBePlacedInTheMiddle ? _lastRewardItemContainer : _gridRewardItemContainer;
            GameObject prefab = shouldBePlacedInTheMiddle ? _rewardItemPrefab : _gridRewardItemPrefab;
            BattleEndDialogIconCountItem result = prefab.InstantiateInParent<BattleEndDialogIconCountItem>(container);
            return result;
        }
        
        private string GetIconId(string resourceId)
        {
            return _logic.Defs.heroBoostConsumables.ContainsKey(resourceId) ? _logic.Defs.heroBoostConsumables[resourceId].icon : resourceId;
        }

        /// <summary>
        /// Only the last item of an odd count is centered. With 5 resources, items 0 to 3 go to the
        /// grid and item 4 goes to the last container; with 4 resources, all go to the grid.
        /// </summary>
        private static bool ShouldBePlacedInTheMiddle(int resourcesCount, int rewardCounter)
        {
            return resourcesCount % 2 != 0 && rewardCounter == resourcesCount - 1;
        }

        /// <summary>
        /// Prefers the battle end tooltip library. Otherwise the id must be a hero boost
        /// consumable; an id found in neither throws KeyNotFoundException.
        /// </summary>
        private string GetResourceToolTip(string id)
        {
            return LocaleDictionary.BattleEndTooltipsLibrary.Dictionary.ContainsKey(id)
                ? LocaleDictionary.BattleEndTooltipsLibrary.Dictionary[id].Key
                : _logic.Defs.heroBoostConsumables[id].BattleEndDescription();
        }

        /// <summary>
        /// Losses {0:3, 1:0} with hero losses {2:true} give args {"0":3, "2_hero":1} and count as
        /// casualties. Win or lose, combined with casualties or none, selects one of four
        /// placements. The button is hidden when the manager returns no content, or when
        /// battleBonus content cannot be received. Otherwise its visibility follows the watcher.
        /// </summary>
        public void InitAdButton(bool isWon, Dictionary<int, int> losses,
                                 Dictionary<int, bool> heroLosses)
        {
            Tracer.Log("InitAdButton: " + isWon, TagType.SVETA);

            _reinitAd = () => { InitAdButton(isWon, losses, heroLosses); };

            // Union compares whole key-value pairs, and hero keys carry the "_hero" suffix, so the
            // final ToDictionary cannot meet a duplicate key.
            _adArgs = losses.Where(p => p.Value > 0).ToDictionary(p => p.Key.ToString(), p => p.Value)
                            .Union(heroLosses.Where(p => p.Value).ToDictionary(p => p.Key + "_hero", p => 1))
                            .ToDictionary(pair => pair.Key, pair => pair.Value);
            var hasLosses = _adArgs.Count > 0;

            if (isWon)
            {
                if (hasLosses)
                {
                    _adPlacement = AdsManager.AdPlacements.WinWithCasualty;
                }
                else
                {
                    _adPlacement = AdsManager.AdPlacements.WinNoCasualty;
                }
            }
            else
            {
                if (hasLosses)
                {
                    _adPlacement = AdsManager.AdPlacements.LoseWithCasualty;
                }
                else
                {
                    _adPlacement = AdsManager.AdPlacements.LoseNoCasualty;
                }
            }

            var contentOption = AdsManager.Instance.GetAvailablePlacement(_adPlacement);

            Tracer.Log("contentOption: " + (contentOption == null), TagType.SVETA);

            var watcher = new AdWatcher(_adPlacement);

            if ((contentOption == null) ||
                ((contentOption.rewardType == "battleBonus") && !_logic.Queries.CanReceiveBattleRewardBonus(contentOption.id)))
            {
                _freeReinforceButton.SetActive(false);
                _adArgs = null;
                return;
            }

            _freeReinforceButton.SetActive(watcher.IsAvailable());
            _freeReinforceIcon.SetActive(contentOption.rewardType == "reinforce");

            // Passing true includes inactive texts, so a text hidden by an earlier call can be
            // shown again when the content changes.
            var texts = _freeReinforceButton.GetComponentsInChildren<Text>(true);
            foreach (var textElem in texts)
            {
                // A text is shown only when the content parameters contain its id. The parameter
                // value is used as the locale key, with the reward count and resource as format
                // arguments.
                Action<Text, string> SetTextFromParams = (Text textElem_, string contentParamId) =>
                {
                    var isActive = contentOption.parameters.ContainsKey(contentParamId);
                    textElem_.gameObject.SetActive(isActive);
                    if (isActive)
                    {
                        textElem_.text = Locale.TryGet(contentOption.parameters[contentParamId],
                            contentOption.rewardCount, contentOption.rewardResource);
                    }
                };

                // Only children named exactly "text1" and "text2" are filled; other texts under
                // the button keep their state.
                switch (textElem.name)
                {
                    case "text1":
                        SetTextFromParams(textElem, "btn_text1");
                        break;
                    case "text2":
                        SetTextFromParams(textElem, "btn_text2");
                        break;
                }
            }
        }

        /// <summary>
        /// Runs the caller's callback before the base handling, so back behaves like closing. The
        /// callback is cleared only in OnDispose.
        /// </summary>
        public override bool OnAndroidBackButton()
        {
            if (OnOkCallback != null)
            {
                OnOkCallback();
            }

            return base.OnAndroidBackButton();
        }

        #region UI Events

        /// <summary>
        /// The callback runs before Close, so the caller reacts while the dialog still exists.
        /// </summary>
        public void OnCloseButtonClick()
        {
            if (OnOkCallback != null)
            {
                OnOkCallback();
            }

            Close();
        }

        /// <summary>
        /// The old listener is disposed and the handler is removed before being added, so repeated
        /// clicks never stack subscriptions. After the ad is requested, _reinitAd recomputes the
        /// button from the same losses.
        /// </summary>
        public void OnFreeReinforceButtonClick()
        {
            if (_rewardListener != null) _rewardListener.Dispose();
            _rewardListener = new RewardListener(_logic, OnAdRewardBonusChanged);

            AdsManager.Instance.OnRewardEvent -= OnAdRewardReceived;
            AdsManager.Instance.OnRewardEvent += OnAdRewardReceived;
            AdsManager.Instance.ShowVideoAd(_adPlacement, _adArgs);

            if (_reinitAd != null) _reinitAd();
        }

        /// <summary>
        /// Copies the base resources and adds bonus values only for keys already rewarded.
        /// Resources {gold:100} with bonus {gold:50, wood:20} give {gold:150}; wood is ignored. The
        /// grid is then rebuilt.
        /// </summary>
        private void OnAdRewardBonusChanged(DispatchingDictionary<string, int, int?> bonus)
        {
            var totalReward = new Dictionary<string, int>(_battleReward.resources);
            bonus.ForEach(kvp =>
            {
                if (totalReward.ContainsKey(kvp.Key)) totalReward[kvp.Key] += kvp.Value;
            });
            InitResourceReward(totalReward, _battleReward.consumables);
        }

        private void OnAdRewardReceived(string s)
        {
            // Hides the button as soon as the ads manager reports a reward, whatever the reward
            // string is.
            _freeReinforceButton.gameObject.SetActive(false);
        }

        /// <summary>
        /// Stops the layout coroutine, detaches every event this dialog may still hold, and drops
        /// the callback before base disposal, so nothing calls back into a disposed dialog.
        /// </summary>
        protected override void OnDispose()
        {
            StopAllCoroutines();

            if (_logic.Data.self.rewardedVideoData != null &&
                _logic.Data.self.rewardedVideoData.currentRewards != null)
            {
                _logic.Data.self.rewardedVideoData.currentRewards.adRewardBonusChanged -= OnAdRewardBonusChanged;
            }

            AdsManager.Instance.OnRewardEvent -= OnAdRewardReceived;

            OnOkCallback = null;

            if (_rewardListener != null) _rewardListener.Dispose();

            base.OnDispose();
        }

        private void TryShowOffer()
        {
            // During any tutorial stage the offer panel stays hidden.
            if (!string.IsNullOrEmpty(_logic.Data.self.tutorialStage))
            {
                _battleOfferPanel.gameObject.SetActive(false);
                return;
            }

            // Enum.Parse throws for a null, empty or unknown offer id, and panel Init may throw
            // too. Every such failure only logs a warning and hides the panel, so the defeat
            // report still opens.
            try
            {
                BattleOfferId battleOfferId = (BattleOfferId)Enum.Parse(typeof(BattleOfferId), _logic.Data.self.battleOfferId);
                _battleOfferPanel.gameObject.SetActive(true);
                _battleOfferPanel.Init(battleOfferId, this, _guiManager,_dataCenter);
            }
            catch(Exception exception)
            {
                Tracer.LogWarning("Cant load battle offer " + exception, TagType.ERROR);
                _battleOfferPanel.gameObject.SetActive(false);
            }
        }

        #endregion

        #region Inner

        /// <summary>
        /// Subscribes to the logic's video reward event on construction. On each reward it forwards
        /// the current ad bonus from player data to the callback. Dispose must be called to detach
        /// from the logic event.
        /// </summary>
        public class RewardListener
        {
            private ISharedLogic _logic;
            private Action<DispatchingDictionary<string, int, int?>> _onReward;

            private VideoAdsRewards rewards;

            public RewardListener(ISharedLogic logic,
                Action<DispatchingDictionary<string, int, int?>> onReward)
            {
                _logic = logic;
                _onReward = onReward;
                SubscribeToLogicRewards();
            }

            private void SubscribeToLogicRewards()
            {
                _logic.VideoRewardReceived += OnVideoRewardRecieved;
            }

            private void OnVideoAdsRewards(VideoAdsRewards data)
            {
                if (rewards != null) rewards.adRewardBonusChanged -= OnBonus;
                rewards = data;
                if (rewards != null) rewards.adRewardBonusChanged += OnBonus;
            }

            /// <summary>
            /// A null bonus or null callback is ignored.
            /// </summary>
            private void OnBonus(DispatchingDictionary<string, int, int?> bonus)
            {
                if (bonus == null) return;

                if (_onReward == null) return;

                _onReward(bonus);
            }

            private void OnVideoRewardRecieved(string id)
            {
                OnBonus(_logic.Data.self.rewardedVideoData.currentRewards.adRewardBonus);
            }

            public void Dispose()
            {
                _logic.VideoRewardReceived -= OnVideoRewardRecieved;
                if (rewards != null) rewards.adRewardBonusChanged -= OnBonus;
            }
        }
        
        /// <summary>
        /// Static, so it affects every instance. InitCommon reads it, so it must be set before any
        /// Init call for the chest area to be hidden.
        /// </summary>
        public static bool HideAdditionalInfos = false;

        #endregion
    }
}
