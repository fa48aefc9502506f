/*
 * Shows the paratroops animation and hides itself after one clip length.
 */
using System.Collections;
using UnityEngine;

namespace Evtedor.Battle.Fx
{
    class BattleParatroopsEffect : BattleEffect
    {
        [SerializeField]
        Animation _animation;

        public override void StartEffect()
        {
            base.StartEffect();
            gameObject.SetActive(true);
            if (_animation != null)
            {
                // Without an assigned Animation the object stays active until StopEffect is
                // called.
                StartCoroutine(WaitAndRemove(_animation.clip.length));
            }
        }

        public override void StopEffect()
        {
			base.StopEffect();
            gameObject.SetActive(false);
        }

        IEnumerator WaitAndRemove(float delay)
        {
            yield return new WaitForSeconds(delay);
            StopEffect();
        }
    }
}
