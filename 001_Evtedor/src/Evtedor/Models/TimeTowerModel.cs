/*
 * Exposes a time tower's range limits from its tower definition and estimates damage per second
 * with its own level definition type.
 */
using Elravan.Common;
using evtedor.battle;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Models
{
	public class TimeTowerModel : MapItemModel<TowerDef, TimeTowerLevelDef>, IDefenseModel
	{
		public TimeTowerModel(MapItem item, TowerDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler, ObstaclesController obstaclesController, IDataCenter dataCenter)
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
            // Truncation happens after scaling, so damage 10 with modifier 1.25 gives 12, not
            // 12.5, before DefTools applies the attack time and skill boosts.
            int dmg = (int)(LevelDef.damage * _statModifier.DamageModifier);
            return DefTools.CalculateDPS(dmg, Def.attackTime, skillModifiers);
        }
	}
}
