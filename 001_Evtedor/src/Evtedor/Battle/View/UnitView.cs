/*
 * Presents one battle unit. It moves its transform along timed segments, turns a look-at
 * controller toward the move point or the target, fires through an attack visualizer, shows health
 * and buff bars, and swaps materials or child effect objects for status effects. Move(from,
 * target, time, sleep) sets the speed and remaining time, and each Update then advances by the
 * frame delta. BeginAttack caches the aim point that MakeShot fires at. Every clip change goes
 * through SwitchAnimation, which also schedules or cancels a random-delay FunIdle coroutine.
 */
using System;
using System.Collections;
using System.Linq;

using UnityEngine;

using Elravan.Resources;
using Evtedor.Battle.Fx;
using Evtedor.Battle.Visualization;
using Evtedor.Fx;
using Elravan.Audio;
using evtedor.battle;
using Elravan.Utils;

namespace Evtedor.Battle.View
{
	public class UnitView: MonoBehaviour
	{
		public int SquadId { get; private set; }
		public int UnitId { get; private set; }
		public string Def { get; private set; }

		public bool IsAttacker
		{
			get { return SquadId >= 0; }
		}

		public bool LookToTarget { get; private set; }
		protected virtual IAttackVisualizer AttackVisualizer { get { return _attackVisualizer; } }
		public AnimatorBase Animator { get { return _animator; } }

		[SerializeField]
		protected AnimatorBase _animator;
		[SerializeField]
		private HealthBar _healthBar;
		[SerializeField]
		private bool _hideOnDeath = true;
		private BuffBar _buffBar;
		[SerializeField]
		private GameObject _glow;

		[SerializeField]
		private AttackVisualizer _attackVisualizer;
		[SerializeField]
		protected LookAtController _lookAtController;
		[SerializeField]
		private RenderHelper _renderHelper;
		[SerializeField]
		private Shader _alphaShader;

		public BattleAudio BattleAudio;

		private Common.Tasks.AudioData _audioData;
		private Common.Tasks.AudioData AudioData
		{
			get
			{
				if (_audioData == null)
				{
					_audioData = gameObject.GetComponent<Common.Tasks.AudioData>();
				}
				return _audioData;
			}
		}

		private Vector3 _direction;
		protected Vector3 _moveTo;
		/// <summary>
		/// Seconds left in the current move segment. When it reaches zero the unit snaps to
		/// _moveTo.
		/// </summary>
		private float _moveTime;
		private float _speed;
		protected bool _isMoving;

		public AnimationType _curAnimType;

		private float _curHealth;

		private GameObject _freeze;
		private GameObject _damageStun;
		private GameObject _burn;
		private GameObject _hitHeal;

		protected Transform _target;
		protected BoxCollider _targetCollider;

		private BattleFlareEffect _flare;
		protected BattleEffectManager _effectManager;
		/// <summary>
		/// Aim point set by UpdateTargetPos. MakeShot(GameObject) fires at this point rather than
		/// at its argument.
		/// </summary>
		protected Vector3 _targetPos;
		/// <summary>
		/// Set by the first Stop, so the deploy-zone facing is applied only once.
		/// </summary>
		private bool _lookPointInited;

		private float _minFunIdleDelay = 10.0f;
		private float _maxFunIdleDelay = 40.0f;
		private bool _movingTarget;
		/// <summary>
		/// Pending FunIdle coroutine, kept so it can be stopped. It is null when no FunIdle is
		/// scheduled.
		/// </summary>
		private IEnumerator _playFunIdleAfterDelay;

