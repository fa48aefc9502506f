/*
 * Turns an attack into visible shots by handing projectiles to a BattleEffectManager. Each shoot
 * point pairs a spawn object with an optional muzzle effect. Init must run first to store the
 * manager and prepare the muzzle effects; if it has not, the GameObject overload of VisualizeShot
 * logs an error and returns. In Parallel mode every point fires on each call. In Sequential mode
 * one point fires per call and a cursor cycles through the array. A GameObject target is aimed at
 * by a raycast against its collider, while a Vector3 target is used directly as the endpoint.
 */
using UnityEngine;
using System;
using Evtedor.Battle.Fx;
using Elravan.Log;

namespace Evtedor.Battle
{
	public class AttackVisualizer : MonoBehaviour, IAttackVisualizer
	{
		[SerializeField]
		protected BattleProjectileType _attackType = BattleProjectileType.SimpleBullet;
		/// <summary>
		/// Chooses whether each call fires from all points or only from the next one in turn.
		/// </summary>
		[SerializeField]
		private ShootPointsType _pointsType;
		[SerializeField]
		private ShootPoint[] _shootPoints;
		private BattleEffectManager _effectManager;
		/// <summary>
		/// Index of the point that fires next in Sequential mode. Both VisualizeShot overloads
		/// share it, so mixing them still advances one cycle; with three points it goes 0, 1, 2, 0.
		/// </summary>
		private int _curShootPoint;

		/// <summary>
		/// Position of the first point's spawn object, or this object's own position when no points
		/// are set.
		/// </summary>
		public Vector3 EffectPos { get { return (_shootPoints.Length > 0) ? _shootPoints[0]._effectPoint.transform.position : transform.position; } }
		public BattleProjectileType ProjectileType { get { return _attackType; } }

		public void Init(BattleEffectManager effectManager)
		{
			_effectManager = effectManager;

			foreach (ShootPoint shootPoint in _shootPoints)
			{
				if (shootPoint._shotEffect != null)
				{
					// Each muzzle effect is initialised with no arguments here so it can later be
					// started per shot.
					shootPoint._shotEffect.Init(null, null, null);
				}
			}
		}

		public void VisualizeShot(GameObject target, int hitDelay, BattleEffectDamageType damageType)
		{
			if (target == null)
			{
				throw new ArgumentException();
			}

			// Without the manager no projectile can be launched, so the shot is dropped with an
			// error instead.
			if (_effectManager == null)
			{
				Tracer.LogError("Call AttackVisualizer.VisualizeShot before AttackVisualizer.Init", TagType.Battle);
				return;
			}

			if (_pointsType == ShootPointsType.Parallel)
			{
				VisualizeParallelShot(target, hitDelay, damageType);
			}
			else if (_pointsType == ShootPointsType.Sequential)
			{
				VisualizeShot(target, hitDelay, damageType, _shootPoints[_curShootPoint]._shotEffect, _shootPoints[_curShootPoint]._effectPoint);
				_curShootPoint++;
				// Wraps the cursor back to the first point after the last one has fired.
				if (_curShootPoint >= _shootPoints.Length)
				{
					_curShootPoint = 0;
				}
			}
		}

		/// <summary>
		/// Starts the point's muzzle effect, then casts a ray from the spawn point toward the
		/// centre of the target collider's bounds. A projectile is launched only if that ray hits,
		/// and it ends at the hit point on the surface rather than at the centre. A target without
		/// a collider gets the muzzle effect and a warning but no projectile.
		/// </summary>
		private void VisualizeShot(GameObject target, int hitDelay, BattleEffectDamageType damageType, BattleEffect shootEffect, GameObject effectPoint)
		{
			if (shootEffect != null)
			{
				shootEffect.StartEffect();
			}

			Collider targetCollider = target.GetComponent<Collider>();
			if (targetCollider != null)
			{
				RaycastHit hitInfo;
				Vector3 direction = (targetCollider.bounds.center - effectPoint.transform.position).normalized;
				Ray ray = new Ray(effectPoint.transform.position, direction);
				if (targetCollider.Raycast(ray, out hitInfo, Mathf.Infinity))
				{
					_effectManager.LaunchProjectile(effectPoint.transform.position, hitInfo.point, hitDelay, _attackType, damageType);
				}
			}
			else
			{
				Tracer.LogWarning("Can't find collider on attack target object : " + target.name, TagType.Battle);
			}
		}

