/*
 * Plays a one-shot effect. On Start it finds the EffectMeshAnimator among its children, subscribes
 * to its completion and starts it. When the animation is done the object destroys itself, and
 * OnDestroy then unhooks the animator and raises OnFinish once.
 */
using System;
using Elravan.Log;
using Evtedor.Battle.Visualization;
using UnityEngine;

namespace Evtedor.Battle
{
    public class GlobalMapEffectMesh : MonoBehaviour
    {
        public event Action OnFinish;

        protected EffectMeshAnimator _meshAnimator;

        void Start()
        {
            _meshAnimator = GetComponentInChildren<EffectMeshAnimator>();
            // Without an animator the object never destroys itself, so OnFinish fires only when
            // something else destroys the object.
            if (_meshAnimator == null)
            {
                Tracer.LogError("GlobalMapEffectMesh has no EffectMeshAnimator Component", TagType.Battle);
                return;
            }
            _meshAnimator.OnDone += OnAnimDone;

            _meshAnimator.BeginAnimation();
        }

        void OnDestroy()
        {
            if (_meshAnimator != null)
                _meshAnimator.OnDone -= OnAnimDone;

            if (OnFinish != null)
                OnFinish();
            OnFinish = null;
        }

        protected void OnAnimDone()
        {
            Destroy(gameObject);
        }
    }
}
