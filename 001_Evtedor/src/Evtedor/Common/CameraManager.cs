/*
 * Keeps a static instance and a map from CameraType to GameCamera, which Awake fills from the
 * inspector list. Drag, zoom, look-point and bounds calls are forwarded to the camera chosen by
 * SetActiveCamera. Each registered camera's ZoomChanged event feeds UpdateFog, which turns the
 * active camera's normalized distance into linear fog distances on the FogData given through
 * SetFogData. LockCameraMovement blocks drag and zoom input but not programmatic moves. Awake must
 * run before callers such as CameraSettings.Start read Instance.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Assets.Scripts.Evtedor.Common;
using UnityEngine.EventSystems;
using Elravan.Log;

namespace Evtedor.Common
{
    public class CameraManager : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake by the last CameraManager to wake and null before that, which
        /// CameraSettings checks for.
        /// </summary>
        private static CameraManager _cameraInstance = null;

        /// <summary>
        /// Serializable so the pairs can be edited in the inspector; they are read once in Awake to
        /// fill _gameCameras.
        /// </summary>
        [Serializable]
        private class CameraPair
        {
            public GameCamera       GameCamera;
            public CameraType       CameraType = CameraType.LocalIsland;
        }
        [SerializeField]
        private List<CameraPair> _cameraList = new List<CameraPair>();
        private Dictionary<CameraType, GameCamera> _gameCameras = new Dictionary<CameraType,GameCamera>();

        [SerializeField]
        private Camera _uiCamera = null;

        [SerializeField]
        private Camera _uiEffectCamera = null;

        [SerializeField]
        private Camera _previewCamera = null;

        /// <summary>
        /// Null until SetActiveCamera succeeds; DragStart, DragEnd, DragMove, SetZoom and
        /// GetGroundCollision require it to be set.
        /// </summary>
        private GameCamera _activeCamera;
        private FogData _fogData = null;

        private bool _lockCameraMovement = false;

        public Camera UiCamera
        {
            get { return _uiCamera; }
        }
        public Camera PreviewCamera
        {
            get { return _previewCamera; }
        }

        public GameCamera ActiveGameCamera
        {
            get { return _activeCamera; }
        }

        public Camera ActiveCamera
        {
            get { return _activeCamera == null ? null : _activeCamera.GetComponent<Camera>(); }
        }

        public Camera UiEffectCamera
        {
            get { return _uiEffectCamera; }
        }

        public static CameraManager Instance
        {
            get
            {
                return _cameraInstance;
            }
        }

        void Awake()
        {
            _cameraInstance = this;

            // The first pair for each CameraType wins, and later duplicates are neither stored nor
            // subscribed. Every stored camera, active or not, raises ZoomChanged into UpdateFog,
            // which reads only the active one.
            foreach (var cameraPair in _cameraList)
            {
                if (!_gameCameras.ContainsKey(cameraPair.CameraType))
                {
                    _gameCameras.Add(cameraPair.CameraType, cameraPair.GameCamera);
                    cameraPair.GameCamera.ZoomChanged += UpdateFog;
                }
            }

            // The list is emptied after copying, so after Awake the dictionary is the only
            // registry.
            _cameraList.Clear();
        }

        public GameObject GetCameraGameObject(CameraType cameraType)
        {
            if (!_gameCameras.ContainsKey(cameraType)) return null;

            return _gameCameras[cameraType].gameObject;
        }

        public GameCamera GetCamera(CameraType cameraType)
        {
            if (!_gameCameras.ContainsKey(cameraType)) return null;

            return _gameCameras[cameraType];
        }


        public void SetCollider(CameraType cameraType, Collider cameraCollider)
        {
            if (!_gameCameras.ContainsKey(cameraType)) return;

            _gameCameras[cameraType].SetCollider(cameraCollider);
        }

        public void SetDragBounds(CameraType cameraType, Rect boundsRect)
        {
            if (!_gameCameras.ContainsKey(cameraType))
                return;
            _gameCameras[cameraType].SetDragBounds(boundsRect);
        }

        public void SetLookPoint(Vector3 lookpoint)
        {
            if (_activeCamera != null)
            {
                _activeCamera.SetCurLookPoint(lookpoint);
            }
        }

        /// <summary>
        /// Stores the point and moves that camera to it at once, whether or not it is the active
        /// camera.
        /// </summary>
        public void SetStartLookPoint(CameraType cameraType, Vector3 lookpoint)
        {
            if (!_gameCameras.ContainsKey(cameraType))return;

            if(_gameCameras[cameraType]!=null)
            {
                _gameCameras[cameraType].SetStartLookPoint(lookpoint);
                _gameCameras[cameraType].LookAtStartPoint();
            }
        }

        /// <summary>
        /// Does nothing until both fog data and an active camera exist. GetFogSettings gives 0 at
        /// the minimum distance and 1 at the maximum, so a distance of 60 in a 30..90 range passes
        /// 0.5.
        /// </summary>
        void UpdateFog()
        {
            if (_fogData == null || _activeCamera == null)
            {
                return;
            }

            _fogData.SetFogLinearByZoom(_activeCamera.GetFogSettings());
        }

        public void SetFogData(FogData fogData)
        {
            _fogData = fogData;
            UpdateFog();
        }

        /// <summary>
        /// Unknown types leave the current camera as it is. Otherwise every camera's GameObject
        /// except the chosen one is deactivated, so only the chosen one renders and runs
        /// FixedUpdate.
        /// </summary>
        public void SetActiveCamera(CameraType cameraType)
        {
            if (!_gameCameras.ContainsKey(cameraType))
            {
                return;
            }

            foreach (var cameraPair in _gameCameras)
            {
                cameraPair.Value.gameObject.SetActive(cameraPair.Key == cameraType);
            }

            _activeCamera = _gameCameras[cameraType];

            PhysicsRaycaster physicsRaycaster = _activeCamera.gameObject.GetComponent<PhysicsRaycaster>();
            if(physicsRaycaster != null)
            {
                // Limits event-system raycasts from this camera to the Active, Ground and
                // Interactive layers.
                physicsRaycaster.eventMask = LayerMask.GetMask("Active", "Ground", "Interactive");
            }
            // Brings the shadow projector and fog up to the new camera's current distance and look
            // point; the next zoom would otherwise be the first update.
            _activeCamera.SetShadowProjector();
            UpdateFog();
        }

        /// <summary>
        /// WorldToScreenPoint returns pixels as a Vector3, and the implicit conversion to Vector2
        /// drops the depth.
        /// </summary>
        public Vector2 GetCanvasPosition(Camera cam, Vector3 worldPosition)
        {
            return cam.WorldToScreenPoint(worldPosition);
        }

        public Vector3? GetGroundCollision(Vector2 position)
        {
            return _activeCamera.GetGroundCollision(position);
        }

        public void Initialize()
        {
            foreach (var camera in _gameCameras.Values)
            {
                camera.Initialize();
            }
        }

        public void Clear()
        {
            foreach (var camera in _gameCameras.Values)
            {
                camera.Clear();
            }
        }

        public void DragStart()
        {
            if (_lockCameraMovement)
            {
                return;
            }

            _activeCamera.DragStart();
        }

        public void DragEnd()
        {
            if (_lockCameraMovement)
            {
                return;
            }

            _activeCamera.DragEnd();
        }

        public void DragMove(Vector3 curMousePos, Vector3 mouseDelta)
        {
            if (_lockCameraMovement)
            {
                return;
            }

            _activeCamera.DragMove(curMousePos, mouseDelta);
        }

        public void Zoom(float value, Vector3 zoomPos, Vector3 posDelta)
        {
            // Applies the pointer movement as a drag before changing the target distance; the
            // actual distance eases toward the target in GameCamera.FixedUpdate.
            if (_lockCameraMovement || _activeCamera == null)
            {
                return;
            }

            _activeCamera.DragMove(zoomPos, posDelta);
            _activeCamera.Zoom(value);
        }

        /// <summary>
        /// Unlike Zoom, this ignores LockCameraMovement.
        /// </summary>
        public void SetZoom(float value)
        {
            _activeCamera.Zoom(value);
        }

        public void ResetCamera()
        {
            if (_activeCamera == null)
                return;

            // float.MaxValue times the zoom speed overflows to infinity, so GameCamera.Zoom clamps
            // the target to its maximum distance and the view eases fully out.
            _activeCamera.LookAtStartPoint();

            if (_activeCamera != null)
                _activeCamera.Zoom(float.MaxValue);
        }

        public MovementAnimation MoveCameraAnimated(Vector3 to, float time, bool withAcceleration = false)
        {
            // A positive time starts an animated move and returns its animation. Otherwise the
            // camera jumps to the point and null is returned, which is also the result when no
            // camera is active.
            if (_activeCamera != null)
            {
                if (time > 0)
                {
                    return _activeCamera.StartMoveAnimated(to, time, withAcceleration);
                }

                _activeCamera.SetCurLookPoint(to);
            }

            return null;
        }

        /// <summary>
        /// Only DragStart, DragEnd, DragMove and Zoom check this flag.
        /// </summary>
        public bool LockCameraMovement
        {
            get { return _lockCameraMovement; }
            set { _lockCameraMovement = value; }
        }
    }
}
