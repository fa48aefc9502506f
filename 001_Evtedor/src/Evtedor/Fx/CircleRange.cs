/*
 * Shows a minimum and maximum range indicator. SetRange scales an inner and an outer circle from
 * the given ranges and sets the mesh's transparency factor. PlayHideAnimationAndDestroy plays the
 * "End" animation and destroys the object once it finishes. At quality level 0 the animator is
 * disabled and hiding destroys the object at once.
 */
using System.Collections;
using UnityEngine;

namespace Evtedor.Fx
{
    public class CircleRange : MonoBehaviour
    {
        /// <summary>
        /// Smallest scale used for the inner circle. It keeps a zero range from collapsing the
        /// scale to exactly zero.
        /// </summary>
        const float zero = 0.001f;

        [SerializeField]
        GameObject internalCircle;
        [SerializeField]
        GameObject externalCircle;
        [SerializeField]
        GameObject rangeMesh;

        [SerializeField]
        Animator _animator;

        void Awake()
        {
            if (QualitySettings.GetQualityLevel() == 0)
            {
                GetComponent<Animator>().enabled = false;
            }
        }
        
        public void SetRange(int minRange, int maxRange)
        {
            // Ranges are divided by 100 to get scale. For example, minRange 250 gives 2.5, while
            // minRange 0 drops to 0.001 and sets transparency to 1.
            var minRangeValue = minRange / 100f;
            var maxRangeValue = maxRange / 100f;

            if (minRangeValue <= zero)
            {
                minRangeValue = zero;
                SetTransparent(1);
            }
            else
            {
                SetTransparent(0);
            }
            
            if (internalCircle != null)
            {
                internalCircle.transform.localScale = Vector3.one * minRangeValue;
            }

            if (externalCircle != null)
            {
                externalCircle.transform.localScale = Vector3.one * maxRangeValue;
            }
        }

        void SetTransparent(float transparency)
        {
            if (rangeMesh != null)
            {
                SkinnedMeshRenderer skinnedMeshRenderer = rangeMesh.GetComponent<Renderer>() as SkinnedMeshRenderer;
                if (skinnedMeshRenderer != null)
                {
                    // The factor is set on the renderer's own material instance, so only this
                    // indicator is affected.
                    skinnedMeshRenderer.material.SetFloat("_TransparentFactor", transparency);
                }
            }
        }

        public void PlayHideAnimationAndDestroy()
        {
            if (QualitySettings.GetQualityLevel() == 0)
            {
                Destroy(gameObject);
                return;
            }

            _animator.Play("End");
            StartCoroutine(DestroyAfterPlay());
        }

        /// <summary>
        /// Waits at least one frame so that Play can take effect. It then loops until the layer-0
        /// state reaches normalizedTime 1 or the animator starts a transition.
        /// </summary>
        IEnumerator DestroyAfterPlay()
        {
            AnimatorStateInfo animState;
            do
            {
                yield return null;
                animState = _animator.GetCurrentAnimatorStateInfo(0);
            }
            while (animState.normalizedTime < 1.0f && !_animator.IsInTransition(0));

            Destroy(gameObject);
        }
    }
}