		/// <summary>
		/// The buff bar prefab loads asynchronously. Buff changes made before it arrives are queued
		/// and then replayed in the load callback. If the health bar was destroyed in the meantime,
		/// no buff bar is created.
		/// </summary>
		public void Init(BattleEffectManager effectManager, bool lookTarget, int unitId = -1)
		{
			UnitId = unitId;
			_effectManager = effectManager;

			if (AttackVisualizer != null)
			{
				AttackVisualizer.Init(_effectManager);
			}

			LookToTarget = lookTarget;

			SwitchAnimation(AnimationType.Idle);
			if (_healthBar != null)
			{
				_healthBar.Init(
					new Color(0.3046875f, 0.90234375f, 0.00390625f),
					new Color(0.96875f, 0.55859375f, 0.0f),
					new Color(0.8984375f, 0.27734375f, 0.11328125f));

				ResourceStorage.Instance.Get<GameObject>("BuffBar").GetAsset((asset) =>
				{
					if (_healthBar == null)
					{
						return;
					}
					_buffBar = asset.InstantiateInParent<BuffBar>(_healthBar.transform);

					foreach (var delayedBuffInfo in _delayedBuffInfoes)
					{
						this.SetBuffState(delayedBuffInfo.BuffId, delayedBuffInfo.Icon, delayedBuffInfo.Apply);
					}

					_delayedBuffInfoes.Clear();
				});
			}
		}

		/// <summary>
		/// Health starts full at 1.0, and the shared Init then runs with target looking enabled.
		/// </summary>
		public void Init(BattleEffectManager effectManager, string def, int squadId, int unitId, bool playSound)
		{
			_curHealth = 1.0f;

			SquadId = squadId;
			Def = def;

			if (playSound)
			{
				AudioData.Play(AudioLibrary.BattleSpawnUnit, AudioPriority.Create);
			}

			Init(effectManager, true, unitId);
		}

		public void SetupPreview()
		{
			if (_healthBar != null)
			{
				_healthBar.gameObject.SetActive(false);
			}

			if (_glow != null)
			{
				_glow.gameObject.SetActive(false);
			}

			_animator.SetPreviewMode();
			SwitchAnimation(AnimationType.Idle);
		}

		/// <summary>
		/// While moving, the unit looks at its move destination. When idle it looks at the target,
		/// shifted by the box collider's center if there is one. Without a target it does nothing.
		/// </summary>
		public virtual void Update()
		{
			Move(Time.deltaTime);

			if (!LookToTarget || _lookAtController == null)
			{
				return;
			}

			var target = _moveTo;

			if (!_isMoving && _target == null)
			{
				return;
			}

			if (!_isMoving && _target != null)
			{
				target = _target.position;
				if (_targetCollider != null)
				{
					target = _targetCollider.center + _target.position;
				}
			}

			_lookAtController.LookAt(target);
		}

		/// <summary>
		/// Each step moves at a fixed speed, so the last one may overshoot. The position is
		/// therefore snapped to _moveTo when the remaining time runs out.
		/// </summary>
		protected void Move(float deltaTime)
		{
			if (!_isMoving)
			{
				return;
			}

			_moveTime -= deltaTime;

			transform.Translate(_direction * _speed * deltaTime, Space.World);

			if (_moveTime <= 0)
			{
				transform.position = _moveTo;
				_isMoving = false;
			}
		}

		public virtual void MakeShot(GameObject target, BattleEffectDamageType type, int hitDelay)
		{
			//if last time we've moved and stopped at some position then in Move method
			//wasn't found target with its collider and _targetPos field was not initialized
			if (_movingTarget)
			{
				UpdateTargetPos();
			}

			MakeShot(_targetPos, type, hitDelay);
		}

		public virtual void MakeShot(Vector3 pos, BattleEffectDamageType type, int hitDelay)
		{
			SwitchAnimation(AnimationType.Fire);

			if (AttackVisualizer != null)
			{
				AttackVisualizer.VisualizeShot(pos, hitDelay, type);
			}
		}

