/*
 * Runs the boost tab of the hero boost dialog, where the player picks medal consumables and other
 * heroes to sacrifice into one hero, previews the gain, then pays bucks to apply it.
 * UpdateBoostContent builds the experience scale and decides whether the hero can be boosted at
 * all; InitSacrificeElements fills a carousel with sacrifice entries. Each selection change runs
 * UpdateBoostResult and SetLevelExp again to recompute the preview. Boost asks for confirmation
 * when heroes are sacrificed, and DoBoost spends resources, sends the boost command, reports
 * statistics and resets the view. _selectedSacrifices and _calculatedBoostBucksCost are filled
 * during preview and read later by Boost and DoBoost.
 */
using System;
using System.Collections.Generic;
using Elravan.Common;
using Elravan.Gui;
using Elravan.Locale;
using Evtedor.Extension;
using Evtedor.Gui.Carousel;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.Heroes;
using Evtedor.Gui.Controllers.Heroes.Select;
using Evtedor.Gui.Data.Heroes;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Statistic;
using Evtedor.Statistic.Events;
using Evtedor.Tools;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using lanvetor;
using lanvetor.evtedor.client.queries;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.modules.heroes.heroBoostModule;
using UnityEngine;
using UnityEngine.UI;
using DefData = lanvetor.evtedor.defData.DefData;
using Utils = Evtedor.Utils.Utils;

namespace Evtedor.Gui.Controllers
{
    public class HeroBoostController : HeroBoostDialogContent, ICarouselFactory<SacrificeEntry>
    {
        /// <summary>
        /// Raised with the previewed health and DPS, or with (0, 0) when no preview is shown.
        /// </summary>
        public event Action<int, int> IncreaseChanged;

        /// <summary>
        /// Display states passed to UpdateBoostResult: no hero, hero already at max level, valid
        /// hero with nothing selected, and at least one entry selected.
        /// </summary>
        private enum State
        {
            NoHero,
            InvalidHero,
            NoSelection,
            HasSelection
        }

        [SerializeField] private GameObject _sacrificeHeroPrefab;
        [SerializeField] private PriceElement _priceElement;
        [SerializeField] private BoostHeroDialogProgressBar _expProgress;
        [SerializeField] private Text _maxLevelLabel;
        [SerializeField] private Text _currentExpLabel;
        [SerializeField] private Text _currentLevelText;
        [SerializeField] private Text _nextLevelText;
        [SerializeField] private GameObject _boostResult;
        [SerializeField] private GameObject _boostButton;
        [SerializeField] private GameObject _boostDisabledButton;
        [SerializeField] private CarouselHorizontalScroller _scrollRect;
        [SerializeField] private ButtonHelpTooltip _disabledTooltip;

        /// <summary>
        /// Every element the carousel created through Create; InitSacrificeElements destroys them
        /// all before rebuilding.
        /// </summary>
        private readonly List<BoostHeroDialogSacrificeElement> _sacrificeElements = new List<BoostHeroDialogSacrificeElement>();
        private List<SacrificeEntry> _sacrificeData = new List<SacrificeEntry>();
        private int _calculatedBoostBucksCost;
        private int _calculatedBoostLevel;
        /// <summary>
        /// Filled in the HasSelection state. Key goes to the boost calculation as the consumable
        /// part, and Value holds the ids of sacrificed heroes, which DoBoost looks up in the hero
        /// list.
        /// </summary>
        private Pair<Dictionary<string, int>, int[]> _selectedSacrifices;
        private Carousel<SacrificeEntry> _carousel;
        private string _disabledButtonTooltipHeaderLocaleKey;
        private Action _disabledButtonClickedAction;
        /// <summary>
        /// Set when a boost is sent, so the next SetLevelExp jumps the bar instead of animating it;
        /// SetLevelExp then clears it.
        /// </summary>
        private bool _boostApplied;
        /// <summary>
        /// When false, UpdateItemsState leaves only the selected elements interactive.
        /// </summary>
        private bool _enableAdditionalSacrifices;
        private MetaComparer<int> _heroItemsComparer;
        private HeroDisabler _heroDisabler;

