/*
 * Runs a defensive map object's turret view. While there is no target, a coroutine started in
 * Start reschedules itself and turns the gun to random idle headings. Once SetTarget supplies a
 * target, Update aims the look-at controller at it every frame. A shot at a GameObject casts a ray
 * from the visualizer's effect position at the target's box collider and passes the hit point to
 * the position overload, which plays the fire animation and visualizes the shot. Rotation stops
 * while a freeze effect object exists or while Init saw a building or upgrade state.
 */
using System;
using System.Collections;
using Elravan.Audio;
using Elravan.Common.Resources;
using Elravan.Log;
using UnityEngine;
using Evtedor.Battle.Visualization;
using Evtedor.Common;
using Evtedor.Fx;
using evtedor.battle;

namespace Evtedor.Battle.View
{
	public class DefenseMapItem : MapItem
	{
		[SerializeField]
		protected AttackVisualizer _attackVisualizer;

		[SerializeField]
		protected LookAtControllerBase _lookAtController;

		[SerializeField]
		protected AnimatorBase _animator;

		[SerializeField]
		protected float _minRotateDelay = 6f;

		[SerializeField]
		protected float _maxRotateDelay = 10f;

		[SerializeField]
		protected float _minRotateAngle = 20f;

		[SerializeField]
		protected float _maxRotateAngle = 50f;

		protected Transform _target;

		protected Collider _targetCollider;

		private bool _isUpgrading;

		protected Vector3? _leftEdge;

		protected Vector3? _rightEdge;

		/// <summary>
		/// True while the inherited freeze effect object exists or Init set _isUpgrading; both idle
		/// rotation and target tracking are skipped then.
		/// </summary>
		protected bool IsRotationLocked
		{
			get
			{
				return _freeze != null || _isUpgrading;
			}
		}

		private void Start()
		{
			StartCoroutine(RotateGun(0f));
		}

		/// <summary>
		/// When both edges are set, idle rotation picks points on the segment between them instead
		/// of turning by a random angle.
		/// </summary>
		public void SetDeployEdges(Vector3 leftEdge, Vector3 rightEdge)
		{
			_leftEdge = leftEdge;
			_rightEdge = rightEdge;
		}

		public override void Init(BattleEffectManager effectManager, HealthBar healthBar, MapObjectDef def, int level, string stateId, bool battle = false)
		{
			base.Init(effectManager, healthBar, def, level, stateId, battle);
			if (_attackVisualizer != null)
			{
				_attackVisualizer.Init(effectManager);
			}
			// Recomputed on every Init, so initialising again with another state clears the lock.
			_isUpgrading = (stateId == "building" || stateId == "upgrade");
		}

		public override void SetTarget(Transform target)
		{
			_target = target;
			if (target == null)
			{
				_targetCollider = null;
				if (_animator != null)
				{
					_animator.StopAnimation();
				}
			}
			else
			{
				// Only a BoxCollider is looked up; if the target has none, _targetCollider stays
				// null and the GameObject overload of MakeShot logs a warning instead of shooting.
				_targetCollider = target.GetComponent<BoxCollider>();
			}
		}

		public virtual void MakeShot(GameObject target, BattleEffectDamageType type, int hitDelay)
		{
			if (_animator != null)
			{
				_animator.PlayAnimation(AnimationType.Fire, null, false);
			}

			if (_targetCollider != null && _attackVisualizer != null)
			{
				RaycastHit hitInfo;
				// The ray aims at the centre of the collider's bounds, and a hit gives a point on
				// the collider's surface; on a miss nothing is visualized, though the fire
				// animation has already been requested.
				Ray ray = new Ray(_attackVisualizer.EffectPos, (_targetCollider.bounds.center - _attackVisualizer.EffectPos).normalized);
				if (_targetCollider.Raycast(ray, out hitInfo, float.PositiveInfinity))
				{
					MakeShot(hitInfo.point, type, hitDelay);
				}
			}
			else
			{
				Tracer.LogWarning("Can't find target collider on BeginAttack for object : " + (base.gameObject!=null? base.gameObject.name:null), TagType.VIEW);
			}
		}

		public virtual void MakeShot(Vector3 pos, BattleEffectDamageType type, int hitDelay)
		{
			if (_animator != null)
			{
				_animator.PlayAnimation(AnimationType.Fire, null, false);
			}
			if (_attackVisualizer != null)
			{
				_attackVisualizer.VisualizeShot(pos, hitDelay, type);
			}
		}

		protected virtual IEnumerator RotateGun(float delay)
		{
			yield return new WaitForSeconds(delay);
			if (_lookAtController != null && !IsRotationLocked)
			{
				if (_leftEdge.HasValue && _rightEdge.HasValue)
				{
					// Example: a left edge at (10,0,0) and a right edge at (0,0,0) give dir
					// (10,0,0); a random length of 4 gives the look point (4,0,0), which always
					// lies between the two edges.
					Vector3 dir = _leftEdge.Value - _rightEdge.Value;
					Vector3 pos = _rightEdge.Value + dir.normalized * UnityEngine.Random.Range(0f, dir.magnitude);
					_lookAtController.LookAt(pos, false);
				}
				else
				{
					float angle = UnityEngine.Random.Range(_minRotateAngle, _maxRotateAngle);
					// Range with int arguments excludes the upper bound, so this returns 0 or 1,
					// mapped to -1 or +1 for the turn direction.
					int randomDir = UnityEngine.Random.Range(0, 2) * 2 - 1;
					_lookAtController.Rotate(randomDir * angle);
				}
			}
			// The chain reschedules itself only while there is no target; while a target is set it
			// ends here.
			if (_target == null)
			{
				StartCoroutine(RotateGun(UnityEngine.Random.Range(_minRotateDelay, _maxRotateDelay)));
			}
		}

		public virtual void Update()
		{
			if (_target == null)
			{
				return;
			}
			if (_lookAtController != null && !IsRotationLocked)
			{
				_lookAtController.LookAt(_target.position, false);
			}
		}
	}
}
