/*
 * Draws a tesla tower's shot as a line bent into a parabolic arc, running from the attack effect
 * position to the hit point. The line appears after the hit delay and stays for the duration in
 * the tower's level definition. The base shot handling runs afterwards, including when no line
 * renderer is set.
 */
using System.Collections;
using UnityEngine;
using Assets.Evtedor.Utils;

namespace Evtedor.Battle.View
{
	public class TeslaTower : DefenseMapItem
	{
		[SerializeField]
		private LineRenderer _lightning;

		[SerializeField]
		private int _interpolationPoints = 5;

		public override void MakeShot(Vector3 pos, BattleEffectDamageType type, int hitDelay)
		{
			if (_lightning != null)
			{
				var dir = pos - _attackVisualizer.EffectPos;

				var length = dir.magnitude;
				dir.Normalize();

				var middlePoint = _attackVisualizer.EffectPos + dir * (length / 2.0f);
				// The arc height is an absolute y of 0.6 times the shot length, so a 10-unit shot
				// peaks at y 6. The samples step length/(points-1) along the straight line: 0,
				// 2.5, 5, 7.5 and 10 for five points.
				middlePoint.y = length * 0.6f;

				var ab = ParabolicUtils.GetParabolicAbc(_attackVisualizer.EffectPos, middlePoint, pos);

				_lightning.numPositions = _interpolationPoints;
				for (int point = 0; point < _interpolationPoints; point++)
				{
					var linePos = _attackVisualizer.EffectPos + dir * point * length / (_interpolationPoints - 1);
					var arcPos = ParabolicUtils.GetParabolicPosByLength(linePos, ab);

					_lightning.SetPosition(point, arcPos);

				}

				StartCoroutine(LightOn(hitDelay / 1000.0f));
			}
			base.MakeShot(pos, type, hitDelay);
		}

		private IEnumerator LightOn(float delay)
		{
			yield return new WaitForSeconds(delay);
			_lightning.enabled = true;

			var concreteEffectLevel =
				(evtedor.battle.MapObjectLevelDef)Definition.levels.@get(Level);
			var duration = concreteEffectLevel.duration;
			// Both delays are in milliseconds and are turned into seconds for WaitForSeconds.
			StartCoroutine(LightOff(duration / 1000.0f));
		}

		private IEnumerator LightOff(float delay)
		{
			yield return new WaitForSeconds(delay);
			_lightning.enabled = false;
		}
	}
}