		private void VisualizeParallelShot(GameObject target, int hitDelay, BattleEffectDamageType damageType)
		{
			// All muzzle effects start before any projectile is launched, even when the target
			// turns out to have no collider.
			foreach (ShootPoint shootPoint in _shootPoints)
			{
				if (shootPoint._shotEffect != null)
				{
					shootPoint._shotEffect.StartEffect();
				}
			}
			Collider targetCollider = target.GetComponent<Collider>();
			if (targetCollider != null)
			{
				RaycastHit hitInfo;
				// One raycast per point, so each projectile ends where its own line meets the
				// collider surface; a point whose ray misses launches nothing.
				foreach (ShootPoint shootPoint in _shootPoints)
				{
					Vector3 direction = (targetCollider.bounds.center - shootPoint._effectPoint.transform.position).normalized;
					Ray ray = new Ray(shootPoint._effectPoint.transform.position, direction);
					if (targetCollider.Raycast(ray, out hitInfo, Mathf.Infinity))
					{
						_effectManager.LaunchProjectile(shootPoint._effectPoint.transform.position, hitInfo.point, hitDelay, _attackType, damageType);
					}
				}
			}
			else
			{
				Tracer.LogWarning("Can't find collider on attack target object : " + target.name, TagType.Battle);
			}
		}

		/// <summary>
		/// Same mode handling as the GameObject overload, but aims at a fixed point with no
		/// collider lookup.
		/// </summary>
		public void VisualizeShot(Vector3 targetPoint, int hitDelay, BattleEffectDamageType damageType)
		{
			if (_pointsType == ShootPointsType.Parallel)
			{
				VisualizeParallelShot(targetPoint, hitDelay, damageType);
			}
			else if (_pointsType == ShootPointsType.Sequential)
			{
				VisualizeShot(targetPoint, hitDelay, damageType, _shootPoints[_curShootPoint]._shotEffect, _shootPoints[_curShootPoint]._effectPoint);
				_curShootPoint++;
				if (_curShootPoint >= _shootPoints.Length)
				{
					_curShootPoint = 0;
				}
			}
		}

		private void VisualizeShot(Vector3 targetPoint, int hitDelay, BattleEffectDamageType damageType, BattleEffect shotEffect, GameObject effectPoint)
		{
			if (shotEffect != null)
			{
				shotEffect.StartEffect();
			}
			_effectManager.LaunchProjectile(effectPoint.transform.position, targetPoint, hitDelay, _attackType, damageType);
		}

		private void VisualizeParallelShot(Vector3 targetPoint, int hitDelay, BattleEffectDamageType damageType)
		{
			foreach (ShootPoint shootPoint in _shootPoints)
			{
				if (shootPoint._shotEffect != null)
				{
					shootPoint._shotEffect.StartEffect();
				}
			}

			// Every point launches one projectile at the same target point with the same delay.
			foreach (ShootPoint shootPoint in _shootPoints)
			{
				_effectManager.LaunchProjectile(shootPoint._effectPoint.transform.position, targetPoint, hitDelay, _attackType, damageType);
			}
		}

		/// <summary>
		/// Inspector-set pair of a projectile spawn object and an optional muzzle effect.
		/// </summary>
		[Serializable]
		class ShootPoint
		{
			[SerializeField]
			public GameObject _effectPoint;
			[SerializeField]
			public BattleEffectMesh _shotEffect;
		}

		private enum ShootPointsType
		{
			Parallel,
			Sequential,
		}
	}
}