		/// <summary>
		/// Casts a ray from the effect position toward the collider's bounds center and takes the
		/// surface point it hits, or the center on a miss. Without a collider or visualizer, the
		/// previous _targetPos is kept.
		/// </summary>
		private void UpdateTargetPos()
		{
			if (_targetCollider != null && AttackVisualizer != null)
			{
				var delta = _targetCollider.bounds.center - AttackVisualizer.EffectPos;

				var direction = delta.normalized;
				Ray ray = new Ray(AttackVisualizer.EffectPos, direction);
				RaycastHit hit;
				if (_targetCollider.Raycast(ray, out hit, float.PositiveInfinity))
				{
					_targetPos = hit.point;
				}
				else
				{
					_targetPos = _targetCollider.bounds.center;
				}
			}
			else
			{
				Elravan.Log.Tracer.LogWarning("Can't find target collider on BeginAttack for object : " + gameObject.name);
			}
		}

		public virtual void BeginAttack()
		{
			UpdateTargetPos();
			SwitchAnimation(AnimationType.FirePrepare);
		}

		/// <summary>
		/// Looking and movement stop first, so Update no longer turns or moves the unit. A retreat
		/// removes the object at once; otherwise the death clip's completion callback starts
		/// DestroyUnit.
		/// </summary>
		public virtual void Dead(bool retreat)
		{
			LookToTarget = false;
			_isMoving = false;
			_healthBar.gameObject.SetActive(false);

			if (retreat)
			{
				Destroy(gameObject);
			}
			else
			{
				SwitchAnimation(AnimationType.Death, (type) => DestroyUnit());
				AudioData.Play(Elravan.Audio.AudioLibrary.BattleObjectDestroyed, Elravan.Audio.AudioPriority.Default);
			}
		}

		private void DestroyUnit()
		{
			if (_hideOnDeath)
			{
				StartCoroutine(MoveUnderground());
			}
			else
			{
				Destroy(gameObject);
			}
		}

		/// <summary>
		/// Sinks the unit 0.5 units over one second of real time, so time scale does not slow it,
		/// and then destroys it.
		/// </summary>
		private IEnumerator MoveUnderground()
		{
			Renderer unitRenderer = null;

			if (_renderHelper != null)
			{
				unitRenderer = _renderHelper.GetRenderer();
			}

			if (unitRenderer != null)
			{
				unitRenderer.gameObject.layer = LayerMask.NameToLayer("Default");
			}

			float time = 1.0f;
			var startPos = transform.position;
			var endPos = new Vector3(transform.position.x, transform.position.y - 0.5f, transform.position.z);
			var start = Time.realtimeSinceStartup;
			while (Time.realtimeSinceStartup < start + time)
			{
				transform.position = Vector3.Lerp(startPos, endPos, (Time.realtimeSinceStartup - start) / time);
				yield return null;
			}

			// Unity's overloaded null check is false if the object was already destroyed during
			// the sinking.
			if (this != null)
			{
				Destroy(this.gameObject);
			}
		}

		public void SetHealth(float health)
		{
			_curHealth = health;
			_healthBar.SetCurrentValue(_curHealth);
		}

		public void UseExtraMaterial(Material extraMaterial, bool use)
		{
			_renderHelper.UseExtraMaterial(extraMaterial, use);
		}

		public void Shock(GameObject effectPrefab, Material extraMaterial, bool shocked)
		{
			if (_renderHelper != null && extraMaterial != null)
			{
				_renderHelper.UseExtraMaterial(extraMaterial, shocked);
			}
		}

		private struct DelayedBuffInfo
		{
			public readonly string BuffId;
			public readonly Texture Icon;
			public readonly bool Apply;
			public DelayedBuffInfo(string buffId, Texture icon, bool apply)
			{
				BuffId = buffId;
				Icon = icon;
				Apply = apply;
			}
		}
		
		private System.Collections.Generic.List<DelayedBuffInfo> _delayedBuffInfoes =
			new System.Collections.Generic.List<DelayedBuffInfo>();
		
