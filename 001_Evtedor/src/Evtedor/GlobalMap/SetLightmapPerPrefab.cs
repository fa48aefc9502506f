using UnityEngine;

namespace Evtedor.GlobalMap
{
    /// <summary>
    /// Binds the lightmaps baked into a map prefab to its renderers once the prefab is shown.
    /// </summary>
    public class SetLightmapPerPrefab : MonoBehaviour
    {
        [SerializeField]
        private Renderer[] _renderers = new Renderer[0];

        /// <summary>
        /// Lightmaps are drawn only by the renderers; the stand-in host draws nothing, so here
        /// binding turns the baked renderers on.
        /// </summary>
        public void Initialize()
        {
            foreach (var renderer in _renderers)
            {
                renderer.enabled = true;
            }
        }
    }
}
