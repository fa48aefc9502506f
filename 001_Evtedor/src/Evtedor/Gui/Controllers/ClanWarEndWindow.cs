/*
 * Shows the end-of-clan-war summary from a BattleReport: each clan's name, war points and logo, a
 * three-row stat comparison, the clan and personal reward lists, a win/lose/draw title and an
 * optional upgrade offer. Awake builds a hidden offer panel once, and Init, which must come after
 * it, fills every widget and decides whether to reveal that panel. The winner is found only by
 * comparing the two clans' warPoint values. Close passes the personal rewards and the first
 * overhead map to the resource-effects handler, may send the game back to the player's carrier,
 * and then closes the window.
 */
#pragma warning disable 0649

using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;

using Elravan.Log;
using Elravan.Gui;
using Elravan.Locale;

using Evtedor.Services.ViewServices;
using Evtedor.Services.ModelServices;

using lanvetor.evtedor.battleReport;

using Evtedor.Clans;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Models;
using Evtedor.Utils;
using Evtedor.SharedLogic;
using Elravan.EventSystems;
using System;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Services;


namespace Evtedor.Gui.Controllers
{
    [Resource("Gui/Clans/ClanWarEndWindow")]
    public class ClanWarEndWindow : GuiController
    {
        #region GuiScreen lifetime callbacks
        /// <summary>
        /// Runs before Init, so the offer panel already exists, hidden and at the container's
        /// anchor origin, when InitializeContextOffer decides whether to show it.
        /// </summary>
        private void Awake()
        {
            _battleOfferPanel = _battleOfferPanelPrefab.InstantiateInParent<BattleOfferPanel>(_battleOfferPanelContainer, false);
            _battleOfferPanel.RectTransform().anchoredPosition = Vector2.zero;
            _battleOfferPanel.gameObject.SetActive(false);
        }
        #endregion

        /// <summary>
        /// Expects a report with both clanWarInfo entries set and a _stats list of at least three
        /// rows. The report is kept because Close and the win checks read it again later.
        /// </summary>
        public void Init(BattleReport battleReport)
        {
            _battleReport = battleReport;

            _clanName1.text = _battleReport.clanWarInfo1.name;
            _clanScore1.text = _battleReport.clanWarInfo1.warPoint.SplitNumber();
            _clanLogo1.Init(_battleReport.clanWarInfo1.logo, _logic.Defs.clan, true);
            // A clan's defeat marker lights up when the other clan has more war points, so on a
            // tie neither marker is shown.
            _clanIsDead1.enabled = IsSecondClanWin;

            _clanName2.text = _battleReport.clanWarInfo2.name;
            _clanScore2.text = _battleReport.clanWarInfo2.warPoint.SplitNumber();
            _clanLogo2.Init(_battleReport.clanWarInfo2.logo, _logic.Defs.clan, true);
            _clanIsDead2.enabled = IsFirstClanWin;

            FillStats(_stats[0], "stat_attacks_count2", _battleReport.clanWarInfo1.attackUsed.ToString(), _battleReport.clanWarInfo2.attackUsed.ToString());
            FillStats(_stats[1], "stat_win_count2", _battleReport.clanWarInfo1.winRate.ToString(), _battleReport.clanWarInfo2.winRate.ToString());
            // Shows 100 minus carrierDamage/100 as a percentage; for example, a carrierDamage of
            // 2500 gives 100 - 25 = 75 %.
            FillStats(_stats[2], "stat_damage_carrier2",
                        (100 - _battleReport.clanWarInfo1.carrierDamage / 100).SplitNumber() + " %",
                        (100 - _battleReport.clanWarInfo2.carrierDamage / 100).SplitNumber() + " %");

            // The clan block also lists free speedups; the personal block passes null for them, so
            // it shows only resources.
            ShowRewards(_battleReport.clanAchieveResources, _battleReport.freeSpeedUps, _clanRewardsContainer, _clanNoRewards.gameObject);
            ShowRewards(_battleReport.achieveResources, null, _selfRewardsContainer, _selfNoRewards.gameObject);

            InitializeStarsBlock();
            InitializeContextOffer();
        }