		/// <summary>
		/// Calls made before the bar exists are queued in order and replayed by Init's load
		/// callback.
		/// </summary>
		public void SetBuffState(string buffId, Texture icon, bool apply)
		{
			if (_buffBar == null)
			{
				_delayedBuffInfoes.Add(new DelayedBuffInfo(buffId, icon, apply));
			}
			else if (apply)
			{
				_buffBar.AddBuff(buffId, icon);
			}
			else
			{
				_buffBar.RemoveBuff(buffId);
			}
		}

		/// <summary>
		/// The effect instance is created once and kept while applied. Removing it destroys the
		/// instance and clears the field, so the next apply creates a fresh one.
		/// </summary>
		public void HitHeal(GameObject effectPrefab, Material extraMaterial, bool apply)
		{
			if (_renderHelper != null && extraMaterial != null)
			{
				_renderHelper.UseExtraMaterial(extraMaterial, apply);
			}

			if (apply)
			{
				if (_hitHeal == null)
				{
					_hitHeal = effectPrefab.InstantiateInParent(transform);
				}
			}
			else if (_hitHeal != null)
			{
				Destroy(_hitHeal);
				_hitHeal = null;
			}
		}

		/// <summary>
		/// The animator stops only when the stun object is first created. Target looking stays off
		/// until the stun is removed.
		/// </summary>
		public void Stun(GameObject effectPrefab, Material extraMaterial, bool apply)
		{
			if (apply)
			{
				if (_damageStun == null)
				{
					_damageStun = effectPrefab.InstantiateInParent(transform);
					_animator.StopAnimation();
				}
			}
			else if (_damageStun != null)
			{
				Destroy(_damageStun);
				_damageStun = null;
			}

			LookToTarget = !apply;
		}

		public void Freeze(GameObject effectPrefab, Material extraMaterial, bool freezed)
		{
			ApplyEffect(ref _freeze, effectPrefab, extraMaterial, freezed);
			if (_freeze != null && !freezed)
			{
				Destroy(_freeze);
			}
			LookToTarget = !freezed;
		}

		/// <summary>
		/// The burn object is kept after removal, and only its mesh effect is stopped. A later burn
		/// restarts the same instance.
		/// </summary>
		public void Burn(GameObject effectPrefab, Material extraMaterial, bool burn)
		{
			ApplyEffect(ref _burn, effectPrefab, extraMaterial, burn);
			if (_burn != null)
			{
				var meshEffect = _burn.GetComponent<BattleEffectMesh>();
				if (burn)
				{
					meshEffect.Init(null, null, null);
					meshEffect.StartEffect();
				}
				else
				{
					meshEffect.StopEffect();
				}
			}
		}

		public void Heal(GameObject effectPrefab, Material extraMaterial, bool heal)
		{
			if (_renderHelper != null && extraMaterial != null)
			{
				_renderHelper.UseExtraMaterial(extraMaterial, heal);
			}
		}

		/// <summary>
		/// Both fades receive 1/duration, for example 0.5 for a two-second fade. The glow gets a
		/// temporary RenderHelper that fades it from clear to its material color. OnDeployed
		/// restores the default materials after the duration.
		/// </summary>
		public void FadeIn(float duration)
		{
			if (_renderHelper != null)
			{
				var renderHelper = _glow.AddComponent<RenderHelper>();
				renderHelper.Init(_glow.GetComponent<Renderer>(), _glow.GetComponent<Renderer>().material);
				var color = _glow.GetComponent<Renderer>().material.GetColor("_Color");
				renderHelper.AnimateColors(Color.clear, color, 1.0f / duration, false, null);
				_renderHelper.AnimateColors(Color.clear, Color.black, 1.0f / duration, false, _alphaShader);
				StartCoroutine(OnDeployed(duration));
			}
		}

