/*
 * Base for effects that last a limited time after an optional start delay. Init resolves the
 * action definition and converts the duration and delay from milliseconds to seconds. It also
 * records the start time and collects the particle components. StartEffect turns emission on and
 * fires OnEffectStarted after the delay. It schedules emission to stop early enough for particles
 * to fade out, then calls StopEffect at the total time. Update counts an optional progress display
 * down from 1 to 0 over the duration. IsComplete becomes true once the object is inactive.
 */
using System;
using Elravan.Log;
using UnityEngine;

namespace Evtedor.Battle.Fx {
	public abstract class BattleTimeEffect : BattleEffect {
		#region SerializedFields
		[SerializeField]
		private BattleProgressEffect _progressEffect;
		#endregion

		#region Fields
		private ParticleSystem[] _particles = new ParticleSystem[0];
		private MeshParticlesAnimator[] _meshParticles = new MeshParticlesAnimator[0];

		protected float _timeToDie;
		private float _startDelay;
		private float _startTime;
		private float _duration;
		#endregion

		#region Conctruct
		#endregion

		#region Interface
		#endregion

		#region Implementation
		#endregion

		protected abstract string DefId { get; }
		protected evtedor.battle.ActionDef Def { get; private set; }

		public override void Init(evtedor.battle.State state, haxe.root.Array args, evtedor.battle.actions.Action action) {
			// A definition carried by the action wins. Otherwise the definition registered under
			// the subclass's DefId is used.
			Def = action.def ?? state.defs.actions.@get(DefId) as evtedor.battle.ActionDef;
			base.Init(state, args, action);
			if (_progressEffect == null) {
				_progressEffect = GetComponentInChildren<BattleProgressEffect>();
			}

			_particles = gameObject.GetComponentsInChildren<ParticleSystem>(true);
			_meshParticles = gameObject.GetComponentsInChildren<MeshParticlesAnimator>(true);

			_duration = action.stats.duration;
			_duration /= 1000;
			_startTime = Time.time;
			_startDelay = Def.delay / 1000f;
			// For example, a 5000 ms duration with a 500 ms delay gives 5.5 seconds in total.
			_timeToDie = _duration + _startDelay;
		}

		public override void StartEffect() {
			// Camera shake is held off during base start and restored afterwards. OnEffectStarted
			// then shakes when the delay ends.
			bool tempShake = _cameraShake;
			_cameraShake = false;
			base.StartEffect();
			_cameraShake = tempShake;
			gameObject.SetActive(true);

			foreach(var particles in _meshParticles){
				particles.BeginAnimation();
			}

			foreach (ParticleSystem particles in _particles){
				var e = particles.emission;
				e.enabled = true;
			}

			if (_startDelay > 0) {
				StartCoroutine(WaitAndStart(_startDelay));
			} else {
				OnEffectStarted();
			}

			// With a total time of zero or less nothing is scheduled, and the effect runs until
			// StopEffect is called from outside.
			if (_timeToDie > 0) {
				foreach(var particles in _meshParticles){
					// Mesh particles end 1 second before removal, for example at 4.5 s of 5.5 s.
					// With a total of 1 s or less they are never ended by the timer.
					if (_timeToDie > 1) {
						StartCoroutine(StopEmission(particles, _timeToDie - 1));
					}
				}

				foreach (ParticleSystem particles in _particles) {
					// Emission stops one maximum particle lifetime before removal so the last
					// particles can die out. A 2 s lifetime and a 5.5 s total stop emission at 3.5
					// s.
					if (_timeToDie > particles.main.startLifetime.constantMax) {
						StartCoroutine(StopEmission(particles, _timeToDie - particles.main.startLifetime.constantMax));
					}
				}
				StartCoroutine(WaitAndRemove(_timeToDie));
			}
		}

		private System.Collections.IEnumerator StopEmission(ParticleSystem particles, float delay) {
			yield return new WaitForSeconds(delay);
			var e = particles.emission;
			e.enabled = false;
		}

		private System.Collections.IEnumerator StopEmission(MeshParticlesAnimator meshParticles, float delay) {
			yield return new WaitForSeconds(delay);
			meshParticles.EndAnimation();
		}

		public override void StopEffect() {
			base.StopEffect();
			OnEffectStopped();
			gameObject.SetActive(false);
		}

		/// <summary>
		/// Every stop path deactivates the object, so inactivity is what marks completion.
		/// </summary>
		public override bool IsComplete {
			get { return !gameObject.activeSelf; }
		}

		#region Private

		private System.Collections.IEnumerator WaitAndStart(float delay) {
			yield return new WaitForSeconds(delay);
			OnEffectStarted();
		}

		private System.Collections.IEnumerator WaitAndRemove(float delay) {
			yield return new WaitForSeconds(delay);
			StopEffect();
		}

		protected virtual void OnEffectStarted() {
			if (_cameraShake) {
				Common.CameraManager.Instance.ActiveCamera.GetComponent<Evtedor.Fx.CameraShake>().BeginShake();
			}
			if (_progressEffect != null) {
				_progressEffect.gameObject.SetActive(true);
			}
			PlaySound(SoundType.StartAfferDelay);
		}

		protected virtual void OnEffectStopped() {
		}

		/// <summary>
		/// Progress is 0 when the delay ends, 1 when the duration is over, and negative during the
		/// delay.
		/// </summary>
		protected float Progress
        {
			get { return (Time.time - (_startDelay + _startTime)) / _duration; }
        }

		protected virtual void Update() {

			if (_progressEffect == null) {
				//No progress effect => no progress processing
				return;
			}

			// For example, a start at 10 s with a 0.5 s delay and a 5 s duration gives 0.5 at 13
			// s, which shows 0.5 remaining.
			float progress = (Time.time - (_startDelay + _startTime)) / _duration;

			// The display is only active after OnEffectStarted. It hides itself once progress
			// reaches 1.
			if (progress > 0 && _progressEffect.gameObject.activeSelf) {
				if (progress < 1) {
					_progressEffect.SetProgress(1 - progress);
				} else {
					_progressEffect.gameObject.SetActive(false);
				}
			}
		}

		#endregion
	}
}