        /// <summary>
        /// Shows the upgrade offer only when the report has an overhead map, and picks the offer
        /// from that map's first key. Any other key only logs a warning and leaves the panel
        /// hidden. A map that is not null but empty makes First() throw.
        /// </summary>
        private void InitializeContextOffer()
        {
            if (_battleReport.achieveResourcesOverhead == null)
            {
                return;
            }

            switch (_battleReport.achieveResourcesOverhead.Keys.First())
            {
                case "storageCapacity":
                    _battleOfferPanel.gameObject.SetActive(true);
                    _battleOfferPanel.Init(BattleOfferId.StorageUpgrade, this, _guiManager, _dataCenter);
                    break;

                case "dockCapacity":
                    _battleOfferPanel.gameObject.SetActive(true);
                    _battleOfferPanel.Init(BattleOfferId.DockUpgrade, this, _guiManager, _dataCenter);
                    break;

                default:
                    Tracer.LogWarning("Unknown clan war reward resources overhead type: " + _battleReport.achieveResourcesOverhead, TagType.Gui);
                    break;
            }
        }

        private bool IsFirstClanWin
        {
            // The comparisons are strict, so equal warPoint values make both IsFirstClanWin and
            // IsSecondClanWin false, and the window treats that as a draw.
            get { return _battleReport.clanWarInfo1.warPoint > _battleReport.clanWarInfo2.warPoint; }
        }

        private bool IsSecondClanWin
        {
            get { return _battleReport.clanWarInfo1.warPoint < _battleReport.clanWarInfo2.warPoint; }
        }

        /// <summary>
        /// Only a first-clan win shows the stars block. A draw reuses the victory sprites with the
        /// draw title text, and a loss uses the defeat sprites.
        /// </summary>
        private void InitializeStarsBlock()
        {
            var active = false;
            if (IsFirstClanWin)
            {
                SetupTitle("victory_center", "victory_tail", "battle_end_title_win");
                active = true;
            }
            else if (IsSecondClanWin)
            {
                SetupTitle("defeat_center", "defeat_tail", "battle_end_title_lose");
            }
            else
            {
                SetupTitle("victory_center", "victory_tail", "battle_end_title_draw");
            }

            _starsBlock.SetActive(active);
        }

        private void SetupTitle(string titleBack, string titleTail, string titleText)
        {
            _titleBackgroundImage.sprite = _titleSprites.GetSprite(titleBack);
            foreach (var i in _titleBackgroundTails)
            {
                i.sprite = _titleSprites.GetSprite(titleTail);
            }

            _titleText.text = Locale.TryGet(titleText);
        }

        /// <summary>
        /// Reads only values[0] and values[1], so callers must pass at least two strings: the first
        /// clan's value, then the second clan's.
        /// </summary>
        private void FillStats(Stats stat, string titleKey, params string[] values)
        {
            stat.text.text = Locale.TryGet(titleKey);
            stat.value1.text = values[0];
            stat.value2.text = values[1];
        }

        private void Share()
        {
            Tracer.LogWarning("TODO: share", TagType.Gui);
        }

        /// <summary>
        /// Creates one reward item for each positive resource and each positive speedup slot under
        /// container. Each item gets a display phase that starts at 0.1 and grows by 0.1 per entry,
        /// and noneText is shown only when the counter stays at zero.
        /// </summary>
        private void ShowRewards(Dictionary<string, int> achieveResources, int[] freeSpeedUps, GameObject container, GameObject noneText)
        {
            var rewardResourcesCount = 0;
            float phase = 0.1f;
            if (achieveResources != null)
            {
                var resources = ClanResources.Create(achieveResources);
                // ClanResources supplies the sort order, and zero or negative amounts are dropped.
                // Each remaining key must exist in BattleEndTooltipsLibrary, because the code
                // below reads its indexer directly.
                var filteredResources = resources.GetDataSorted().Where(p => p.Value > 0).ToList();
                foreach (var res in filteredResources)
                {
                    var rewardObj = _rewardPrefab.InstantiateInParent<BattleEndDialogIconCountItem>(container);
                    rewardObj.Init(_spritesMap.GetSprite(res.Key), res.Value, phase, Evtedor.Locales.LocaleDictionary.BattleEndTooltipsLibrary.Dictionary[res.Key].Key);
                    phase += 0.1f;
                    rewardResourcesCount++;
                }
            }

            if (freeSpeedUps != null)
            {
                // Slot i of freeSpeedUps pairs with speedupValues[i] from the defs, which gives
                // the duration shown for that slot.
                for (int i = 0; i < freeSpeedUps.Length; i++)
                {
                    var speedupVal = freeSpeedUps[i];
                    if (speedupVal > 0)
                    {
                        var rewardObj = _rewardPrefab.InstantiateInParent<BattleEndDialogIconCountItem>(container);
                        var speedup = _logic.Defs.commonVariables.speedupValues[i];
                        rewardObj.InitSpeedUp(Converter.MsToFormatedString(speedup, false, false, true), speedupVal, phase);
                    }
                    // The phase and the counter move on for every slot, including zero slots that
                    // create nothing; after two resources, three slots get phases 0.3, 0.4 and
                    // 0.5.
                    phase += 0.1f;
                    rewardResourcesCount++;
                }
            }

            noneText.SetActive(rewardResourcesCount == 0);
        }

