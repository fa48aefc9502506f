/*
 * Writes a progress value to the "_Progress" float of its renderer's material; BattleFlareEffect
 * uses it for its countdown visual.
 */
using UnityEngine;

namespace Evtedor.Battle.Fx
{
    class BattleProgressEffect : MonoBehaviour
    {
        [SerializeField]
        Renderer _progressRenderer;

        public void SetProgress(float progress)
        {
            _progressRenderer.material.SetFloat("_Progress", progress);
        }
    }
}
