/*
 * Runs the rare-skill tab of the boost dialog. A rare hero sacrifices other heroes and pays a
 * bucks cost to roll a rare skill. That skill stays pending as notAppliedRareSkill until the
 * player applies it, rerolls it for "real" currency, or discards it. CheckState derives the
 * controller state from the hero data, and UpdateApplyDataLayout fills the pending skill's text,
 * icon and reroll price. Each command goes through _logic.Commands with a callback that refreshes
 * the content through UpdateContent. Statistic events are sent only inside those callbacks.
 */
using System;
using System.Collections.Generic;
using Elravan.Locale;
using Evtedor.Extension;
using Evtedor.Fx.Chest;
using Evtedor.Gui.Carousel;
using Evtedor.Gui.Controllers.Heroes;
using Evtedor.Gui.Data;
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
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;
using Elravan.Evtedor.Resources;

namespace Evtedor.Gui.Controllers
{
  public class RareSkillController : SacrificeHeroesForStarsController
  {
    [SerializeField]
    private Image _skillDescImage;

    [SerializeField]
    private GameObject _skillDescGlow;

    [SerializeField]
    private Text _skillDescText;

    [SerializeField]
    private Text _changeSkillPrice;

    [SerializeField]
    private SpritesMap _sprites;
    
    public override void SetEnv(int heroId, IGuiManager guiManager, IDataCenter data, ISharedLogic logic, HeroSelectionDialog heroSelectionDialog)
    {
      // The rare-only disabler is assigned before the base setup receives the environment.
      _heroDisabler = new RareHeroDisabler(data);
      base.SetEnv(heroId, guiManager, data, logic, heroSelectionDialog);
    }

    public override void OnTooltipCreated(HelpTooltip tooltip)
    {
      if (_state == ControllerState.NoSelection)
      {
        tooltip.GetTooltipBehaviour<BoostHeroNotAvailableTooltip>().Init("boost_hero_dialog_select_heroes_hint");
      }

      // A non-rare hero gets the rare-hero-needed text, and every other state gets the select-hero
      // hint. Both use GoToNotAvailable as the tooltip action.
      string text = Locale.TryGet(_state == ControllerState.InvalidHero ? "rare_hero_needed" : "boost_hero_dialog_select_hero_hint");
      tooltip.GetTooltipBehaviour<BoostHeroNotAvailableTooltip>().Init(text, GoToNotAvailable);
    }

    protected override void GoToNotAvailable()
    {
      _disabledTooltip.Hide();
      _guiManager.TryGet<BoostHeroDialog>(delegate(BoostHeroDialog dialog)
      {
        dialog.OnChangeHeroClicked();
      });
    }

    public override void UpdateControllerContent(int heroId, MetaComparer<int> heroItemsComparer)
    {
      base.UpdateControllerContent(heroId, heroItemsComparer);
      // The hero card glows for the rare skill only while a rolled skill is waiting to be applied.
      _heroSelectionDialog.HeroCard.GlowRareSkill(State == ControllerState.HasNotAppliedData);
    }

    /// <summary>
    /// The order of checks matters. A non-rare hero is InvalidHero even if it holds a pending
    /// skill, and a pending skill wins over any sacrifice selection. Only after both checks does
    /// CheckSelection decide.
    /// </summary>
    protected override void CheckState()
    {
      if (IsHeroDefined)
      {
        Hero hero = _logic.Data.self.heroes[_heroId];
        if (!_logic.Queries.Heroes.CheckRareHero(hero.defId))
        {
          _state = ControllerState.InvalidHero;
          return;
        }

        if (hero.notAppliedRareSkill != null)
        {
          _state = ControllerState.HasNotAppliedData;
          return;
        }

        CheckSelection();
      }
      else
      {
        _state = ControllerState.NoHero;
      }
    }

