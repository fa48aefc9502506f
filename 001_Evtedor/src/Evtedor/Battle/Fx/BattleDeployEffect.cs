/*
 * Shows a squad arriving by transport and later leaving. Init reads the map definition for the
 * location given by SetLocation, places a "Transport" container and loads the transport prefab
 * asynchronously. Arrival plays only once both StartEffect has run and the prefab's
 * SkinMeshAnimator is available, whichever comes last. A later Retreat, usually from
 * BattleRetreatEffect matching SquadId, moves through the Start and Departure animations. Progress
 * is kept in boolean flags that IsComplete combines.
 */
using haxe.root;
using evtedor.battle;
using evtedor.battle.actions;
using Evtedor.Battle.Visualization;
using Evtedor.Common;
using Elravan.Resources;
using UnityEngine;

namespace Evtedor.Battle.Fx
{
	public class BattleDeployEffect : BattleEffect
	{
		private Vector3 _deployDirection;
		private Vector3 _deployLinePosition;
		private GameObject _transportContainer;
		private AnimatorBase _animator;
		/// <summary>
		/// Set by StartEffect; together with a loaded _animator it gates the Arrival animation.
		/// </summary>
		private bool _isStarted;
		private bool _isRetreating;
		private bool _isDeployed;
		/// <summary>
		/// Set only by the completion callback of a Departure animation.
		/// </summary>
		private bool _isRetreated;
		/// <summary>
		/// Set by Retreat; Departure needs both this and _isReadyToGo.
		/// </summary>
		private bool _timeToGo;
		private bool _isReadyToGo;
		private string _locationId;

		/// <summary>
		/// Read from args[3] in Init; BattleRetreatEffect picks the deploy effect whose SquadId
		/// matches its own argument.
		/// </summary>
		public int SquadId { get; private set; }

		/// <summary>
		/// Must be called before Init, which looks up the map definition by this id.
		/// </summary>
		public override void SetLocation(string locationId)
		{
			_locationId = locationId;
		}

		public override void Init(State state, Array args, Action def)
		{
			base.Init(state, args, def);
			var mapDef = state.defs.maps.get(_locationId) as MapDef;
			var skinMeshName = (args[0] as string);
			// A skin mesh listed in selfdeployed gets the resource name "None" instead of the
			// map's deploy transport.
			var transportName = mapDef.selfdeployed.indexOf(skinMeshName, 0) != -1
				? "None"
				: mapDef.deployTransport;
			var deployLinePosition = (args[1] as Vec2f);
			var deployDir = (args[2] as Vec2);

			// A missing position falls back to the effect's own position, and a missing direction
			// falls back to Vector3.left.
			_deployLinePosition = deployLinePosition != null ? new Vector3((float) deployLinePosition.x, 0, (float) deployLinePosition.y) : transform.position;
			_deployDirection = deployDir != null ? new Vector3(deployDir.x, 0, deployDir.y) : Vector3.left;
			SquadId = (int) args[3];

			_transportContainer = new GameObject("Transport");
			_transportContainer.transform.parent = transform;
			var transportResource = ResourceStorage.Instance.Get<GameObject>(transportName);
			// With no resource found, no callback ever arrives and _animator stays null, so
			// Arrival never plays.
			if (transportResource != null)
			{
				transportResource.GetAsset(OnTransportLoaded);
			}
		}

		public override void StartEffect()
		{
			base.StartEffect();
			_transportContainer.transform.position = _deployLinePosition;
			_transportContainer.transform.rotation = Quaternion.LookRotation(_deployDirection);
			_isStarted = true;
			// OnTransportLoaded also calls TryStartEffect, so Arrival starts on whichever of the
			// two calls happens second.
			TryStartEffect();
		}

		private void TryStartEffect()
		{
			if (_isStarted && _animator != null)
			{
				_animator.PlayAnimation(AnimationType.Arrival, OnArrived);
			}
		}

		/// <summary>
		/// If a retreat was requested while Arrival was playing, Departure starts at once.
		/// Otherwise the transport idles.
		/// </summary>
		private void OnArrived(AnimationType type)
		{
			_isDeployed = true;
			if (_isRetreating)
			{
				_animator.PlayAnimation(AnimationType.Departure, t => _isRetreated = true);
			}
			else
			{
				_animator.PlayAnimation(AnimationType.Idle);
			}
		}

		public void Retreat()
		{
			_timeToGo = true;
			// Without a loaded animator only _timeToGo is recorded. If the Start animation has
			// already finished, TryDepart departs and StartRetreat is skipped.
			if (_animator != null && !TryDepart())
			{
				StartRetreat();
			}
		}

		public void StartRetreat()
		{
			// Guards against a second retreat restarting the Start animation.
			if (_isRetreating || _isRetreated)
			{
				return;
			}

			_isRetreating = true;

			if (_animator != null)
			{
				// While Arrival is still playing nothing starts here; OnArrived sees _isRetreating
				// and plays Departure itself.
				if (!_animator.IsPlaying)
				{
					_animator.PlayAnimation(AnimationType.Start,
						t =>
						{
							_isReadyToGo = true;
							if (!TryDepart())
							{
								_animator.PlayAnimation(AnimationType.Idle);
							}
						});
				}
				else if (_isDeployed)
				{
					_animator.PlayAnimation(AnimationType.Idle);
				}
			}
		}

		private bool TryDepart()
		{
			// Departure needs both the finished Start animation and a Retreat call, so whichever
			// of the two comes last triggers it.
			if (_isReadyToGo && _timeToGo)
			{
				_animator.PlayAnimation(AnimationType.Departure, t => _isRetreated = true);
				return true;
			}
			return false;
		}

		public override bool IsComplete
		{
			// Stays false while a retreat is under way, and becomes true again once Departure
			// completes.
			get { return _isDeployed && (_isRetreated || !_isRetreating); }
		}

		private void OnTransportLoaded(GameObject prefab)
		{
			if(prefab != null)
			{
				// The animator is looked up on the new instance, so the prefab must carry a
				// SkinMeshAnimator for Arrival to play.
				var transport = prefab.InstantiateInParent(_transportContainer.transform, false);
				_animator = transport.GetComponent<SkinMeshAnimator>();
			}
			else
			{
				//this is a hack so deploy will not freeze
				_isDeployed = true;
			}
			TryStartEffect();
		}
	}
}
