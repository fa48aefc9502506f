/*
 * Drives a tank unit's view on top of the shared unit behaviour. Each frame the hull turns toward
 * its move destination and the tread texture scrolls while the tank moves. In LateUpdate the
 * turret aims at the current target, and the angle and side between turret and hull are measured.
 * SwitchAnimation uses that measurement to pick a front, back, left or right firing clip. Dying
 * without a retreat also spawns a destruction effect before the base death handling runs.
 */
using UnityEngine;
using Evtedor.Battle.Fx;
using Evtedor.Battle.Visualization;

namespace Evtedor.Battle.View
{
	public class TankView : UnitView
	{
		[SerializeField]
		private LookAtController _towerController;

		[SerializeField]
		private Renderer _treadRenderer;

		private float _treadRotation;
		private float _towerAngle;
		private float _towerSign;

		[SerializeField]
		private float _treadRotationSpeed = 0.3f;

		private Vector3 _zeroVector = Vector3.zero;

		private void Start()
		{
			// Signed yaw from the turret pivot toward the world origin. The cross product's up
			// component is positive when the direction lies to the right of forward, so direction
			// (1,0,0) gives +90 and (-1,0,0) gives -90.
			var defaultDirection = (Vector3.zero - _towerController.RotationPoint.transform.position).normalized;
			var sign = Mathf.Sign(Vector3.Dot(Vector3.up, Vector3.Cross(Vector3.forward, defaultDirection)));
			var defaultAngle = Vector3.Angle(Vector3.forward, defaultDirection);

			defaultAngle = defaultAngle * sign;

			_towerController.SetInitialAngle(defaultAngle);
		}

		public override void Update()
		{
			Move(Time.deltaTime);

			// Unlike the base Update, LookToTarget is not checked here, and the hull turns only
			// while moving. The tread offset grows by speed times frame time (0.3 × 0.02 s =
			// 0.006) and wraps to 0 once it passes 100.
			if (_isMoving && _lookAtController != null)
			{
				_lookAtController.LookAt(_moveTo, false);

				if (_treadRenderer != null)
				{
					_treadRenderer.material.SetFloat("_Scroll1", _treadRotation);
					_treadRenderer.material.SetFloat("_Scroll2", _treadRotation);
					_treadRotation += _treadRotationSpeed * Time.deltaTime;
					if (_treadRotation > 100)
					{
						_treadRotation = 0;
					}
				}
			}
		}

		public void LateUpdate()
		{
			if (_towerController != null)
			{
				var lookPoint = _moveTo;

				if (_target != null)
				{
					lookPoint = _target.position;
					if (_targetCollider != null && _target != null)
					{
						lookPoint = _targetCollider.center + _target.position;
					}

					_towerController.LookUpdate(_isMoving, lookPoint);
				}
				else
				{
					_towerController.LookUpdate(_isMoving, _zeroVector);
				}
			}

			if (_lookAtController == null)
			{
				return;
			}

			// Records the turret-to-hull angle and side for SwitchAnimation. With hull forward
			// (0,0,1) and turret (-1,0,0) the angle is 90° and the sign is positive, so a shot
			// plays FireLeft.
			_towerAngle = Vector3.Angle(_towerController.RotationPoint.transform.forward,
										_lookAtController.RotationPoint.transform.forward);

			_towerSign = Mathf.Sign(Vector3.Dot(Vector3.up,
												Vector3.Cross(_towerController.RotationPoint.transform.forward,
																_lookAtController.RotationPoint.transform.forward)));
		}

		public override void Dead(bool retreat)
		{
			if (retreat == false)
			{
				var concreteEffect =
					_effectManager.CreateBattleEffect(BattleEffectType.TankDestroyed,
														gameObject.transform.position,
														global::evtedor.battle.State.instance,
														null, new System.Collections.Generic.Dictionary<int, UnitView>() { { UnitId, this } },
														 new haxe.root.Array(
															 UnitId, true)
													);
				concreteEffect.StartEffect();
			}

			base.Dead(retreat);
		}

		public override void SwitchAnimation(AnimationType animationType, System.Action<AnimationType> onPlayed = null)
		{
			if (animationType == AnimationType.Fire)
			{
				if (_towerAngle <= 45f)
				{
					_animator.PlayAnimation(AnimationType.Fire);
				}
				else if (_towerAngle >= 135f)
				{
					_animator.PlayAnimation(AnimationType.FireBack);
				}
				else if (_towerSign < 0)
				{
					_animator.PlayAnimation(AnimationType.FireRight);
				}
				else
				{
					_animator.PlayAnimation(AnimationType.FireLeft);
				}
			}
			else if (animationType == AnimationType.FireRight)
			{
				_animator.StopAnimation();
			}
			else
			{
				base.SwitchAnimation(animationType, onPlayed);
			}
		}
	}
}