		private IEnumerator OnDeployed(float delay)
		{
			yield return new WaitForSeconds(delay);
			var glowRenderHelper = _glow.GetComponent<RenderHelper>();
			if (glowRenderHelper != null)
			{
				glowRenderHelper.SetDefaultMaterial();
				Destroy(glowRenderHelper);
			}
			if (_renderHelper != null)
			{
				_renderHelper.SetDefaultMaterial();
			}
		}

		public void Select(bool selected)
		{
			if (_renderHelper != null)
			{
				if (selected)
				{
					_renderHelper.AnimateColors(Color.gray, Color.black, 2.0f, false, null);
				}
				else
				{
					_renderHelper.SetDefaultMaterial();
				}
			}
		}

		/// <summary>
		/// Creates the effect object under this transform only if none exists, so repeated applies
		/// keep one instance. The extra material is toggled either way, and destroying the object
		/// is left to callers.
		/// </summary>
		private void ApplyEffect(ref GameObject target, GameObject effectPrefab, Material extraMaterial, bool apply)
		{
			if (apply)
			{
				if (target == null)
				{
					target = effectPrefab.InstantiateInParent(transform);
				}
			}

			if (_renderHelper != null && extraMaterial != null)
			{
				_renderHelper.UseExtraMaterial(extraMaterial, apply);
			}
		}

		private void SetInitLookAtPoint(Vector3 deployZoneToLookAt)
		{
			_lookAtController.LookAt(deployZoneToLookAt, true);
			_lookPointInited = true;
		}

		/// <summary>
		/// Idle is set unless the current clip is Unknown or FunIdle, so a running or scheduled
		/// FunIdle is not cut off.
		/// </summary>
		public void Stop(Vector3 target, Vector3 deployZoneToLookAt)
		{
			_moveTo = target;
			transform.position = target;

			_isMoving = false;

			if (!_lookPointInited)
			{
				SetInitLookAtPoint(deployZoneToLookAt);
			}

			if (_curAnimType != AnimationType.Unknown && _curAnimType != AnimationType.FunIdle)
			{
				SwitchAnimation(AnimationType.Idle);
			}
		}

		/// <summary>
		/// time and sleepDuration are in milliseconds. For example, 4 units in 2000 ms gives 2
		/// units/s, and a 500 ms sleep advances 1 unit at once, leaving 1.5 s. Times below
		/// float.Epsilon are raised to it, which keeps the speed division finite. Walk restarts
		/// only if it is not already playing, so chained segments keep one walk clip.
		/// </summary>
		public void Move(Vector3 from, Vector3 target, float time, int sleepDuration)
		{
			if (_curAnimType != AnimationType.Walk)
			{
				_animator.StopAnimation();
			}

			if (time < float.Epsilon)
			{
				time = float.Epsilon;
			}

			_moveTime = time / 1000.0f;
			_moveTo = target;
			transform.position = from;
			var delta = target - from;
			_direction = delta.normalized;
			var distance = delta.magnitude;
			_speed = distance / time * 1000.0f;
			_isMoving = true;
			if (_curAnimType != AnimationType.Walk) {
				SwitchAnimation(AnimationType.Walk);
			}
			if (sleepDuration > 0)
			{
				Move(sleepDuration / 1000.0f);
			}
		}

		/// <summary>
		/// The target must not be null. movingTarget makes each MakeShot(GameObject) recompute the
		/// aim point.
		/// </summary>
		public virtual void SetTarget(Transform target, bool movingTarget)
		{
			_target = target;
			_targetCollider = target.GetComponent<BoxCollider>();
			_movingTarget = movingTarget;
		}

		public void CancelTarget()
		{
			_target = null;
			_targetCollider = null;
			_movingTarget = false;
		}

		/// <summary>
		/// Any previous flare is returned to its default parent and hidden before the new one is
		/// attached at the local origin.
		/// </summary>
		public void AttachMarker(BattleFlareEffect flare)
		{
			DisposeFlare();

			_flare = flare;
			_flare.transform.SetParent(transform);
			_flare.transform.localPosition = Vector3.zero;
		}

