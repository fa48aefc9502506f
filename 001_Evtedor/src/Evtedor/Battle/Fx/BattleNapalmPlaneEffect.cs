/*
 * Flies a plane animation and drops timed projectiles onto targets. Init schedules one coroutine
 * per target from the argument arrays and the action delay. StartEffect plays the plane animation
 * from a remembered start position. Update calls StopEffect once the animation ends, which hides
 * the object and puts the plane back.
 */
using evtedor.battle;
using evtedor.battle.actions;
using System.Collections;
using System.Collections.Generic;
using haxe.root;
using UnityEngine;

namespace Evtedor.Battle.Fx
{
    public class BattleNapalmPlaneEffect : BattleEffect
    {
        const int _projectileDelay = 800;
        [SerializeField]
        Animation _animation;
        [SerializeField]
        Transform _projectilesPoint;
        [SerializeField]
        GameObject _projectilePrefab;

        Vector3 _deployDirection;
        Vector3 _initPlanePos;
        bool _stopped = false;

        public override void Init(State state, Array args, Action action)
        {
            // Activated first, since Unity cannot start coroutines on an inactive object.
            gameObject.SetActive(true);
            var delay = action.def.delay;
            _deployDirection = Vector3.left;
            Array targets = null;
            Array launchTimes = null;
            if (args.length > 0)
            {
                targets = args[0] as Array;
            }
            if (args.length > 1)
            {
                launchTimes = args[1] as Array;
            }
            
            // Targets and launch times are paired by index. A missing targets array makes this
            // loop throw.
            for (int i = 0; i < targets.length; i++)
            {
                var target = targets.__unsafe_get(i) as Vec2f;
                var launchTime = (int)launchTimes.__unsafe_get(i);
                // Integer division. For example, delay 1000 and launchTime 2600 give 200.
                var calculatedDelay = (launchTime - delay) / 8;
                if (target != null)
                {
                    // Spawns after (1000 + 200 - 800) / 1000 = 0.4 s and passes 800 + 2600 - 1000
                    // - 200 = 2200 ms. Spawn time plus this value always equals launchTime. Null
                    // targets are skipped.
                    StartCoroutine(CreateProjectile((delay + calculatedDelay - _projectileDelay) / 1000.0f, _projectileDelay + launchTime - delay - calculatedDelay, new Vector3((float)target.x, 0, (float)target.y)));
                }
            }
        }

        private IEnumerator CreateProjectile(float delay, int projectileDelay, Vector3 target)
        {
            yield return new WaitForSeconds(delay);
            var projectile = _projectilePrefab.InstantiateInParent<ProjectileObject>(transform, false);
            if (projectile != null)
            {
                projectile.gameObject.SetActive(true);
                projectile.transform.position = _projectilesPoint.position;
                projectile.Init(_projectilesPoint.position, target, projectileDelay);
                projectile.Launch();
            }
        }

        public override void StartEffect()
        {
            _stopped = false;
            base.StartEffect();
            gameObject.SetActive(true);
            transform.rotation = Quaternion.LookRotation(_deployDirection);
            // Saved so StopEffect can return the plane here and a later start replays from the
            // same spot.
            _initPlanePos = _animation.transform.position;
            _animation.gameObject.SetActive(true);
            _animation.Play();
        }

        void Update()
        {
            // The flag keeps StopEffect from running every frame after the animation ends.
            if (_stopped || _animation.isPlaying)
            {
                return;
            }
            StopEffect();
        }

        /// <summary>
        /// Does not call the base, so no Stop sound plays. Deactivating the object also halts any
        /// projectile coroutines still waiting.
        /// </summary>
        public override void StopEffect()
        {
            _stopped = true;
            _animation.gameObject.SetActive(false);
            _animation.transform.position = _initPlanePos;
            gameObject.SetActive(false);
        }
    }
}
