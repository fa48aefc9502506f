/*
 * Exposes a neuro machinegun's range from its def and computes its damage per second.
 */
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using evtedor.battle;

namespace Evtedor.Models
{
	public class NeuroMachinegunModel : MapItemModel<NeuroMachinegunDef, TimeTowerLevelDef>, IDefenseModel
	{
		public NeuroMachinegunModel(MapItem item, NeuroMachinegunDef def, ISharedLogic sharedLogic, Elravan.Common.ITickScheduler tickScheduler, ObstaclesController obstaclesController, IDataCenter dataCenter) : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
		{
		}

		public int MinRange { get { return Def.minRange; } }
		public int MaxRange { get { return Def.maxRange; } }

        public float CalculateDPS(MapObjectStatsBoost skillModifiers = null)
        {
			// Level damage is scaled by the stat modifier and truncated to int. For example, 15
			// damage with modifier 1.1 gives 16.5, passed as 16; DefTools then applies attackTime
			// and any skill boosts.
			int damage = (int)(LevelDef.damage * _statModifier.DamageModifier);
            return DefTools.CalculateDPS(damage, Def.attackTime, skillModifiers);
        }
	}
}
