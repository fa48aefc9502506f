/*
 * Runs a tower whose shooter is a separate soldier unit. In the idle state Init loads a soldier
 * prefab (the battle variant when battle is true), and CreateSoldier parents it to the look-at
 * controller's rotation point; any other state removes it. Shots are ray-cast from the soldier's
 * own visualizer and handed to the soldier's view, and material effects are mirrored onto it. The
 * soldier's animator follows the local island camera's level of detail through a subscription that
 * DestroySoldier removes. Idle rotation stores a random look point, and Update applies it every
 * frame.
 */
using System;
using System.Collections;
using Elravan.Log;
using Elravan.Resources;
using Elravan.Common.Resources;
using Evtedor.Common;
using Evtedor.Views.Behaviours;
using UnityEngine;
using Evtedor.Battle.Visualization;

namespace Evtedor.Battle.View
{
	public class SniperTower : DefenseMapItem
	{
		[SerializeField]
		private PrefabName _solderPrefab;

		[SerializeField]
		private PrefabName _battleSolderPrefab;

		private AttackVisualizer _solderAttackVisualizer;

		private GameObject _soldier;

		private UnitView _solderView;

		private Vector3 _curLookToPosition;

		private bool _mustUpdateCurLookToPosition;

		public string BattleUnitPrefabId
		{
			get
			{
				return _battleSolderPrefab.Name;
			}
		}

		public override void Init(BattleEffectManager effectManager, Evtedor.Fx.HealthBar healthBar, evtedor.battle.MapObjectDef def, int level, string stateId, bool battle = false)
		{
			base.Init(effectManager, healthBar, def, level, stateId, battle);
			if (stateId == "idle")
			{
				// The load finishes in the CreateSoldier callback, which clears _resource, so
				// OnDestroy disposes the handle only if that callback has not run.
				_resource = ResourceStorage.Instance.Get<GameObject>(battle ? BattleUnitPrefabId : _solderPrefab.Name);
				_resource.GetAsset(CreateSoldier);
			}
			else
			{
				DestroySoldier();
			}
		}

		/// <summary>
		/// The camera handler is unsubscribed before the view is dropped; with no soldier present,
		/// this only clears the fields.
		/// </summary>
		private void DestroySoldier()
		{
			if (_solderView != null && CameraManager.Instance != null)
			{
				GameCamera localCamera = CameraManager.Instance.GetCamera(Evtedor.Common.CameraType.LocalIsland);
				// Removal works because a delegate for the same instance and method compares equal
				// to the one added in CreateSoldier.
				localCamera.SwithToLow -= new Action<bool>(this._solderView.Animator.SwitchToLow);
			}
			if (_soldier != null)
			{
				Destroy(_soldier);
			}
			_soldier = null;
			_solderView = null;
			_solderAttackVisualizer = null;
		}

		private void CreateSoldier(GameObject prefab)
		{
			if (prefab == null)
			{
				throw new ArgumentNullException("prefab");
			}
			// Any earlier soldier is removed first, so repeated idle Inits leave only one.
			DestroySoldier();
			// The soldier is spawned at the rotation point and then parented to it, so it turns
			// with the gun.
			_soldier = Instantiate(prefab, _lookAtController.RotationPoint.transform.position, Quaternion.identity);
			_resource = null;
			if (_soldier == null)
			{
				throw new Exception("Could not instantiate soldier from prefab");
			}
			_soldier.transform.parent = _lookAtController.RotationPoint.transform;
			_solderView = _soldier.GetComponent<UnitView>();
			_solderAttackVisualizer = _soldier.GetComponent<AttackVisualizer>();
			if (_solderView == null)
			{
				return;
			}
			// A prefab without a UnitView is kept in place, but shots and material effects skip it
			// because they go through _solderView.
			_solderView.Init(_effectManager, false, -1);
			if (_solderView.Animator != null && CameraManager.Instance != null)
			{
				GameCamera localCamera = CameraManager.Instance.GetCamera(Evtedor.Common.CameraType.LocalIsland);
				// Matches the camera's current level of detail before subscribing to later
				// changes; IsHiLod false gives SwitchToLow(true).
				_solderView.Animator.SwitchToLow(!localCamera.IsHiLod);
				localCamera.SwithToLow += new Action<bool>(this._solderView.Animator.SwitchToLow);
				_solderView.SwitchAnimation(AnimationType.FirePrepare, null);
			}
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			DestroySoldier();
            if (_resource != null)
            {
                _resource.Dispose();
            }
            _resource = null;
		}

		public override void MakeShot(GameObject target, BattleEffectDamageType type, int hitDelay)
		{
			if (_targetCollider != null && _solderAttackVisualizer != null)
			{
				RaycastHit hitInfo;

				// The ray starts at the soldier's effect position rather than the tower's, so the
				// hit point fits where the soldier fires from.
				Ray ray = new Ray(_solderAttackVisualizer.EffectPos, (_targetCollider.bounds.center - _solderAttackVisualizer.EffectPos).normalized);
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

		/// <summary>
		/// Everything is delegated to the soldier, so with no soldier view the shot is neither
		/// animated nor visualized.
		/// </summary>
		public override void MakeShot(Vector3 pos, BattleEffectDamageType type, int hitDelay)
		{
			if (_solderView != null)
			{
				_solderView.MakeShot(pos, type, hitDelay);
			}
		}

		protected override void ApplyEffect(ref GameObject target, GameObject effectPrefab, Material material, bool apply)
		{
			if (_solderView != null)
			{
				_solderView.UseExtraMaterial(material, apply);
			}
			base.ApplyEffect(ref target, effectPrefab, material, apply);
		}

		public override void Dead(bool playSound = true)
		{
			base.Dead(playSound);
			DestroySoldier();
		}

		protected override IEnumerator RotateGun(float delay)
		{
			yield return new WaitForSeconds(delay);
			// Unlike the base class, a locked rotation ends the chain here without rescheduling.
			if (IsRotationLocked)
			{
				yield break;
			}
			if (_target == null)
			{
				if (_leftEdge.HasValue && _rightEdge.HasValue)
				{
					Vector3 dir = _leftEdge.Value - _rightEdge.Value;
					_curLookToPosition = _rightEdge.Value + dir.normalized * UnityEngine.Random.Range(0f, dir.magnitude);
				}
				else
				{
					// Without deploy edges, the look point has x and z chosen between -25 and 25
					// and y set to 0, for example (12, 0, -7).
					_curLookToPosition = new Vector3(UnityEngine.Random.Range(-25f, 25f), 0f, UnityEngine.Random.Range(-25f, 25f));
				}
				// Update applies the point only while this flag is set and there is no target; a
				// target clears the flag at the next run.
				_mustUpdateCurLookToPosition = true;
				StartCoroutine(RotateGun(UnityEngine.Random.Range(_minRotateDelay, _maxRotateDelay)));
			}
			else
			{
				_mustUpdateCurLookToPosition = false;
			}
			yield break;
		}

		public override void Update()
		{
			// base.Update tracks a present target and returns early when there is none, so the
			// idle point is used only in frames without a target.
			base.Update();
			if (_target == null && _lookAtController != null && _mustUpdateCurLookToPosition)
			{
				_lookAtController.LookAt(_curLookToPosition, false);
			}
		}

		private IResource<GameObject> _resource;
	}
}
