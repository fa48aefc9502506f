/*
 * Exposes a sniper tower's range limits from its definition and estimates its damage per second
 * from level data.
 */
using Elravan.Common;
using evtedor.battle;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Models
{
	public class SniperTowerModel : MapItemModel<TowerDef, TowerLevelDef>, IDefenseModel
	{
		public SniperTowerModel(MapItem item, TowerDef def, ISharedLogic sharedLogic,
			ITickScheduler tickScheduler, ObstaclesController obstaclesController, IDataCenter dataCenter)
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
            // Level damage is scaled by the stat modifier and truncated toward zero, so 15 × 1.3 =
            // 19.5 becomes 19, before DefTools combines it with the attack time and any skill
            // boosts.
            int dmg = (int)(LevelDef.damage * _statModifier.DamageModifier);
            return DefTools.CalculateDPS(dmg, Def.attackTime, skillModifiers);
        }
	}
}
