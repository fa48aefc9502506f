/*
 * Animates a resource transport. It flies along a TransportPath into a parking spot, waits with a
 * resource effect until tapped, then flies away and destroys itself. SetData must come before
 * Arrive, because cargo visibility reads ResourceTypes. Arrive builds the real path and starts
 * movement. Update steers along that path and slows near the end, unless a departure is already
 * requested without a stop. Depart starts leaving at once; if the pickup is still arriving, Update
 * starts the departure at the path end. OnClicked asks the storage checker which resources fit and
 * reports the result through Collect and StorageFilled.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;


using Evtedor.Fx;
using Evtedor.Battle.Visualization;
using Evtedor.Models;
using Evtedor.Services.ViewServices;
using Evtedor.Views.Common;
using Evtedor.Tools;
using Evtedor.Common;
using Evtedor.Views.Behaviours;


namespace Evtedor.Views
{
	public class PickupView : MonoBehaviour
	{
		/// <summary>
		/// Seconds before the resource effect returns after a tap that left the pickup uncollected.
		/// </summary>
		private const float _minEffectDelay = 5;
		/// <summary>
		/// Lowest movement speed, so slowing down never halts the pickup before its target.
		/// </summary>
		private const float _minSpeed = 0.1f;

		[SerializeField]
		private SkinMeshAnimator _animator;
		[Serializable]
		private class GameObjectData
		{
			public string Resource;
			public GameObject GameObject;
		}
		[SerializeField]
		private GameObjectData[] _cargo;
		[SerializeField]
		private float _arriveDelay = 1;
		[SerializeField]
		private float _arrivalDist = 5;
		[SerializeField]
		private float _speed;
		[SerializeField]
		private float _slowDownTime;
		[SerializeField]
		private float _degreesPerSec = 5;
		[SerializeField]
		private float _speedUpTime;
		[SerializeField]
		private float _departDelay = 1;
		[SerializeField]
		private float _departureTime = 5;

		private bool _collected;
		private bool _departing;
		private bool _readyToDepart;
		private bool _needToStop;

		public event Action<PickupView, string[]> Collect;
		public event Action<IEnumerable<string>> StorageFilled;

		/// <summary>
		/// Returns whether collection can go ahead, and splits the resources into those that fit
		/// and those whose storage is full.
		/// </summary>
		public delegate bool CanCollectTributeChecker(IEnumerable<string> resources, out IEnumerable<string> collectableResources, out IEnumerable<string> overfilledResources);

		/// <summary>
		/// _targetIndex is the path point currently steered toward; _index is the queue position
		/// that offsets the parking spot and staggers arrival and departure.
		/// </summary>
		private int _targetIndex;
		private int _index;

		private float _currentSpeed;
		private List<Vector3> _realPath;
		private Vector3 _departureDirection;

		private CanCollectTributeChecker _canCollectTributeChecker;

		public ResourceEffectsController ResourceEffectsController { get; private set; }

		public IEnumerable<string> ResourceTypes { get; private set; }

		public bool Arriving { get; private set; }

		public bool Slowdown { get; private set; }

		private Coroutine _effectDelayCoroutine;

		protected virtual void Awake()
		{
			ResourceEffectsController = GetComponent<ResourceEffectsController>();

			GameStateManager.GameStateChanged += OnGameStateChanged;
		}

		public void SetData(EffectsController fxController, CanCollectTributeChecker storageChecker, string[] resTypes)
		{
			ResourceTypes = resTypes;
			_canCollectTributeChecker = storageChecker;

			this.ResourceEffectsController.SetFxController(fxController);
		}

		public void Arrive(TransportPath path, int index, bool instantly)
		{
			if(path == null)
			{
				throw new Exception("Path isn't defined");
			}

			_collected = false;
			_index = index;

			_departureDirection = path.DepartureDirection;

			_realPath = new List<Vector3>();
			Vector3[] vertices = path.GetPath();

			// Keeps every vertex except the last, then replaces the end with three points along
			// the final segment. The path needs at least two vertices.
			for (int i = 0; i < vertices.Length - 1; i++)
			{
				_realPath.Add(vertices[i]);
			}

			// Distance covered when slowing evenly from _speed to zero over _slowDownTime.
			// Example: speed 10, slowdown 2 s, arrivalDist 5 and index 2 put pathEnd 10 units
			// before the last vertex, and the added points lie 20, 13 and 10 units before it.
			var distanceForSlownDown = _speed * _slowDownTime / 2;
			var direction = (vertices[vertices.Length-1] - vertices[vertices.Length-2]).normalized;

			Vector3 pathEnd = vertices[vertices.Length - 1] - direction * _arrivalDist * index;

			_realPath.Add(pathEnd - direction * distanceForSlownDown);
			_realPath.Add(pathEnd - direction * distanceForSlownDown * .3f);
			_realPath.Add(pathEnd);

			SetCargoEnable(true);

			// Instant arrival skips the flight: the pickup is placed at the end facing the final
			// direction, and the effect and idle animation start at once.
			if (instantly)
			{
				transform.position = _realPath[_realPath.Count-1];
				transform.rotation = Quaternion.LookRotation(direction);
				ResourceEffectsController.CreateEffect(EffectType.Resource, ResourceTypes);
				PlayAnimation(AnimationType.Idle, useRandomStart:true);
			}
			else
			{
				_targetIndex = 1;
				transform.position = _realPath[0];
				transform.rotation = Quaternion.LookRotation(Vector3.left);	// поворачиваем кабанчика носом направо, для имитации полета	
				// Flight begins after index * _arriveDelay seconds, so queued pickups arrive one
				// after another.
				StartCoroutine(OnArrivingStarted(index * _arriveDelay));
			}
		}

		void SetCargoEnable(bool enable)
		{
			foreach (GameObjectData data in _cargo)
			{
				// Only the cargo objects for the carried resources are shown.
				data.GameObject.SetActive(enable && ResourceTypes.Contains(data.Resource));
			}
		}

		public void Depart(int index, bool needToStop)
		{
			_readyToDepart = true;
			_needToStop = needToStop;

			// While the pickup is arriving, Update starts the departure once it reaches the path
			// end.
			if(!Arriving)
			{
				StartCoroutine(OnDepartingStarted(index * _departDelay));
			}
		}

		public virtual bool Collected
		{
			get
			{
				return _collected;
			}
			// Setting false shows the cargo again and re-creates the resource effect; setting true
			// hides the cargo.
			set
			{
				_collected = value;
				SetCargoEnable(!_collected);

				if (!_collected)
				{
					ResourceEffectsController.CreateEffect(EffectType.Resource, ResourceTypes);
				}
			}
		}

		private void PlayAnimation(AnimationType type, bool useRandomStart = false)
		{
			if (_animator != null && _animator.HasAnimation(type))
			{
				// Sound is muted outside location game states.
				_animator.PlayAnimation(type, null, useRandomStart, !GameStateTools.IsLocation(GameStateManager.GameState));
			}
		}

		IEnumerator OnArrivingStarted(float delay)
		{
			yield return new WaitForSeconds(delay);

			Arriving = true;
			PlayAnimation(AnimationType.Arrival);
		}

		IEnumerator OnDepartingStarted(float delay)
		{
			yield return new WaitForSeconds(delay);

			PlayAnimation(AnimationType.Departure);
			_departing = true;
			
			// The leaving animation follows after _speedUpTime and destruction after
			// _departureTime.
			StartCoroutine(OnSpeedingUpEnded());
			StartCoroutine(OnMovedAway());
		}

		IEnumerator OnSpeedingUpEnded()
		{
			yield return new WaitForSeconds(_speedUpTime);
			PlayAnimation(AnimationType.Leaving);
		}

		IEnumerator OnMovedAway()
		{
			yield return new WaitForSeconds(_departureTime);
			DestroyPickup();
		}

		void DestroyPickup()
		{
			_departing = false;
			Destroy(gameObject);
		}

		public virtual void OnClicked()
		{
			if (UiLockController.Locked)
			{
				return;
			}

			if (Collected)
			{
				return;
			}
			else
			{
				bool containerStorageEnough = false;
				IEnumerable<string> collectableResources = null;
				IEnumerable<string> overfilledResourcesNames = null;
				// With no checker set, containerStorageEnough stays false: the effect only comes
				// back later and StorageFilled receives null.
				if (_canCollectTributeChecker != null)
				{
					containerStorageEnough = _canCollectTributeChecker(ResourceTypes, out collectableResources, out overfilledResourcesNames);
				}

				// The effect is removed on every accepted tap and is re-created only by the paths
				// below.
				ResourceEffectsController.DestroyEffect(EffectType.Resource, ResourceTypes);

				if (!containerStorageEnough)
				{
					ShowEffectDelayed();
				}
				else
				{
					// When nothing is collectable and nothing is overfilled, the pickup is marked
					// collected and the method returns without raising either event.
					if (collectableResources.Count() <= 0 && overfilledResourcesNames.Count() <= 0)
					{
						Collected = true;
						return;
					}
					else
					{
						// Any overfilled resource keeps the pickup uncollected and its effect
						// comes back later, while Collect still reports the resources that fit.
						if (overfilledResourcesNames.Count() <= 0)
						{
							Collected = true;
						}
						else
						{
							ShowEffectDelayed();
						}

						if (Collect != null)
							Collect(this, collectableResources.ToArray());
					}
				}

				if (StorageFilled != null)
				{
					StorageFilled(overfilledResourcesNames);
				}
			}
		}

		private void ShowEffectDelayed()
		{
			// At most one delay runs at a time.
			if (_effectDelayCoroutine == null && ResourceTypes != null)
			{
				_effectDelayCoroutine = StartCoroutine(OnEffectDelayOver());
			}
		}

		IEnumerator OnEffectDelayOver()
		{
			yield return new WaitForSeconds(_minEffectDelay);

			_effectDelayCoroutine = null;
			// Skipped if the pickup was collected in the meantime.
			if (!_collected && ResourceTypes != null)
			{
				ResourceEffectsController.CreateEffect(EffectType.Resource, ResourceTypes);
			}
		}

		void OnDestroy()
		{
			StorageFilled = null;
			Collect = null;
			_canCollectTributeChecker = null;

			// Removing the handler from the static event stops it from referencing this destroyed
			// view.
			GameStateManager.GameStateChanged -= OnGameStateChanged;
		}

		void Update()
		{
			// Square of one frame's travel, compared with squared distances. Example: speed 10 at
			// 0.02 s per frame gives 0.04, so a point counts as reached within 0.2 units.
			var maxMove = Time.deltaTime * Time.deltaTime * _speed * _speed;
			// перемещаемся на базу
			if(Arriving)
			{
				Vector3 path = _realPath[_targetIndex] - transform.position;
				if (path.sqrMagnitude > maxMove)
				{
					// During slowdown, speed drops by _speed/_slowDownTime per second; the
					// Mathf.Max below keeps it at _minSpeed or more.
					_currentSpeed = Slowdown ? _currentSpeed -= Time.deltaTime * _speed / _slowDownTime : _speed;

					// The pickup turns toward the target at a limited rate and moves along its own
					// heading, so it curves rather than heading straight for the point.
					transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(path), _degreesPerSec * Time.deltaTime);
					Vector3 dir = transform.rotation * Vector3.forward;
					transform.position += dir.normalized * Mathf.Max(_currentSpeed, _minSpeed) * Time.deltaTime;
				}
				else if (_targetIndex < _realPath.Count - 1)
				{
					// Slowdown starts on reaching the slowdown point, and the stop animation on
					// reaching the point at 30 percent of that distance. A pending departure
					// without a stop skips both, and the pickup flies through.
					if (!_readyToDepart || _needToStop)
					{
						Slowdown = (_targetIndex >= _realPath.Count-3);
						if (_targetIndex >= _realPath.Count - 2)
						{
							PlayAnimation(AnimationType.Stop);
						}
					}
	
					_targetIndex++;
				}
				else
				{
					Arriving = false;
					_currentSpeed = 0;
					
					// An uncollected pickup shows its resource effect and waits.
					if (!Collected)
					{
						ResourceEffectsController.CreateEffect(EffectType.Resource, ResourceTypes);
					}
					else if (_readyToDepart)
					{
						// If it never slowed, it flew through and departs with no delay. A stopped
						// pickup departs through Depart with its staggered delay.
						if (!Slowdown)
						{
							_departing = true;
							Arriving = false;
							StartCoroutine(OnDepartingStarted(0));
						}
						else
						{
							Depart(_index, false);
						}
					}

					Slowdown = false;
				}
			}

			// улетаем с базы
			if (_departing)
			{
				// _departureDirection is fixed, so this check ends the departure only when its
				// squared length is at most one frame's squared travel. Otherwise the
				// _departureTime timer destroys the pickup.
				if (_departureDirection.sqrMagnitude > maxMove)
				{
					transform.position += _departureDirection.normalized * _speed * Time.deltaTime;
				}
				else
				{
					DestroyPickup();
				}
			}
		}

		private void OnGameStateChanged(GameState state)
		{
			// Uses the same location test as PlayAnimation to mute sound.
			if (_animator != null)
			{
				_animator.SetMuteSound(!GameStateTools.IsLocation(state));
			}
		}
	}
}