        public override void InitContent(int HeroId)
        {
            // The tooltip content is built when the tooltip is created, so it uses whatever header
            // key and action are current at that moment.
            _disabledTooltip.OnTooltipCreated += OnTooltipCreated;
            UpdateBoostContent(HeroId, ((BoostHeroDialog) _heroSelectionDialog).GetVictimHeroSorter());
        }

        public override void SetEnv(int heroId, IGuiManager guiManager, IDataCenter data, ISharedLogic logic, HeroSelectionDialog heroSelectionDialog)
        {
            // Shared by GetHeroDisabler and GetHeroComparer.
            _heroDisabler = new BoostTabHeroDisabler(logic);
            base.SetEnv(heroId, guiManager, data, logic, heroSelectionDialog);
        }

        public override HeroDisabler GetHeroDisabler()
        {
            return _heroDisabler;
        }

        public void SetScrollLock(bool value)
        {
            // Disabling the scroller component stops the carousel from scrolling while the lock is
            // on.
            _scrollRect.enabled = !value;
        }

        public void UpdateBoostContent(int heroId, MetaComparer<int> heroItemsComparer)
        {
            _heroId = heroId;
            _heroItemsComparer = heroItemsComparer;

            if (IsHeroDefined)
            {
                Hero hero = _logic.Data.self.heroes[_heroId];
                HeroBoostDef[] heroBoostExpLevels = _logic.Defs.heroBoostLevels;

                ReturnType_getMaxHeroLevel maxLevelData = _logic.Queries.GetMaxHeroLevel(_heroId);
                // One entry per level from 0 up to the max level inclusive, so a max level of 9
                // gives 10 entries. Rare heroes get each threshold scaled by boostCoef and
                // truncated, so 1000 with a coefficient of 1.5 becomes 1500.
                int[] expValues = new int[maxLevelData.level + 1];
                for (int i = 0; i < maxLevelData.level + 1; ++i)
                {
                    expValues[i] = heroBoostExpLevels[i].requiredExp;
                    if (_logic.Queries.Heroes.CheckRareHero(hero.defId))
                        expValues[i] = (int)((float)expValues[i]*_logic.Defs.rareHeroesSettings.rareHeroCoefs.boostCoef);
                }
                
                _expProgress.Init(expValues, false);
                // Baseline for the level last shown, which SetLevelExp compares against and
                // updates.
                _calculatedBoostLevel = hero.level;

                if (hero.level >= maxLevelData.level)
                {
                    // A fusion counter on the last index of heroFuses means no further fusion is
                    // possible, so the tooltip gets no action. Otherwise clicking it switches to
                    // the Fuse tab.
                    if (hero.fusionCounter == _logic.Defs.heroFuses.Length - 1)
                    {
                        _disabledButtonTooltipHeaderLocaleKey = "max_fuse_reached_description";
                        _disabledButtonClickedAction = null;
                    }
                    else
                    {
                        _disabledButtonTooltipHeaderLocaleKey = "boost_hero_dialog_boost_max_level_reached";
                        _disabledButtonClickedAction = GoToNotAvailableMaxLevel;
                    }

                    ShowNotAvailable(_disabledButtonTooltipHeaderLocaleKey);
                    UpdateBoostResult(State.InvalidHero, false);
                }
                else
                {
                    _disabledButtonTooltipHeaderLocaleKey = "boost_hero_dialog_no_consumables";
                    _disabledButtonClickedAction = GoToNotAvailable;

                    InitSacrificeElements();
                    UpdateBoostResult(State.NoSelection, false);
                }

                // Levels are zero-based internally, so stored level 4 is shown as 5.
                string level = (hero.level + 1).ToString();
                _currentLevelText.text = Locale.TryGet("boost_hero_dialog_progress_level", level);
            }
            else
            {
                // With no hero chosen the carousel is still filled so sacrifices are visible, but
                // the NoHero state disables them.
                InitSacrificeElements();
                UpdateBoostResult(State.NoHero, false);
            }
        }

