/*
 * Turns several change sources into one UpdateBoostStatus event: hero list changes, replacement of
 * the player's hero boost consumables dictionary, changes to entries inside it, and level changes.
 * The constructor subscribes to each source, and Dispose removes the same handlers before base
 * disposal. The model also reports whether the sales model has an active skill rerandom sale, and
 * it can start the heroCrafting tutorial stage.
 */
using Elravan.Common;
using Evtedor.Gui.Controllers;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using RSG;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using System;
using System.Collections.Generic;

namespace Evtedor.Models
{
  public class MercenaryCenterModel : MapItemModel<MercenaryCenterDef, MercenaryCenterLevelDef>
  {
    public event Action UpdateBoostStatus;

    public MercenaryCenterModel(MapItem item,
                                MercenaryCenterDef def,
                                ISharedLogic sharedLogic,
                                ITickScheduler tickScheduler,
                                ObstaclesController obstaclesController,
                                IDataCenter dataCenter)
      : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
    {
      _sharedLogic.Data.self.heroBoostConsumablesChanged += OnHeroBoostConsumablesChanged;
      // The consumables dictionary may be null, and per-entry changes are watched only once it
      // exists.
      if (_sharedLogic.Data.self.heroBoostConsumables != null)
        _sharedLogic.Data.self.heroBoostConsumables.ItemChanged += OnHeroBoostConsumableChanged;

      _dataCenter.HeroesModel.OnHeroesChanged += OnHeroesChanged;
    }

    public bool IsSkillRerandomDiscountAvailable()
    {
      return _dataCenter.SalesModel.GetActiveSkillRerandomSale() != null;
    }

    public override void Dispose()
    {
      _sharedLogic.Data.self.heroBoostConsumablesChanged -= OnHeroBoostConsumablesChanged;
      if (_sharedLogic.Data.self.heroBoostConsumables != null)
        _sharedLogic.Data.self.heroBoostConsumables.ItemChanged -= OnHeroBoostConsumableChanged;

      _dataCenter.HeroesModel.OnHeroesChanged -= OnHeroesChanged;

      base.Dispose();
    }

    private void OnHeroesChanged()
    {
      CheckBoostStatusChanged();
    }

    private void OnHeroBoostConsumableChanged(string key, int? value)
    {
      CheckBoostStatusChanged();
    }

    private void OnHeroBoostConsumablesChanged(Dictionary<string, int> consumables)
    {
      // The dictionary was replaced, so the entry handler is attached to the instance held now,
      // which lets changes inside it raise the event too.
      if (_sharedLogic.Data.self.heroBoostConsumables != null)
        _sharedLogic.Data.self.heroBoostConsumables.ItemChanged += OnHeroBoostConsumableChanged;
      CheckBoostStatusChanged();
    }

    protected override void OnLevelChanged(int level)
    {
      base.OnLevelChanged(level);
      CheckBoostStatusChanged();
    }

    private void CheckBoostStatusChanged()
    {
      // The event carries no data; it only signals that boost status may have changed.
      if(UpdateBoostStatus != null)
        UpdateBoostStatus();
    }

    public void TryStartHeroCraftTutorial()
    {
      // Starts the stage only when shared logic allows it and no tutorial is already running.
      if (_sharedLogic.Queries.CanStartHeroCraftTutorial() &&
          !_dataCenter.Tutorial.IsTutorActive)
      {
        _sharedLogic.Commands.StartTutorialStage("heroCrafting");
      }
    }
  }
}
