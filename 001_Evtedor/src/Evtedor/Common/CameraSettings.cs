/*
 * On Start, registers this scene's ground collider, drag bounds and optional start look point with
 * the camera of its CameraType, which relies on CameraManager.Awake having already set the
 * instance. Without a manager it logs an error and registers nothing.
 */
using UnityEngine;
using Elravan.Log;

namespace Evtedor.Common
{
    public class CameraSettings : MonoBehaviour
    {
        [SerializeField] 
        private CameraType _cameraType;

		[SerializeField]
        private Collider _collider;

        [SerializeField]
        private Rect _boundsRect;

        [SerializeField]
        private Vector3 _startLookPoint;

        [SerializeField]
        private bool _useStartLookPoint = true;

		public void Start()
		{
			if (CameraManager.Instance == null)
			{
				Tracer.LogError("Cant setup ground layer for " + _cameraType + " camera manager is null", TagType.UI);
				return;
			}

			CameraManager.Instance.SetCollider(_cameraType, _collider);
            CameraManager.Instance.SetDragBounds(_cameraType, GetAbsoluteRect());
	        if (_useStartLookPoint)
	        {
				CameraManager.Instance.SetStartLookPoint(_cameraType, _startLookPoint);
	        }
		}

        /// <summary>
        /// The rect is relative to this object: world x is added to x and world z to y. Rect x 5 on
        /// an object at (10,0,20) gives x 15 and adds 20 to y.
        /// </summary>
        private Rect GetAbsoluteRect()
        {
			Rect absoluteRect = new Rect(_boundsRect);
			absoluteRect.x += gameObject.transform.position.x;
			absoluteRect.y += gameObject.transform.position.z;

            return absoluteRect;
        }
    }
}
