/*
 * Base for battle projectiles: Init records start, end and hit delay, Launch records the start
 * time, and subclasses call Hit to raise OnHit on arrival.
 */
using System;
using UnityEngine;
using Elravan.Log;

namespace Evtedor.Battle
{
	public class ProjectileBase : MonoBehaviour
	{
		public event Action OnHit;
        [SerializeField]
        private bool _reuse;
		public bool Reuse { get { return _reuse; } }
		public bool IsParticlesInited { get {return _particleSystem != null; } }

		protected Vector3 _startPos;
		protected Vector3 _endPos;
		protected float _hitDelay;

		protected bool _inited;
		protected bool _launched;

		protected float _shotTime;
		protected ProjectileParticleSystem _particleSystem;

		public void SetParticles(ProjectileParticleSystem prtclSystem)
		{
			_particleSystem = prtclSystem;
		}

		public virtual void Init(Vector3 startPos, Vector3 endPos, int hitDelay)
		{
			_startPos = startPos;
			_endPos = endPos;
			// hitDelay arrives in milliseconds and is kept in seconds, e.g. 500 becomes 0.5.
			_hitDelay = hitDelay / 1000f;
			_inited = true;
		}

		public virtual void Launch()
		{
			if (!_inited)
			{
				Tracer.LogWarning("Call ProjectileBase Launch before Init", TagType.Evtedor);
				return;
			}
			_launched = true;
			_shotTime = Time.time;
		}

		protected void Hit()
		{
			if (OnHit != null) OnHit();
		}

		private void OnDestroy()
		{
			if (_particleSystem != null)
			{
				// The attached particle system is unparented and destroyed along with this object,
				// and OnHit subscribers are dropped.
				_particleSystem.transform.SetParent(null);
				Destroy(_particleSystem.gameObject);
				_particleSystem = null;
			}
			OnHit = null;
		}
	}
}