        private void GoToNotAvailableMaxLevel()
        {
            // Re-initializes the already open boost dialog on its Fuse tab for the same hero.
            _guiManager.TryGet<BoostHeroDialog>(dialog =>
            {
                dialog.Init(_heroId, BoostHeroDialog.DialogTab.Fuse);
            });
        }
        
        private void GoToNotAvailable()
        {
            // Closes the boost dialog before opening the premium market screen.
            _guiManager.TryGet<BoostHeroDialog>(dialog => dialog.Close());
            _guiManager.TryGetOrCreate<ScreenPlayerMarket>(DisplayMode.Screen).Init(MarketType.Premium, "medalChest");
        }

        private void InitSacrificeElements()
        {
            foreach (BoostHeroDialogSacrificeElement ele in _sacrificeElements)
            {
                // Unity destroys objects only at the end of the frame, so detaching first keeps
                // the old elements out of the layout in the meantime.
                ele.transform.SetParent(null);
                Destroy(ele.gameObject);
            }

            _sacrificeElements.Clear();

            List<SacrificeEntry> tmpSacrifice = new List<SacrificeEntry>();

            if (_logic.Data.self.heroBoostConsumables != null)
            {
                var consumableIds = new List<string>(_logic.Data.self.heroBoostConsumables.Keys);
                // Sorting and then reversing gives descending order, so "boosthero2" comes before
                // "boosthero1".
                consumableIds.Sort();
                consumableIds.Reverse();

                if (_logic.Data.self.tutorialStage == "boost1")
                {
                    // force first one to be same to avoid problems with game tutorial
                    consumableIds.Remove("boosthero1");
                    // Moves "boosthero1" to the front even if it was not at the front already.
                    consumableIds.Insert(0, "boosthero1");
                }

                foreach (string id in consumableIds)
                {
                    // Only medal consumables become entries, with one entry per owned unit. Three
                    // units of X give ButtonIds X-0, X-1 and X-2.
                    if (_logic.Defs.heroBoostConsumables[id].IsMedal())
                    {
                        int itemsCound = _logic.Data.self.heroBoostConsumables[id];
                        for (int j = 0; j < itemsCound; ++j)
                        {
                            SacrificeEntryConsmable data = new SacrificeEntryConsmable();
                            data.ButtonId = id + "-" + j;
                            data.ConsumableId = id;
                            data.AcceptorId = _heroId;

                            tmpSacrifice.Add(data);
                        }
                    }
                }
            }

            List<int> heroIds = new List<int>(_logic.Data.self.heroes.Keys);

            // Hero order comes from the comparer supplied by the dialog.
            heroIds.Sort(_heroItemsComparer);


            foreach (int id in heroIds)
            {
                // The hero being boosted cannot sacrifice itself.
                if (_heroId == id) continue;

                SacrificeEntryHero data = new SacrificeEntryHero();
                data.ButtonId = "hero-" + id;
                data.HeroId = id;
                data.AcceptorId = _heroId;
                data.ShowFuseData = false;
                
                tmpSacrifice.Add(data);
            }

            _sacrificeData = tmpSacrifice;

            // A new carousel is built on every rebuild. It calls Create for its elements, and
            // swapUpdate re-applies the active or greyed look after elements are swapped.
            _carousel = new Carousel<SacrificeEntry>(_scrollRect, this);
            _carousel.ResetScroller();
            _carousel.swapUpdate += UpdateItemsState;
            _carousel.Init(_sacrificeData);

            // An empty list shows the not-available state with the no-consumables message.
            if (tmpSacrifice.Count > 0)
                HideNotAvailable();
            else
                ShowNotAvailable("boost_hero_dialog_no_consumables");
        }

