/*
 * Fires a projectile as one particle with a straight velocity that covers start to end in the hit
 * delay, and raises Hit from a coroutine when that delay ends; the object itself is not destroyed
 * here.
 */
using System.Collections;
using UnityEngine;
using Elravan.Log;

namespace Evtedor.Battle
{
    public class ProjectileParticles : ProjectileBase
    {
        [SerializeField]
        private float _size = 0.17f;
                
        public override void Launch()
        {
            base.Launch();

            var direction = (_endPos - _startPos).normalized;
            // A distance of 6 with a 0.5 s delay gives a speed of 12 units per second.
            var speed = (_endPos - _startPos).magnitude / _hitDelay;
			if (_particleSystem != null)
            {
			    _particleSystem.Emit(_startPos, direction * speed, _size, _hitDelay);
            }
            else
            {
                Tracer.LogError("ProjectileParticles on GameObject : " + name + " hasn't got particleSystem", TagType.Evtedor);
            }

            // Stopping coroutines first cancels a pending Hit from an earlier launch.
            StopAllCoroutines();
            StartCoroutine(OnHitDelayOver(_hitDelay));
		}

        private IEnumerator OnHitDelayOver(float hitDelay)
        {
            yield return new WaitForSeconds(hitDelay);
				
            Hit();
        }
    }
}
