/*
 * A mine acting as a defense: its range runs from 0 to the def's trigger range, and CalculateDPS
 * gives the level's damage scaled by a stat modifier, plus an optional percentage skill bonus.
 */
using Elravan.Common;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Models
{
  public class MineModel : MapItemModel<MineDef, MineLevelDef>, IDefenseModel
  {

    public MineModel(MapItem item, MineDef mineDef, ISharedLogic sharedLogic, ITickScheduler tickScheduler, ObstaclesController obstaclesController, IDataCenter dataCenter)
      : base(item, mineDef, sharedLogic, tickScheduler, obstaclesController, dataCenter)
    {
    }

    public int MinRange
    {
      get { return 0; }
    }

    public int MaxRange
    {
      get { return Def.triggerRange; }
    }

    public float CalculateDPS(evtedor.battle.MapObjectStatsBoost skillModifiers = null)
    {
      var damage = (int)(LevelDef.damage * _statModifier.DamageModifier);

      var bonusDamage = 0;
      if (skillModifiers != null)
      {
        // Each step truncates to an integer: damage 50 with bonus 10 gives 55, and with bonus 3
        // gives 51.
        bonusDamage = (int)(damage * skillModifiers.damage / 100.0);
      }

      var fullDamage = damage + bonusDamage;
      return fullDamage;
    }
  }
}
