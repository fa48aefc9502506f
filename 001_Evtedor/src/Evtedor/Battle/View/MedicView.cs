/*
 * Chooses between damaging and healing each time a target is set. A target with a UnitView whose
 * IsAttacker is true gets the healing projectile type; any other target gets the damage type. The
 * attack visualizer is built lazily from every AttackVisualizer component, and while healing, Fire
 * animations are swapped for Healing.
 */
using UnityEngine;
using Evtedor.Battle.Visualization;

namespace Evtedor.Battle.View
{
	public class MedicView : UnitView
	{
		[SerializeField]
		private BattleProjectileType _damageProjectileType;

		[SerializeField]
		private BattleProjectileType _healingProjectileType;

		private MultitypeAttackVisualizer _multitypeAttackVisualizer;

		private bool _isDamaging;

		public MedicView()
		{
		}

		public override void SetTarget(Transform target, bool movingTarget)
		{
			UnitView ally = target.GetComponent<UnitView>();
			SwitchEffect(ally == null || !ally.IsAttacker);
			base.SetTarget(target, movingTarget);
		}

		protected override IAttackVisualizer AttackVisualizer
		{
			get
			{
				if (_multitypeAttackVisualizer == null)
				{
					// Built on first access and then cached; the cast in SwitchEffect depends on
					// this getter returning a MultitypeAttackVisualizer.
					_multitypeAttackVisualizer = new MultitypeAttackVisualizer(base.GetComponents<AttackVisualizer>());
				}
				return _multitypeAttackVisualizer;
			}
		}

		private void SwitchEffect(bool isEnemy)
		{
			_isDamaging = isEnemy;
			((MultitypeAttackVisualizer)AttackVisualizer).ProjectileType = (_isDamaging ? _damageProjectileType : _healingProjectileType);
		}

		public override void SwitchAnimation(AnimationType animationType, System.Action<AnimationType> onPlayed = null)
		{
			AnimationType animationType2 = animationType;
			if (animationType2 == AnimationType.Fire && !_isDamaging)
			{
				animationType2 = AnimationType.Healing;
			}
			base.SwitchAnimation(animationType2, onPlayed);
		}
	}
}
