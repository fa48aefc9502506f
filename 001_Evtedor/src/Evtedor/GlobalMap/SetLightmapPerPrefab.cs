using UnityEngine;

namespace Evtedor.GlobalMap
{
    /// <summary>
    /// Turns on the renderers that carry the lightmaps baked into a map prefab, once the prefab
    /// has been placed and its level is shown.
    /// </summary>
    public class SetLightmapPerPrefab : MonoBehaviour
    {
        [SerializeField]
        private Renderer[] _renderers = new Renderer[0];

        public void Initialize()
        {
            foreach (var renderer in _renderers)
            {
                renderer.enabled = true;
            }
        }
    }
}
