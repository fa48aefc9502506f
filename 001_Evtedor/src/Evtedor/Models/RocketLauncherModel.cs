/*
 * Defense model for a rocket launcher map item. It exposes the def's minimum and maximum range and
 * computes damage per second from the level's damage scaled by the stat modifier, plus burst size,
 * attack time and burst reload.
 */
using Elravan.Common;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Evtedor.Services.ModelServices;

namespace Evtedor.Models
{
    public class RocketLauncherModel : MapItemModel<RocketLauncherDef, RocketLauncherLevelDef>, IDefenseModel
    {
        public RocketLauncherModel(MapItem item, RocketLauncherDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler, ObstaclesController obstaclesController, IDataCenter dataCenter) : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
        {

        }

        public int MinRange => Def.minRange;

        public int MaxRange => Def.maxRange;

        public float CalculateDPS(evtedor.battle.MapObjectStatsBoost skillModifiers = null)
        {
            // The cast truncates, so a damage of 10 with a modifier of 1.25 gives 12, not 12.5.
            var damage = (int)(LevelDef.damage * _statModifier.DamageModifier);
            return DefTools.CalculateDPS(damage, LevelDef.burst, Def.attackTime, Def.burstReload, skillModifiers);
        }
    }
}
