/*
 * Runs the hero upgrade dialog, which has four tabs (boost, fuse, skill slots, rare skill) sharing
 * one hero card and prev/next navigation. Init checks that the player is on their own map in a
 * location state. It picks a starting hero and tab, gives each tab controller the environment, and
 * subscribes their NeedUpdate events to UpdateXContent. Tab clicks go through InitTab, which
 * stores the active controller in _content, shows only its GameObject and refreshes it. That
 * refresh may switch to a hero with an unapplied skill, then rebuilds the sorted hero list used by
 * the prev/next buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Elravan.Common;
using Elravan.Gui;
using Elravan.Locale;
using Evtedor;
using Evtedor.Configuration;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Utils;
using Evtedor.Gui;
using Evtedor.Gui.Controllers.Heroes.Select;
using Evtedor.Gui.Data.Heroes;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.MapLayouts;
using Evtedor.Models;
using lanvetor;
using lanvetor.evtedor;
using lanvetor.evtedor.gameData;

namespace Evtedor.Gui.Controllers {

[Resource("Gui/Heroes/BoostHeroDialog")]
public class BoostHeroDialog : HeroSelectionDialog {

    /// <summary>
    /// Each of the four content controllers below is the body of one DialogTab; InitTab toggles
    /// their GameObjects through _group.
    /// </summary>
    [SerializeField] private HeroBoostController _boostContent;
    [SerializeField] private HeroFuseController _fuseContent;
    [SerializeField] private HeroSkillSlotsController _skillSlotsContent;
    [SerializeField] private RareSkillController _rareSkillContent;
    [SerializeField] private DialogTabsManager _tabsManager;
    [SerializeField] private GameObject _heroSkillDiscountTag;

    /// <summary>
    /// Numeric values are the tab indices passed to _tabsManager; the literals 2 and 3 compared
    /// with SelectedTab elsewhere mean SkillSlots and RareSkill.
    /// </summary>
    public enum DialogTab {
        Boost    = 0,
        Fuse     = 1,
        SkillSlots = 2,
        RareSkill = 3
    }

    /// <summary>
    /// Hero ids in prev/next order; rebuilt from scratch by UpdateSortedHeroesList, and null until
    /// the first rebuild.
    /// </summary>
    private List<int> _sortedHeroes;
    private GameObjectsGroup _group;
    private HeroBoostDialogContent _content;
    private MetaComparer<int> _sacrifaceHeroesSorter;        
        
    /// <summary>
    /// Position of the current hero inside _sortedHeroes, moved by Next/Prev.
    /// </summary>
    private CycleCounter _currentHeroIdKeeper;

    /// <summary>
    /// heroId null or -1 means no hero chosen; -1 is the sentinel used across this class.
    /// </summary>
    public void Init(int? heroId, DialogTab tabIndx = DialogTab.Boost, MetaComparer<int> tutorialSacrifaceHeroesSorter = null) {

        var hasAccessToHeroDialog = _dataCenter.MapModel.IsPrimaryOwnedMap() && GameStateTools.IsLocation(GameStateManager.GameState);

        // Если пытаемся открыть, когда улучшать героев нельзя, предлагаем перейти домой
        if (!hasAccessToHeroDialog) {
            // The same arguments are replayed once the player has returned home, so the dialog
            // reopens in the requested state.
            RequestGoHome(heroId, tabIndx, tutorialSacrifaceHeroesSorter);
            Close();
            return;
        }

        // Outside a tutorial, sacrifice candidates are ordered by SacrificeHeroItemsComparer;
        // GetVictimHeroSorter hands this out.
        _sacrifaceHeroesSorter = tutorialSacrifaceHeroesSorter ?? new SacrificeHeroItemsComparer(_dataCenter);
        
        // Перейти к героям с незастосованными умениями
        if (!_dataCenter.Tutorial.IsTutorActive) {
            // With no explicit hero, a pending slot skill wins over a pending rare skill, and the
            // tab follows the hero found; an explicit heroId is never overridden here.
            if (!heroId.HasValue || heroId.Value == -1) {               
                // Поиск героя с незастосованным умением слота
                var hero = GetHeroWithNotAppliedSlotSkill();
                if (hero != -1) {
                    heroId = hero;
                    tabIndx = DialogTab.SkillSlots;
                }
                else {
                    // Поиск героя с незастосованным редким умением
                    hero = GetHeroWithNotAppliedRareSkill();
                    if (hero != -1) {
                        heroId = hero;
                        tabIndx = DialogTab.RareSkill;
                    }
                }
            }
        }

        // SetHero runs before the SetEnv calls below so they receive the chosen HeroId; with no
        // hero, HeroId stays -1 and the buttons are only refreshed (hidden while _sortedHeroes is
        // null).
        if (heroId.HasValue && heroId.Value != -1)
            SetHero(heroId.Value);
        else
            UpdatePrevNextButtons();

        // Must exist before any tab handler runs, because InitTab calls _group.SetActive.
        _group = new GameObjectsGroup(_boostContent.gameObject, _fuseContent.gameObject, _skillSlotsContent.gameObject, _rareSkillContent.gameObject);

        _boostContent.SetEnv(HeroId, _guiManager, _dataCenter, _logic, this);
        // Every NeedUpdate refresh goes through UpdateXContent, which also reinitialises whichever
        // controller is currently _content.
        _boostContent.NeedUpdate += () => UpdateXContent(_boostContent);
        // Boost previews feed health/damage increases to the hero card via OnIncreaseChanged.
        _boostContent.IncreaseChanged += OnIncreaseChanged;

        _fuseContent.SetEnv(HeroId, _guiManager, _dataCenter, _logic, this);
        _fuseContent.NeedUpdate += () => UpdateXContent(_fuseContent);
        _fuseContent.Init();

        _skillSlotsContent.SetEnv(HeroId, _guiManager, _dataCenter, _logic, this);
        _skillSlotsContent.NeedUpdate += () => UpdateXContent(_skillSlotsContent);

        _rareSkillContent.SetEnv(HeroId, _guiManager, _dataCenter, _logic, this);
        _rareSkillContent.NeedUpdate += () => UpdateXContent(_rareSkillContent);

        // Есть ли скидка на обновление навыка
        _heroSkillDiscountTag.gameObject.SetActive(_dataCenter.SalesModel.GetActiveSkillRerandomSale() != null);

        // Called last so the selected tab starts with all controllers and the group set up.
        _tabsManager.Init((int)tabIndx);
    }

    public override void LockScroll(bool value)
    {
        _boostContent.SetScrollLock(value);										
        _skillSlotsContent.SetScrollLock(value);										
        _rareSkillContent.SetScrollLock(value);										
    }

    /// <summary>
    /// Переключиться на вкладку скилов и перейти к заданной кнопке жертвы умения
    /// </summary>
    public void ScrollToSacrificeButton(string buttonId) {
        _skillSlotsContent.ScrollToSacrificeButton(buttonId);
    }

    /// <summary>
    /// Возвращает сортировщик жертв для использования в выборе доступных под навык жертв.
    /// </summary>
    public MetaComparer<int> GetVictimHeroSorter() {
        return _sacrifaceHeroesSorter;
    }

    /// <summary>
    /// Перейти на экран покупки центра наёмников, если его нет
    /// </summary>
    public static bool GotoUnavailableMercCenter(IDataCenter dataCenter, IGuiManager guiManager) {
        // A negative MercenaryCenterLevel means the center is not built; any level from 0 upward
        // lets the caller proceed.
        if (dataCenter.PlayerModel.MercenaryCenterLevel >= 0)
            return false;
					
        Action gotoMercCenter = () => guiManager.TryGetOrCreate<ScreenPlayerMarket>(DisplayMode.Screen).Init(MarketType.Support, "mercenaryCenter");

        // Evaluated when the prompt is shown, not when Yes is pressed.
        var onPrimaryMap = dataCenter.MapModel.IsPrimaryOwnedMap() && GameStateTools.IsLocation(GameStateManager.GameState);
        var gotoDialog = guiManager.ShowDialog<SimpleDialog>();
        gotoDialog.InitYesNoDialog("boost_hero_dialog_title", "boost_hero_dialog_required_merc_center", "goto_button", "cancel_button");
        gotoDialog.OnYesCallback += () => {
            if (onPrimaryMap)
                gotoMercCenter();
            else {
                // Off the home map the market screen is opened only after ReturnHome has finished.
                GameStateManager.ReturnHome(gotoMercCenter);
            }
        };
        // True means the caller must not open the boost dialog.
        return true;
    }
    
    /// <summary>
    /// Returns null when the mercenary center prompt was shown instead.
    /// </summary>
    public static BoostHeroDialog TryCreate(IDataCenter dataCenter, IGuiManager guiManager, bool closeOtherDialogs = false) {
        if(GotoUnavailableMercCenter(dataCenter, guiManager))
            return null;

        return guiManager.ShowDialog<BoostHeroDialog>(true, closeOtherDialogs);
    }

    protected override void OnDispose() {
        if(_sortedHeroes != null) {
            _sortedHeroes.Clear();
            _sortedHeroes = null;
        }

        // The NeedUpdate handlers were added as lambdas with no stored reference, so they can be
        // removed only through UnsubscribeAll; IncreaseChanged uses a named method and is removed
        // directly.
        _boostContent.IncreaseChanged -= OnIncreaseChanged;
        _boostContent.UnsubscribeAll();
        _fuseContent.UnsubscribeAll();
        _skillSlotsContent.UnsubscribeAll();
        _rareSkillContent.UnsubscribeAll();

        base.OnDispose();
    }

    /// <summary>
    /// Stops at the first hero whose def id passes CheckRareHero.
    /// </summary>
    private bool PlayerHasRareHeroes() {
        var hasRaresHero = false;

        foreach (var item in _dataCenter.HeroesModel.Heroes) {
            if(_logic.Queries.Heroes.CheckRareHero(item.Value.Data.defId)) {
                hasRaresHero = true;
                break;
            }
        }

        return hasRaresHero;
    }

    private void CreateRareHeroSuggestion() {
        var suggestion = _guiManager.ShowDialog<SimpleDialog>();

        suggestion.InitYesNoDialog("rare_hero_needed", "create_rare_hero_question", "goto_button", "cancel_button");

        suggestion.OnYesCallback += () => {
            Close();
            _guiManager.ShowRareHeroDefSelectionScreen(_dataCenter);
        };
    }

    /// <summary>
    /// Reads heroes from _logic.Data rather than _dataCenter; on the rare skill tab a hero counts
    /// only if its def has a rareReceipt.
    /// </summary>
    private HashSet<int> GetAvailableHeroes(DialogTab type) {
      var result = new HashSet<int>();

      var heroDefs = _logic.Defs.heroes;
      var heroes = _logic.Data.self.heroes;
      
      var rareOnly = type == DialogTab.RareSkill;

      if (rareOnly) {
        foreach (var hero in heroes) {
          if (heroDefs[hero.Value.defId].rareReceipt != null) {
            result.Add(hero.Key);
          }
        }
      } else {
        heroes.Keys.ForEach(z => result.Add(z));
      }

      return result;
    }

    public override void OnChangeHeroClicked() {
      var availableHeroes = GetAvailableHeroes((DialogTab)_tabsManager.SelectedTab);

      // blocks dialog opening
      if (HeroCard != null && HeroCard.Hero != null && availableHeroes.Count > 0) {
        if ((availableHeroes.Count == 1 && availableHeroes.Contains(HeroId)) || availableHeroes.Count < 1) {
          _guiManager.ShowWarning(_tabsManager.SelectedTab == (int)DialogTab.RareSkill ? "boostherodialog_no_more_rare_hero_available".Localize() : "boostherodialog_no_more_hero_available".Localize());
          return;
        }
      }

      // A pending slot or rare skill must be applied before switching heroes on that tab; on the
      // rare tab, having no rare hero at all leads to the create-rare-hero prompt.
      if (!_dataCenter.Tutorial.IsTutorActive) {
        if (_tabsManager.SelectedTab == (int)DialogTab.SkillSlots) {
          var hero = GetHeroWithNotAppliedSlotSkill();
          if (hero != -1) {
            _guiManager.ShowAlert("select_skill_slot".Localize());
            return;
          }
        } else if (_tabsManager.SelectedTab == (int)DialogTab.RareSkill) {
          var hero = GetHeroWithNotAppliedRareSkill();
          if (hero != -1) {
            _guiManager.ShowAlert("select_rare_skill".Localize());
            return;
          }

          if (!PlayerHasRareHeroes()) {
            CreateRareHeroSuggestion();
            return;
          }
        }
      }
      
      // This dialog closes before the selection screen opens; a selection reopens a new
      // BoostHeroDialog on the same tab.
      Close();
      
      var dialog = _guiManager.TryGetOrCreate<ScreenHeroSelect>(DisplayMode.Screen);

      // _content must already be set by InitTab, since its comparer and disabler configure the
      // picker.
      dialog.Init(new HeroActionData {
        Type                     = HeroActionType.Select,
        ShowChests               = false,
        ShowAddHero              = false,
        ShowHeroBoostConsumables = false,
        HeroFilter = entry => {
          var heroItem = entry as HeroData;
          // The current hero is never offered, and on the rare skill tab only heroes passing
          // CheckRareHero are offered.
          var res = heroItem != null && heroItem.HeroId != HeroId;

          if (res) {
            if (_tabsManager.SelectedTab == (int)DialogTab.RareSkill) {
              var hero = _logic.Data.self.heroes[heroItem.HeroId];
              res = _logic.Queries.Heroes.CheckRareHero(hero.defId);
            }
          }
          
          return res;
        },
        HeroComparer   = _content.GetHeroComparer(),
        HeroSelectText = "boost_hero_dialog_choose_hero",
      }, false, true, null, true, _content.GetHeroDisabler().GetOldfasionDisabler());
			
      dialog.HeroSelect += heroId => {
        dialog.Close();
        // Prevents a second BoostHeroDialog if one has been opened by another path in the
        // meantime.
        if (_guiManager.TryGet<BoostHeroDialog>() == null) {
          _guiManager.ShowDialog<BoostHeroDialog>().Init(heroId, (DialogTab)_tabsManager.SelectedTab);
        }
      };
    }

    public static string GetMaxHeroLevelReason(lanvetor.evtedor.client.queries.ReturnType_getMaxHeroLevel maxLevelData) {
      // maxLevel true selects the absolute cap message; false selects the message about the cap
      // for the hero's rarity.
      return (maxLevelData.maxLevel ? "boost_hero_dialog_boost_max_level_reached" : "boost_hero_dialog_boost_max_level_reached_rarity").Localize();
    }

    private void RequestGoHome(int? heroId, DialogTab tabIndx = DialogTab.Boost, MetaComparer<int> tutorialSacrifaceHeroesSorter = null) {
        var gotoDialog = _guiManager.ShowDialog<SimpleDialog>();
        gotoDialog.InitYesNoDialog("boost_hero_dialog_title", "goto_base_question", "goto_button", "cancel_button");
        gotoDialog.OnYesCallback += () => {
            GameStateManager.ReturnHome(() => _guiManager.ShowDialog<BoostHeroDialog>().Init(heroId, tabIndx, tutorialSacrifaceHeroesSorter));
        };
    }

    /// <summary>
    /// Returns the first hero, in the model's enumeration order, with a pending slot skill, or -1
    /// if there is none.
    /// </summary>
    private int GetHeroWithNotAppliedSlotSkill() {
        var heroId = -1;
        foreach (var item in _dataCenter.HeroesModel.Heroes) {
            if(item.Value.Data.notAppliedSlotSkill != null) {
                heroId = item.Key;
                break;
            }
        }
        return heroId;
    }

    /// <summary>
    /// Same search as above for a pending rare skill.
    /// </summary>
    private int GetHeroWithNotAppliedRareSkill() {
        var heroId = -1;
        foreach (var item in _dataCenter.HeroesModel.Heroes) {
            if(item.Value.Data.notAppliedRareSkill != null) {
                heroId = item.Key;
                break;
            }
        }
        return heroId;
    }

    private bool HasHeroWithNotAppliedSkills() {
        return GetHeroWithNotAppliedSlotSkill() > -1 || GetHeroWithNotAppliedRareSkill() > -1;
    }

    private void UpdateSortedHeroesList() {
        // Для обновления списка (обновление в данном случае - очистка)
        if(_sortedHeroes != null) {
            _sortedHeroes.Clear();
            _sortedHeroes = null;
        }

        // On the rare skill tab only rare heroes are listed
        if (_tabsManager.SelectedTab == 3)
          _sortedHeroes = new List<int>(_dataCenter.HeroesModel.Heroes.Where(x => x.Value.HeroRareType == "rare").ToDictionary(y => y.Key, y => y.Value).Keys);
        else
          _sortedHeroes = new List<int>(_dataCenter.HeroesModel.Heroes.Keys);

        // The counter is created before sorting with its start index at 0 and the list length as
        // its count.
        _currentHeroIdKeeper = new CycleCounter(_sortedHeroes.Count, 0);
        if(_sortedHeroes.Count > 1)
            _sortedHeroes.Sort(new HeroItemsComparer(_dataCenter));

        // Example: heroes 5, 9 and 12 sorted as [12, 5, 9] with HeroId 5 put the counter at index
        // 1, so Next moves to hero 9.
        if(HeroId > -1)
            _currentHeroIdKeeper.Set(_sortedHeroes.IndexOf(HeroId));

        UpdatePrevNextButtons();
    }

    private void UpdatePrevNextButtons() {
        var hasHeroWithNotAppliedSkills = HasHeroWithNotAppliedSkills();
        // Navigation is hidden with fewer than two heroes, with no hero chosen, or while any hero
        // has a pending skill, since UpdateXContent would pull the view back to that hero.
        var shouldHideButtons = _sortedHeroes == null || _sortedHeroes.Count < 2 || hasHeroWithNotAppliedSkills || HeroId == -1;
        _nextButton.gameObject.SetActive(!shouldHideButtons);
        _prevButton.gameObject.SetActive(!shouldHideButtons);
    }

    public override void NextHeroClicked() {
        SetHero(_sortedHeroes[_currentHeroIdKeeper.Next()]);
        // Re-initialising the current tab makes its controller redraw for the new hero.
        _tabsManager.Init(_tabsManager.SelectedTab);
    }

    public override void PrevHeroClicked() {
        SetHero(_sortedHeroes[_currentHeroIdKeeper.Prev()]);
        _tabsManager.Init(_tabsManager.SelectedTab);
    }

    private void OnIncreaseChanged(int health, int damage) {
        _heroCard.SetIncrease(health, damage);
    }

    private void UpdateXContent(HeroBoostDialogContent content) {
        // On the slot and rare tabs outside a tutorial, a hero with a pending skill replaces the
        // current one, so the player lands on what needs applying.
        if (!_dataCenter.Tutorial.IsTutorActive) {
            if (_tabsManager.SelectedTab == 2) {
                var hero = GetHeroWithNotAppliedSlotSkill();
                if (hero != -1)
                    SetHero(hero);
            }
            else if (_tabsManager.SelectedTab == 3) {
                var hero = GetHeroWithNotAppliedRareSkill();
                if (hero != -1)
                    SetHero(hero);
            }
        }

        // Glow is reset on every refresh; a controller may enable it again when it redraws.
        _heroCard.GlowRareSkill(false);
        if (HeroId != -1) {
            SetHero(HeroId);
            var heroDisabler = content.GetHeroDisabler();
            if (heroDisabler.IsDisabled(HeroId)) {
                // The disabler of the passed content decides whether the card shows a blocking
                // reason for this hero.
                _heroCard.SetDisableReason(heroDisabler.HeroCardReasonLocaleKey(HeroId).Localize());
            }
        }
        else {
            ShowNoHeroHint();
        }

        // Uses _content, the active tab, rather than the content argument; the sorted list is then
        // rebuilt, which also updates the prev/next buttons.
        _content.InitContent(HeroId);
        UpdateSortedHeroesList();
    }

    private void ShowNoHeroHint() {
      bool isRareDialog = _tabsManager.SelectedTab == 3;
      // Passes null as the hero so the card shows an empty slot, with rare styling on the rare
      // skill tab.
      _heroCard.Init(_dataCenter, _logic, null, _guiManager, true, false, isRareDialog);
      _heroCard.ShowHint(isRareDialog ? "choose_rare_hero_short".Localize().ToUpperInvariant() : "choose_hero".Localize(), isRareDialog ? "boost_hero_dialog_choose_rare_hero".Localize() : "boost_hero_dialog_choose_hero".Localize());      
    }

    #region Tabs handlers

    [EventHandler]
    private void OnBoostTabClicked() {
        // Each tab handler only differs in its title key and the controller it activates.
        InitTab("hero_boost_dialog_level_up_title".Localize(), _boostContent);
    }

    [EventHandler]
    private void OnFuseTabClicked() {
        InitTab("hero_boost_dialog_fuse_title".Localize(), _fuseContent);
    }

    [EventHandler]
    private void OnSkillSlotsTabClicked() {
        InitTab("hero_skill_slots_tab_title".Localize(), _skillSlotsContent);
    }

    [EventHandler]
    private void OnRareSkillTabClicked() {
        InitTab("rare_skill_tab_title".Localize(), _rareSkillContent);
    }

    #endregion

    private void InitTab(string titleText, HeroBoostDialogContent content) {
        // Titles are shown uppercase regardless of the localized casing.
        _titleText.text = titleText.ToUpperInvariant();
        _content = content;

        // Exactly one of the four content objects stays active: the one that becomes _content.
        _group.SetActive(go => go == _content.gameObject);

        {
            // Refreshes the newly active tab immediately so its hero and card state are current.
            UpdateXContent(content);
        }
    }
}

}