        public void OnTooltipCreated(HelpTooltip tooltip)
        {
            // Uses the header key and click action that UpdateBoostContent stored for the current
            // hero.
            string header = Locale.TryGet(_disabledButtonTooltipHeaderLocaleKey);
            tooltip.GetTooltipBehaviour<BoostHeroNotAvailableTooltip>().Init(header, _disabledButtonClickedAction);
        }

        private void UpdateItemsState()
        {
            foreach (BoostHeroDialogSacrificeElement elm in _sacrificeElements)
            {
                // Locked elements keep whatever state they already have.
                if (elm.IsLocked)
                    continue;

                if (_enableAdditionalSacrifices)
                {
                    SetItemActive(elm, true);
                }
                else
                {
                    SetItemActive(elm, elm.Data.Selected);
                }
            }
        }

        private void SetItemActive(BoostHeroDialogSacrificeElement elm, bool active)
        {
            // The assignment sets interactable and the branch tests the new value. Active elements
            // get their visual effect reset, and inactive ones are desaturated.
            if (elm.GetComponent<Button>().interactable = active) GuiEffect.Reset(elm.gameObject, this);
            else GuiEffect.Desaturate(elm.gameObject, this, true);
        }

        private void UpdateBoostResult(State state, bool animate)
        {
            // Defaults that each state below may override.
            _enableAdditionalSacrifices = true;
            bool showChangeResult = true;
            bool showButton = true;

            switch (state)
            {
                case State.NoHero:
                    showChangeResult = false;
                    _enableAdditionalSacrifices = false;
                    break;


                case State.InvalidHero:
                    // (0, 0) clears any stat preview shown by listeners.
                    if (IncreaseChanged != null) IncreaseChanged(0, 0);

                    _enableAdditionalSacrifices = false;
                    showButton = false;
                    SetLevelExp(null, animate);
                    break;

                case State.NoSelection:
                    if (IncreaseChanged != null) IncreaseChanged(0, 0);

                    showButton = false;
                    SetLevelExp(null, animate);
                    break;

                case State.HasSelection:
                    // Collects the selected entries, asks the shared logic for the resulting
                    // level, experience and cost, and shows the price. The third argument is true
                    // when the player's bucks are below the cost, for example 50 bucks against a
                    // cost of 80.
                    _selectedSacrifices = GetSelectedSacrifices(_sacrificeData);

                    var boost = _logic.Queries.CalculateHeroBoost(_heroId, _selectedSacrifices.Key, _selectedSacrifices.Value);
                    _calculatedBoostBucksCost = boost.cost;

                    _priceElement.Init(null, _calculatedBoostBucksCost, _dataCenter.PlayerModel.Resources["bucks"] < _calculatedBoostBucksCost);

                    bool playerChanged = SetLevelExp(boost, animate);
                    // Once the preview reaches max level, only the selected elements stay
                    // interactive, so the player can deselect but not add more.
                    _enableAdditionalSacrifices = !playerChanged;
                    break;
            }

            _boostResult.SetActive(showChangeResult);
            UpdateItemsState();

            _boostButton.SetActive(showButton);
            _boostDisabledButton.SetActive(!showButton);
        }

