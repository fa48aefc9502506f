/*
 * Keeps a defensive flamethrower hidden until it has a target. Gaining a target cancels any
 * pending hide and plays the pop-up animation if the gun is not already shown. Losing it starts a
 * coroutine that waits the definition's attack wait time and then plays the hide animation. Idle
 * rotation is stopped at Init and again whenever the target is cleared.
 */
using System.Collections;
using evtedor.battle;
using UnityEngine;
using Evtedor.Battle.Visualization;

namespace Evtedor.Battle.View
{
	public class HiddenFlamethrower : DefenseMapItem
	{
		public HiddenFlamethrower()
		{
		}

		public override void Init(BattleEffectManager effectManager, Evtedor.Fx.HealthBar healthBar, MapObjectDef def, int level, string stateId, bool battle = false)
		{
			base.Init(effectManager, healthBar, def, level, stateId, battle);
			_lookAtController.StopRotation();
			_def = def;
		}

		protected override void Awake()
		{
			base.Awake();
			if (!GameStateTools.IsFight(GameStateManager.GameState))
			{
				_animator.PlayAnimation(AnimationType.Idle, null, false);
			}
		}

		private IEnumerator HideFlamegun()
		{
			// attackWaitTime is divided by 1000, so it is taken as milliseconds: a value of 1500
			// waits 1.5 seconds.
			yield return new WaitForSeconds(_def.attackWaitTime / 1000f);
			_shown = false;
			_animator.PlayAnimation(AnimationType.Hide, null, false);
			yield break;
		}

		public override void SetTarget(Transform target)
		{
			_target = target;
			if (target == null)
			{
				_targetCollider = null;
				_hide = HideFlamegun();
				StartCoroutine(_hide);
				_lookAtController.StopRotation();
			}
			else
			{
				if (_hide != null)
				{
					StopCoroutine(_hide);
				}
				// _shown keeps the pop-up animation from replaying when the target changes while
				// the gun is already raised.
				if (!_shown)
				{
					_animator.PlayAnimation(AnimationType.Popup, null, false);
					_shown = true;
				}
				_targetCollider = target.GetComponent<BoxCollider>();
			}
		}

		protected override void OnDestroy()
		{
			_hide = null;
			StopAllCoroutines();
			base.OnDestroy();
		}

		private IEnumerator _hide;

		private bool _shown;

		private MapObjectDef _def;
	}
}