        #region overrides
        /// <summary>
        /// The resource effects run only when the personal rewards are not empty. The overhead
        /// passed along is the first value of the overhead map, or an empty map when the report has
        /// none.
        /// </summary>
        public override void Close()
        {
            if (_battleReport.achieveResources != null && _battleReport.achieveResources.Count > 0)
            {
                var overheads = new Dictionary<string, int>();
                if (_battleReport.achieveResourcesOverhead != null)
                {
                    // Takes the first overhead value.
                    overheads = _battleReport.achieveResourcesOverhead.Values.First();
                }
                EventEndResourceRecievedEffectsAndTransitionsHandler.Handle(_guiManager, _dataCenter, _battleReport.achieveResources, overheads);
            }

            // && binds tighter than ||, so this reads as (clan state and not our carrier) or clan
            // global map; in either case the game returns to the player's carrier before the
            // window closes.
            if (GameStateTools.IsClan(GameStateManager.GameState) && !GameStateTools.IsOurCarrier(GameStateManager.GameState) || GameStateTools.IsClanGlobalMap(GameStateManager.GameState))
            {
                GameStateManager.GoToOurCarrier();
            }

            base.Close();
        }
        #endregion

        /// <summary>
        /// Serializable so each stat row's three texts can be assigned in the inspector: a title
        /// plus one value per clan. Init fills the rows in the order attacks, wins, carrier damage.
        /// </summary>
        [System.Serializable]
        public class Stats
        {
            public Text value1;
            public Text value2;
            public Text text;
        }
        // header
        [SerializeField]
        private Text _clanName1;
        [SerializeField]
        private Text _clanScore1;
        [SerializeField]
        private ClanLogoRenderer _clanLogo1;
        [SerializeField]
        private Image _clanIsDead1;

        [SerializeField]
        private Text _clanName2;
        [SerializeField]
        private Text _clanScore2;
        [SerializeField]
        private ClanLogoRenderer _clanLogo2;
        [SerializeField]
        private Image _clanIsDead2;

        // stats
        [SerializeField]
        private List<Stats> _stats;

        [SerializeField]
        private GameObject _clanRewardsContainer;

        [SerializeField]
        private GameObject _selfRewardsContainer;

        [SerializeField]
        private GameObject _rewardPrefab;

        [SerializeField]
        private SpritesMap _spritesMap;

        [SerializeField]
        private Text _titleText;

        [SerializeField]
        private SpritesMap _titleSprites;

        [SerializeField]
        private Image _titleBackgroundImage;

        [SerializeField]
        private Image[] _titleBackgroundTails;

        [SerializeField]
        private Text _clanNoRewards;

        [SerializeField]
        private Text _selfNoRewards;

        [SerializeField]
        private GameObject _starsBlock;

        /// <summary>
        /// Created in Awake from _battleOfferPanelPrefab under _battleOfferPanelContainer instead
        /// of being serialized.
        /// </summary>
        private BattleOfferPanel _battleOfferPanel;

        [SerializeField]
        private RectTransform _battleOfferPanelContainer;

        [SerializeField]
        private GameObject _battleOfferPanelPrefab;

        private BattleReport _battleReport;
    }
}