        /// <summary>
        /// With a null boost this shows the hero's current level and experience; otherwise it shows
        /// the previewed ones and raises IncreaseChanged. Returns whether the shown level is at or
        /// above the max level.
        /// </summary>
        private bool SetLevelExp(ReturnType_calculateHeroBoost boost, bool animated)
        {
            Hero hero = _logic.Data.self.heroes[_heroId];
            HeroDef heroDef = _logic.Defs.heroes[hero.defId];

            int fuseCounter = hero.fusionCounter;
            // A missing expertise level is passed to the stat query as -1.
            int expertiseLevel = hero.expertiseLevel != null ? hero.expertiseLevel.Value : -1;

            int level = hero.level;
            int exp = hero.exp;

            if (boost != null)
            {
                level = boost.newLevel;

                exp = boost.newExp;

                var increase = _logic.Queries.CalculateHeroStats(hero.defId, boost.newLevel, fuseCounter, expertiseLevel);
                if (IncreaseChanged != null) IncreaseChanged(increase.health, DefTools.CalculateDPS(heroDef, increase.damage));
            }


            ReturnType_getMaxHeroLevel maxLevelData = _logic.Queries.GetMaxHeroLevel(_heroId);

            bool maxLevelReached = false;

            // Shows the next-level text only while the displayed level differs from the hero's
            // real level. It also switches between the max-level label and the experience label.
            Action<int> updateAnimatedLevel = animatedLevel =>
            {
                if (animatedLevel != hero.level)
                {
                    _nextLevelText.gameObject.SetActive(true);
                    _nextLevelText.text = (animatedLevel + 1).ToString();
                }
                else
                {
                    _nextLevelText.gameObject.SetActive(false);
                }

                maxLevelReached = animatedLevel >= maxLevelData.level;

                _maxLevelLabel.gameObject.SetActive(maxLevelReached);
                _currentExpLabel.gameObject.SetActive(!maxLevelReached);
            };

            // When animated, the labels start from the previously shown level and follow the bar
            // as it crosses levels; otherwise they jump straight to the target.
            if (animated)
            {
                updateAnimatedLevel(_calculatedBoostLevel);
                _expProgress.OnLevelChanged = idx => updateAnimatedLevel(idx);
            }
            else
            {
                _expProgress.OnLevelChanged = null;
                updateAnimatedLevel(level);
            }

            // When a deselection drops the preview below a max level shown earlier, the bar is
            // shown again and the max label hidden, overriding what the initial label update set.
            if (_calculatedBoostLevel >= maxLevelData.level && level < _calculatedBoostLevel)
            {
                _expProgress.gameObject.SetActive(true);
                _maxLevelLabel.gameObject.SetActive(false);
            }

            // Remembered so the next animated call starts from this level.
            _calculatedBoostLevel = level;

            if (_boostApplied == false)
            {
                if (animated)
                {
                    // Animates from the hero's real experience to the previewed value over 0.5.
                    _expProgress.SetValueAnimated(hero.exp, exp, 0.5f);
                }
                else
                {
                    _expProgress.SetValue(exp, exp);
                }
            }
            else
            {
                // Just after a boost, the bar jumps to the new value once and the flag is cleared.
                _expProgress.SetValue(exp, exp);
                _boostApplied = false;
            }

            return level >= maxLevelData.level;
        }

        private void OnSelectionChanged(BoostHeroDialogSacrificeElement element)
        {
            // Locked and NPC-chain elements only raise an alert and leave the preview unchanged.
            if (element.IsLocked)
            {
                _guiManager.ShowAlert(Locale.TryGet("unlock_hero_for_sacrifice"));
                return;
            }
            
            if (element.IsNpcChainUsed)
            {
                _guiManager.ShowAlert(Locale.TryGet("hero_used_in_npc_chain"));
                return;
            }

            // Any selected entry is enough to switch to the HasSelection preview.
            foreach (var entry in _sacrificeData)
            {
                if (entry.Selected)
                {
                    UpdateBoostResult(State.HasSelection, true);
                    return;
                }
            }

            UpdateBoostResult(IsHeroDefined ? State.NoSelection : State.NoHero, true);
        }