    protected override void UpdateApplyDataLayout()
    {
      Hero hero = _logic.Data.self.heroes[_heroId];
      HeroSkillDef heroSkillDef = _logic.Defs.heroSkills[hero.notAppliedRareSkill];
      _skillDescText.text = hero.notAppliedRareSkill.GetSkillDescription(hero.fusionCounter, false, _logic);
      // The skill definition's type selects the icon from the sprite map.
      _skillDescImage.sprite = _sprites.GetSprite(heroSkillDef.type);
      int skillChangePrice = GetSkillChangePrice();
      _changeSkillPrice.text = skillChangePrice.ToString();
    }

    /// <summary>
    /// The cost list is indexed by how many times the skill was already changed, with 0 when no
    /// count is stored. With rareSkillChangeNumber 2, the third cost entry is used.
    /// </summary>
    private int GetSkillChangePrice()
    {
      Hero hero = _logic.Data.self.heroes[_heroId];
      int rerollCount = 0;
      if (hero.rareSkillChangeNumber.HasValue)
      {
        rerollCount = hero.rareSkillChangeNumber.Value;
      }

      int result = _logic.Defs.rareHeroesSettings.rareSkillChangeCosts[rerollCount];
      return result;
    }

    /// <summary>
    /// The reroll command is sent only after the player confirms the purchase at the current reroll
    /// price.
    /// </summary>
    public void ChangeNewRareSkill()
    {
      PlayerResources playerResources = new PlayerResources();
      int skillChangePrice = GetSkillChangePrice();
      playerResources.SetResource("real", skillChangePrice);
      SpeedupDialog.ConfirmBuy(_dataCenter, _logic, _guiManager, playerResources, new StringsEntry("rare_skill_tab_title", "hero_rare_skill_random_refresh_confirm"), delegate
      {
        _logic.Commands.ChangeRandomRareSkill(_heroId, UpdateContent);
      });
    }

    /// <summary>
    /// Discarding the pending skill needs a Yes answer before the not-applied data is cleared.
    /// </summary>
    public void OnBackButtonClicked()
    {
      SimpleDialog simpleDialog = _guiManager.ShowDialog<SimpleDialog>();
      simpleDialog.InitYesNoDialog("reset_rare_skill_title", Locale.TryGet("reset_rare_skill_question"), "yes_button", "no_button");
      simpleDialog.OnYesCallback += delegate
      {
        _logic.Commands.ClearNotAppliedRareSkillData(_heroId, UpdateContent);
      };
    }

    public void ApplyNewRareSkill()
    {
      Hero hero = _logic.Data.self.heroes[_heroId];
      // Both values are captured before SetRareSkill is sent. A missing expertise level counts as
      // -1, so prevExpertiseLevel is 0 in that case, and a level of 2 gives 3.
      string prevRareSkill = hero.rareSkillId;
      int prevExpertiseLevel = (hero.expertiseLevel ?? (-1)) + 1;
      _logic.Commands.SetRareSkill(_heroId, delegate
      {
        HeroUpgradeEvent heroUpgradeEvent = StatisticSystem.CreateEvent<HeroUpgradeEvent>();
        heroUpgradeEvent.SetData(hero);
        heroUpgradeEvent.ReasonType = "RareSkill";
        heroUpgradeEvent.ReasonSubType = hero.rareSkillId;
        StatisticSystem.SendEvent(heroUpgradeEvent);
        CheckSendExpertiseEvent(prevExpertiseLevel);
        UpdateContent();
        // A hero with no previous rare skill passes an empty string to the effect.
        ShowRareSkillEffect(prevRareSkill ?? string.Empty);
      });
    }

    private void ShowRareSkillEffect(string prevRareSkill)
    {
      AddRareSkillManager addRareSkillManager = new AddRareSkillManager(_logic, _guiManager, _dataCenter);
      Hero hero = _logic.Data.self.heroes[_heroId];
      addRareSkillManager.Init(_heroId, prevRareSkill);
    }

