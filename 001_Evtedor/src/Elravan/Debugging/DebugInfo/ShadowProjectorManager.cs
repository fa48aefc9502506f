using UnityEngine;

namespace Elravan.Debugging.DebugInfo
{
    /// <summary>
    /// Keeps the shadow projector object over the point the camera looks at and scales it with the
    /// camera's zoom: factor 0 is the nearest zoom, 1 the farthest.
    /// </summary>
    public class ShadowProjectorManager : MonoBehaviour
    {
        [SerializeField]
        private GameObject _projector;
        [SerializeField]
        private Vector3 _offset;
        [SerializeField]
        private float _nearScale = 1f;
        [SerializeField]
        private float _farScale = 1f;

        public void SetActive()
        {
            _projector.SetActive(true);
        }

        public void SetZoomFactor(float factor)
        {
            _projector.transform.localScale = Vector3.one * Mathf.Lerp(_nearScale, _farScale, factor);
        }

        public void SetLookPoint(Vector3 lookPoint)
        {
            _projector.transform.position = lookPoint + _offset;
        }
    }
}