        public void Boost()
        {
            // Sacrificing heroes needs a confirmation dialog, while consumables alone boost at
            // once. The war-hero check can stop the boost before the dialog appears.
            if (_selectedSacrifices.Value.Length > 0)
            {
                if (HasWarHeroesInSelectedSacrifices(_dataCenter, _guiManager, _selectedSacrifices.Value))
                    return;

                var dialog = _guiManager.ShowDialog<SimpleDialog>(true, false);
                var hero = _logic.Data.self.heroes[_heroId];
                dialog.InitYesNoDialogWithArgs("boost_hero_dialog_title",
                    "boost_hero_dialog_warning_heroes_selected", "ok_button", "cancel_button",
                    Locale.TryGet(_logic.Defs.heroes[hero.defId].name + "_genitive"));
                dialog.OnYesCallback += DoBoost;
            }
            else
            {
                DoBoost();
            }
        }

        private void DoBoost()
        {
            // The cost is charged in bucks only. ResourceSpendTool reports whether the player had
            // enough, and the command receives the inverse of that flag.
            var resources = new PlayerResources();
            resources.SetResource("bucks", _calculatedBoostBucksCost);

            ResourceSpendTool.Process(resources, _guiManager, _dataCenter.PlayerModel.GetResourcesCost, _dataCenter.PlayerModel.Resources, (enough, builders) =>
            {
                _boostApplied = true;

                Hero hero = _logic.Data.self.heroes[_heroId];

                // Built before the command, so it records the level before the boost. Level 4 at
                // rank 1 gives "<defId>_lvl_5_rank_1".
                string subType = $"{hero.defId}_lvl_{hero.level+1}_rank_{hero.fusionCounter}";
                var stats = new List<HeroSpentEvent>();
                // Events for the sacrificed heroes are filled from their state before the command
                // runs.
                foreach (var heroId in _selectedSacrifices.Value)
                {
                    var sacrifice = _logic.Data.self.heroes[heroId];
                    var evSpent = StatisticSystem.CreateEvent<HeroSpentEvent>();
                    evSpent.ReasonType = "Boost";
                    evSpent.ReasonSubType = subType;
                    evSpent.HeroId = sacrifice.defId;
                    evSpent.HeroLevel = sacrifice.level + 1;
                    evSpent.HeroRank = sacrifice.fusionCounter;

                    stats.Add(evSpent);
                }

                var evUp = StatisticSystem.CreateEvent<HeroUpgradeEvent>();
                evUp.ReasonType = "Boost";
                evUp.ReasonSubType = (hero.level + 1).ToString();

                // Stored one-based: no expertise gives 0, and expertise 2 gives 3.
                int prevExpertiseLevel = (hero.expertiseLevel ?? -1) + 1;

                _logic.Commands.BoostHero(_heroId, _selectedSacrifices.Key, _selectedSacrifices.Value, !enough, (BoostResult res) =>
                {
                    foreach (var ev in stats)
                    {
                        StatisticSystem.SendEvent(ev);
                    }

                    evUp.SetData(hero);
                    StatisticSystem.SendEvent(evUp);

                    CheckSendExpertiseEvent(prevExpertiseLevel);

                    // Statistics are still sent after the view is destroyed; only the UI refresh
                    // is skipped.
                    if (_destroyed) return;

                    // Clears the preview back to the current hero before the content is refreshed.
                    UpdateBoostResult(State.NoSelection, false);
                    UpdateContent();
                });
            }, _guiManager.CloseAllDialogs, null);
        }

        public ICarouselItem<SacrificeEntry> Create(RectTransform parent)
        {
            // Called by the carousel. Each element reports selection changes to OnSelectionChanged
            // and is tracked so it can be destroyed and have its state updated later.
            BoostHeroDialogSacrificeElement element = _sacrificeHeroPrefab.InstantiateInParent<BoostHeroDialogSacrificeElement>(parent);
            element.SetEnvironment(_dataCenter, OnSelectionChanged);

            _sacrificeElements.Add(element);

            return element;
        }

        public override IComparer<ScreenHeroSelectData> GetHeroComparer()
        {
            // A null hero id is never treated as disabled.
            return new BoostHeroComparer(heroId => heroId != null && GetHeroDisabler().IsDisabled(heroId));
        }
    }
}
