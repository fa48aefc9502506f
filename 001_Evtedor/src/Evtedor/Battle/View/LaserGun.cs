/*
 * Re-aims every position shot at the current target's box collider. It fires with the serialized
 * damage type and hit delay and ignores the position, type and delay passed in.
 */
using Elravan.Log;
using UnityEngine;

namespace Evtedor.Battle.View
{
    public class LaserGun : DefenseMapItem
	{
		[SerializeField]
		private int _hitDelay = 50;

		[SerializeField]
		private BattleEffectDamageType _type = BattleEffectDamageType.Unit;

		public LaserGun()
		{
			
		}

		public override void MakeShot(Vector3 pos, BattleEffectDamageType type, int hitDelay)
		{
			if (_targetCollider != null && _attackVisualizer != null)
			{
				RaycastHit hitInfo;
				Ray ray = new Ray(_attackVisualizer.EffectPos, (_targetCollider.bounds.center - _attackVisualizer.EffectPos).normalized);
				if (_targetCollider.Raycast(ray, out hitInfo, float.PositiveInfinity))
				{
					// Calls the base overload directly, so this override is not entered a second
					// time.
					base.MakeShot(hitInfo.point, _type, _hitDelay);
				}
			}
			else
			{
				Tracer.LogWarning("Can't find target collider on BeginAttack for object : " + (base.gameObject!=null? base.gameObject.name:null), TagType.VIEW);
			}
		}
	}
}