		/// <summary>
		/// Switching to Unknown schedules a FunIdle after a random delay. Any other clip except
		/// FunIdle cancels a pending one.
		/// </summary>
		public virtual void SwitchAnimation(AnimationType animationType, System.Action<AnimationType> onPlayed = null)
		{
			_animator.PlayAnimation(animationType, onPlayed);
			_curAnimType = animationType;

			if (_curAnimType == AnimationType.Unknown)
			{
				PlayFunIdleAfterRandomDelay();
			}
			else if (_curAnimType != AnimationType.FunIdle) // Important condition! Otherwise PlayFunIdleAfterRandomDelay causes animation twitch
			{
				StopFunIdleAfterRandomDelay();
			}
		}

		/// <summary>
		/// Deactivating the GameObject halts Update and coroutines. On resume, a unit still
		/// mid-move restarts Walk and catches up by sleepDuration milliseconds.
		/// </summary>
		public void Pause(bool pause, int sleepDuration)
		{
			gameObject.SetActive(!pause);

			if (!pause && _isMoving)
			{
				SwitchAnimation(AnimationType.Walk);
				Move(sleepDuration / 1000.0f);
			}
		}

		private void OnApplicationQuit()
		{
			_playFunIdleAfterDelay = null;
		}

		private void OnEnable()
		{
			if (_curAnimType == AnimationType.Unknown)
			{
				SwitchAnimation(AnimationType.FunIdle, (type) =>
				{
					SwitchAnimation(AnimationType.Idle);
				});
			}
			else
			{
				SwitchAnimation(AnimationType.Idle);
			}
		}

		private void OnDisable()
		{
			StopFunIdleAfterRandomDelay();
		}

		protected virtual void OnDestroy()
		{
			if (BattleAudio != null)
			{
				BattleAudio.Dispose();
			}

			DisposeFlare();
		}

		private void DisposeFlare()
		{
			if (_flare != null)
			{
				_flare.SetDefaultParent();
				_flare.gameObject.SetActive(false);
				_flare = null;
			}
		}

		public void SetFunAnimationDelays(float minDelay, float maxDelay)
		{
			_minFunIdleDelay = minDelay;
			_maxFunIdleDelay = maxDelay;
		}

		/// <summary>
		/// The delay is a float Random.Range between the bounds, 10 to 40 seconds by default. On an
		/// inactive object the enumerator is stored but not started, since coroutines cannot run
		/// there.
		/// </summary>
		private void PlayFunIdleAfterRandomDelay()
		{
			if (!_animator.HasAnimation(AnimationType.FunIdle))
			{
				return;
			}

			StopFunIdleAfterRandomDelay();

			var randomDelay = UnityEngine.Random.Range(_minFunIdleDelay, _maxFunIdleDelay);
			_playFunIdleAfterDelay = PlayFunIdleAfterDelay(randomDelay);
			if (gameObject.activeInHierarchy)
			{
				StartCoroutine(_playFunIdleAfterDelay);
			}
		}

		private void StopFunIdleAfterRandomDelay()
		{
			if (_playFunIdleAfterDelay != null)
			{
				StopCoroutine(_playFunIdleAfterDelay);
				_playFunIdleAfterDelay = null;
			}
		}

		private IEnumerator PlayFunIdleAfterDelay(float delay)
		{
			yield return new WaitForSeconds(delay);
			PlayFunIdleAnimation();
		}

		/// <summary>
		/// The field is cleared by hand because switching to FunIdle does not cancel the finishing
		/// coroutine. When the clip ends, its callback returns the unit to Idle.
		/// </summary>
		private void PlayFunIdleAnimation()
		{
			SwitchAnimation(AnimationType.FunIdle, (type) =>
			{
				SwitchAnimation(AnimationType.Idle);
			});
			_playFunIdleAfterDelay = null;
		}
	}
}
