/*
 * Exposes a flame gun's minimum and maximum range from its definition, along with its damage per
 * second at the current level.
 */
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using Elravan.Common;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using evtedor.battle;

namespace Evtedor.Models
{
  public class FlameGunModel : MapItemModel<FlameGunDef, TimeTowerLevelDef>, IDefenseModel
  {
    public FlameGunModel(MapItem item, FlameGunDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler,
      ObstaclesController obstaclesController, IDataCenter dataCenter)
      : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
    {
    }

    public int MinRange
    {
      get { return Def.minRange; }
    }

    public int MaxRange
    {
      get { return Def.maxRange; }
    }

    public float CalculateDPS(MapObjectStatsBoost skillModifiers = null)
    {
      // Damage is scaled by the stat modifier and truncated to int before DefTools computes DPS.
      // For example, 100 × 1.237 = 123.7 becomes 123.
      var damage = (int)(LevelDef.damage * _statModifier.DamageModifier);
      return DefTools.CalculateDPS(damage, Def.attackTime, skillModifiers);
    }
  }
}
