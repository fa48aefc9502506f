/*
 * Moves a projectile from start to end over the hit delay, either along a straight line or, when a
 * parabolic height is enabled, along a parabola through a raised midpoint. An optional tail is a
 * single particle in the shared ProjectileParticleSystem, and it is moved to the projectile each
 * frame. On arrival Hit is raised and the object is destroyed unless Reuse is set.
 */
using EditorShared;
using Elravan.Log;
using UnityEngine;
using Assets.Evtedor.Utils;

namespace Evtedor.Battle
{
	public class ProjectileObject : ProjectileBase
	{
		[SerializeField]
		private ConditionalFloat _parabolicHeight;
		[SerializeField]
		private ConditionalFloat _tailSize;

        private float _speed;
		private float _curDistance;
		private float _maxDistance;
		

		private Vector4 _parabolicAbc;
		private Vector3 _dir;
        private bool _done;

	    private Color32 _uniqueParticleColor;

		public override void Init(Vector3 startPos, Vector3 endPos, int hitDelay)
		{
			base.Init(startPos, endPos, hitDelay);
			_dir = (endPos - _startPos).normalized;
			_maxDistance = (endPos - _startPos).magnitude;
			// Speed in units per second from hitDelay in milliseconds: a distance of 10 over 500
			// ms gives 20. It is used only to aim ahead on the parabola.
			_speed = 1000 * _maxDistance / hitDelay;
		}

		public override void Launch()
		{
			base.Launch();
	        _curDistance = 0;
	        _done = false;
			if (_parabolicHeight.Condition)
			{
                Vector3 otherPointPosition =_startPos + _dir * (_maxDistance / 2);
                // The curve's middle point is lifted by the distance times the height value, e.g.
                // a distance of 10 and a value of 0.2 lift it by 2.
                otherPointPosition.y += _maxDistance * _parabolicHeight.Value;
                _parabolicAbc = ParabolicUtils.GetParabolicAbc(_startPos, otherPointPosition, _endPos);
			}
		    if (_tailSize.Condition)
		    {  
                var particleParams = new ParticleSystem.EmitParams()
		        {
                    startLifetime = _hitDelay, 
                    startSize = _tailSize.Value,          
                    position = _startPos, 
                    velocity = Vector3.zero,
                    startColor = Color.white
		        };
		        if (_particleSystem != null)
		        {
		            // Emit replaces the white start color with a unique id color, which is kept so
		            // this particle can be moved later.
		            _uniqueParticleColor = _particleSystem.Emit(particleParams);
		        }
		        else
		        {
                    Tracer.LogError("Particle system is undefined. Invoke SetParticles() before.", TagType.Evtedor);
		        }
		    }
            transform.forward = _dir;
		}

		public void Update()
		{
			if (_done || !_launched)
            {
                return;
            }
			// Progress is elapsed time over the delay, clamped to 1: with a 0.5 s delay, 0.25 s
			// gives half the distance.
			float progress = (Time.time - _shotTime) / _hitDelay;
			_done = progress >= 1;

			progress = _done ? 1 : progress;

			_curDistance = progress * _maxDistance;
	        Vector3 pos;
            Vector3 futurePos = Vector3.zero;
	        if (_parabolicHeight.Condition)
	        {
                pos = ParabolicUtils.GetParabolicPosByLength(_startPos, _endPos, _parabolicAbc, _curDistance);
                // moving object with parabolic trajectory gets aimed to future position
                futurePos = ParabolicUtils.GetParabolicPosByLength(_startPos, _endPos, _parabolicAbc, _curDistance + Time.smoothDeltaTime*_speed);
                transform.forward = (futurePos - pos).normalized;
	        }
	        else
	        {
	           pos = _startPos + _dir * _curDistance; 
	        }
            transform.position = pos;
            if (_particleSystem != null && _tailSize.Condition)
            {
                _particleSystem.SetParticlePosition(_uniqueParticleColor, transform.position);
            }
            
			if (_done)
			{
				Hit();
                if (!Reuse)
                {
                Destroy(gameObject);
            }
		}
		}
	}
}