    public override void SacrificeHeroes()
    {
      // An empty selection does nothing. A selection containing war heroes is stopped by the
      // shared check, which returns true to abort.
      if (_selectedSacrifices.Value.Length > 0)
      {
        if (HeroBoostDialogContent.HasWarHeroesInSelectedSacrifices(_dataCenter, _guiManager, _selectedSacrifices.Value))
        {
          return;
        }

        SimpleDialog simpleDialog = _guiManager.ShowDialog<SimpleDialog>();
        Hero hero = _logic.Data.self.heroes[_heroId];
        // The warning text takes the target hero's localized name from its "_genitive" key.
        simpleDialog.InitYesNoDialogWithArgs("boost_hero_dialog_sacrifice_title", "boost_hero_dialog_warning_heroes_for_rare_skill_selected", "ok_button", "cancel_button", Locale.TryGet(_logic.Defs.heroes[hero.defId].name + "_genitive"));
        simpleDialog.OnYesCallback += DoBuyRareSkill;
      }
    }

    private void DoBuyRareSkill()
    {
      PlayerResources playerResources = new PlayerResources();
      Dictionary<string, int> buyCost = GetBuyCost();
      // Only the "bucks" entry of the buy cost is charged, so the cost dictionary must contain
      // that key.
      playerResources.SetResource("bucks", buyCost["bucks"]);
      Func<PlayerResources, PlayerResources> getResources = _dataCenter.PlayerModel.GetResourcesCost;
      // The callback passes !enough to the sacrifice command, which tells the command whether the
      // resources fell short. CloseAllDialogs is handed over as the final callback.
      ResourceSpendTool.Process(playerResources, _guiManager, getResources, _dataCenter.PlayerModel.Resources, delegate (bool enough, bool builders)
      {
        Hero hero = _logic.Data.self.heroes[_heroId];
        // Spent-hero events are built before the command runs. They are sent only once the command
        // reports completion.
        List<HeroSpentEvent> stats = new List<HeroSpentEvent>();
        foreach (int selectedSacrifice in _selectedSacrifices.Value)
        {
            Hero sacrificedHero = _logic.Data.self.heroes[selectedSacrifice];
          HeroSpentEvent heroSpentEvent = StatisticSystem.CreateEvent<HeroSpentEvent>();
          heroSpentEvent.ReasonType = "RareSkill";
          heroSpentEvent.ReasonSubType = hero.defId;
          heroSpentEvent.HeroId = sacrificedHero.defId;
          // The stored level is reported plus one, and fusionCounter is reported as the rank.
          heroSpentEvent.HeroLevel = sacrificedHero.level + 1;
          heroSpentEvent.HeroRank = sacrificedHero.fusionCounter;
          stats.Add(heroSpentEvent);
        }

        _logic.Commands.SacrificeHeroesForRareSkill(_heroId, _selectedSacrifices.Value, !enough, delegate
        {
          foreach (HeroSpentEvent item in stats)
          {
            StatisticSystem.SendEvent(item);
          }

          UpdateContent();
        });
      }, _guiManager.CloseAllDialogs);
    }

    /// <summary>
    /// Returns the localized reason a hero cannot be picked, or null when it can. A null entry
    /// gives null, and so does any rare hero.
    /// </summary>
    public override string HeroSelectDisabler(HeroData entry)
    {
      HeroData heroData = entry;
      if (heroData != null)
      {
        Hero hero = _dataCenter.HeroesModel.Heroes[heroData.HeroId].Data;
        if (!_logic.Queries.Heroes.CheckRareHero(hero.defId))
        {
          return Locale.TryGet("rare_hero_needed");
        }
      }

      return null;
    }

    protected override int GetRequiredStarsCount()
    {
      return _logic.Defs.rareHeroesSettings.rareSkillFuseCost;
    }

    protected override Dictionary<string, int> GetBuyCost()
    {
      return _logic.Defs.rareHeroesSettings.rareSkillCost;
    }

    protected override void ShowNotAvailableText()
    {
      ShowNotAvailable("rare_hero_needed");
    }
  }
}
