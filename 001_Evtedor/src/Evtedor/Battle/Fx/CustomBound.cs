using UnityEngine;

namespace Evtedor.Battle.Fx
{
    /// <summary>
    /// Bounds of an effect volume set by hand (e.g. the smoke cloud), instead of the ones computed
    /// from its renderers.
    /// </summary>
    public class CustomBound : MonoBehaviour
    {
        public Bounds m_bounds;
    }
}
