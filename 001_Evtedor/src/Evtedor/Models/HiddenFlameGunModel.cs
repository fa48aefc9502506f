/*
 * Model for a hidden flame gun map item. It exposes the item's range bounds from its def and a
 * damage-per-second value that uses the stat modifier.
 */
using Evtedor.Services;
using Elravan.Common;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using evtedor.battle;
using lanvetor.evtedor.gameData;

namespace Evtedor.Models
{
	public class HiddenFlameGunModel : MapItemModel<HiddenFlameGunDef, TimeTowerLevelDef>, IDefenseModel
	{
		public HiddenFlameGunModel(MapItem item, HiddenFlameGunDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler, ObstaclesController obstaclesController, Services.ModelServices.IDataCenter dataCenter)
			: base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
		{
		}

		public int MinRange
		{
			get
			{
				return Def.minRange;
			}
		}

		public int MaxRange
		{
			get
			{
				return Def.maxRange;
			}
		}

		public float CalculateDPS(MapObjectStatsBoost skillModifiers = null)
		{
			// Level damage is scaled by the modifier and truncated toward zero. For example, 105 ×
			// 1.1 = 115.5 becomes 115 before the DPS calculation.
			int modifiedDamage = (int)(LevelDef.damage * _statModifier.DamageModifier);
			return DefTools.CalculateDPS(modifiedDamage, Def.attackTime, skillModifiers);
		}
	}

}
