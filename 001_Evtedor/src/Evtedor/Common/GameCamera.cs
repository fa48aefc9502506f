/*
 * Drives a perspective camera placed _curDistance back from a look point along _lookDirection. A
 * drag moves the look point by the offset between two ground-collider hits and leaves a velocity
 * that FixedUpdate decays as inertia. Zoom only sets a target distance; FixedUpdate eases toward
 * it and updates the field of view, LOD flag, zoom listeners and position. Every position change
 * goes through SetCurLookPoint, which clamps the point into drag bounds rotated 45 degrees and
 * widened when zoomed in, then refreshes the shadow projector. Initialize must run first, because
 * it finds the Camera and calibrates UI scaling.
 */
using System;
using UnityEngine;
using Elravan.Log;
using UnityEngine.EventSystems;
using Elravan.Debugging.DebugInfo;

namespace Evtedor.Common
{
    public class GameCamera : MonoBehaviour
    {
        [SerializeField]
        private float _minDistance = 30f;

        [SerializeField]
        private float _maxDistance = 90f;

        [SerializeField]
        private float _minFov = 25f;
        [SerializeField]
        private float _maxFov = 25f;

        [SerializeField]
        private float _defaultDistance = 90f;

        [SerializeField]
        private float _minDistanceOffset = 10f;

        [SerializeField]
        private float _zoomSpeed = 120f;

        [SerializeField]
        private float _zoomLerpFactor = 0.1f;
        [SerializeField]
        private float _zoomOffsetLerpFactor = 0.01f;

        [SerializeField]
        private float _zoomPrecision = 1;

        [SerializeField]
        private Vector3 _lookDirection = Vector3.down;

        [SerializeField]
        private float _boundScaleFactor = 1.35f;

        /// <summary>
        /// Fractions of the measured UI scale span: the corrector maps the raw span onto the part
        /// of it between these two values.
        /// </summary>
        [SerializeField, Range(0f, 1f)]
        private float _minUIScaleRatioScale;

        [SerializeField, Range(0f, 1f)]
        private float _maxUIScaleRatioScale = 1f;

        /// <summary>
        /// Distances below this set IsHiLod. Crossing it in either direction raises SwithToLow with
        /// the negated flag, so the event gets true when moving out and false when moving in.
        /// </summary>
        [SerializeField]
        private float _lodSwitchDistance;
        public bool IsHiLod { get; private set; }

        private float _minUIScaleRatio;
        private float _maxUIScaleRatio;
        private float _uiScaleRange;

        private Camera _camera;

        private Vector3 _curPosition;
        private Vector3 _velocity;
        /// <summary>
        /// True after a drag ends fast enough; UpdateMove keeps moving the look point until the
        /// velocity decays.
        /// </summary>
        private bool _underInertia;

        /// <summary>
        /// _curDistance positions the camera, and each fixed step UpdateZoom lerps it toward
        /// _targetDistance, which Zoom sets.
        /// </summary>
        private float _curDistance;
        private float _targetDistance;

        /// <summary>
        /// Set when a zoom reaches the minimum. Once the lerp settles, UpdateZoom moves the target
        /// out to min plus _minDistanceOffset, so the camera eases back from the limit.
        /// </summary>
        private bool _minZoomed;

        private Collider _groundCollider;
        private ShadowProjectorManager _shadowProjectorManager;

        /// <summary>
        /// x and y hold the world x and z of the origin; GetPointInBounds measures width and height
        /// along diagonal axes.
        /// </summary>
        private Rect _boundsRect;

        private Vector3 _startLookPoint = Vector3.zero;

        /// <summary>
        /// Inertia velocity is multiplied by this each fixed step, keeping about two thirds of it.
        /// </summary>
        private float _cameraSmoothFactor = 0.67f;

        private Vector3 _curLookPoint = Vector3.zero;
        private MovementAnimation _movementAnimation;

        /// <summary>
        /// Stays the identity until Initialize replaces it, so the calibration calls made before
        /// that measure raw ratios.
        /// </summary>
        private Func<float, float> _scaleCorrector = (scale) => scale;

        public void SetCollider(Collider cameraCollider) {
            _groundCollider = cameraCollider;
        }

        public void SetDragBounds(Rect boundsRect)
        {
            _boundsRect = boundsRect;
        }

        public void SetStartLookPoint(Vector3 lookPoint)
        {
            _startLookPoint = lookPoint;
        }

        public event System.Action DragStarted;
        public event System.Action ZoomChanged;
        public event System.Action<bool> SwithToLow;

        public void Initialize()
        {
            _movementAnimation = new MovementAnimation(this);

            _camera = GetComponent<Camera>();
            _shadowProjectorManager = GetComponent<ShadowProjectorManager>();

            if (_shadowProjectorManager == null)
            {
                Tracer.LogError("Camera GameObject doesn't contain ShadowProjectorManager Component", TagType.UI);
            }

            transform.forward = _lookDirection;

            _minUIScaleRatio = 0;
            _maxUIScaleRatio = float.MaxValue/_maxUIScaleRatioScale;
            {
                // Calibration puts the camera at min and then max distance above the start look
                // point and measures the raw ratio, using whatever start point is set at that
                // moment. Because this moves the camera, distance and position are reset
                // afterwards.
                _maxUIScaleRatio = CalculateUIScaleRatio(_minDistance);
                _minUIScaleRatio = CalculateUIScaleRatio(_maxDistance);
                _uiScaleRange = _maxUIScaleRatio - _minUIScaleRatio;
                float alpha = _maxUIScaleRatioScale - _minUIScaleRatioScale;
                // Remaps raw [min, max] to [min + range*minScale, min + range*maxScale], then
                // clamps to the raw span. For min 0.5, range 2, minScale 0.2 and maxScale 1, alpha
                // is 0.8 and a raw 0.5 becomes 0.4+0.1+0.4 = 0.9.
                _scaleCorrector = (scale) => Mathf.Clamp(scale * alpha + _minUIScaleRatio * (1 - alpha) + _uiScaleRange * _minUIScaleRatioScale, _minUIScaleRatio, _maxUIScaleRatio);
            }
            // Restores the default distance, since calibration left it at _maxDistance.
            _curDistance = _targetDistance = _defaultDistance;
            UpdateFov();

            LookAtStartPoint();
        }

        public void Clear()
        {
            SwithToLow = null;
        }

        /// <summary>
        /// Moves the camera to the given distance above the start point as a side effect; the
        /// caller has to put it back.
        /// </summary>
        private float CalculateUIScaleRatio(float distance)
        {
            _curDistance = _targetDistance = distance;
            LookAtStartPoint();

            return GetUIScaleRatio(_startLookPoint);
        }

        public void LookAtStartPoint()
        {
            SetCurLookPoint(_startLookPoint);
        }

        /// <summary>
        /// Normalized distance, 0 at _minDistance and 1 at _maxDistance. It is not clamped, so a
        /// distance set by GodSetCameraDistance outside the range gives a value outside 0..1.
        /// </summary>
        public float GetFogSettings()
        {
            return (_curDistance - _minDistance) / (_maxDistance - _minDistance);
        }

        /// <summary>
        /// Creates the animation lazily if Initialize has not. The animation starts at the current
        /// look point and is given SetCurLookPoint as its setter, so animated moves go through the
        /// same bounds clamp.
        /// </summary>
        public MovementAnimation StartMoveAnimated(Vector3 to, float time, bool withAcceleration = false)
        {
            if (_movementAnimation == null)
            {
                _movementAnimation = new MovementAnimation(this);
            }

            _movementAnimation.MoveAnimated(_curLookPoint, to, time, SetCurLookPoint, withAcceleration);

            return _movementAnimation;
        }

        /// <summary>
        /// Projects the point and the point one unit below it to the screen. Their pixel height
        /// difference times 0.25 is the raw scale, which _scaleCorrector then remaps.
        /// </summary>
        public float GetUIScaleRatio(Vector3 worldOrigin)
        {
            Vector3 manOneUnitWorldOrigin = worldOrigin;
            Vector3 manTwoUnitsWorldOrigin = manOneUnitWorldOrigin + Vector3.down;

            Vector3 manOneUnitScreenOrigin = _camera.WorldToScreenPoint(manOneUnitWorldOrigin);
            Vector3 manTwoUnitsScreenOrigin = _camera.WorldToScreenPoint(manTwoUnitsWorldOrigin);

            float manOneUnitCurHeight = manOneUnitScreenOrigin.y - manTwoUnitsScreenOrigin.y;

            float factor = 0.25f;
            float uiScale = factor*manOneUnitCurHeight;

            uiScale = _scaleCorrector(uiScale);

            return uiScale;
        }

        /// <summary>
        /// Stops any running animation and any inertia so the drag starts from a still camera, then
        /// notifies DragStarted listeners.
        /// </summary>
        public void DragStart()
        {
            if(_movementAnimation!=null && _movementAnimation.IsActive)
            {
                _movementAnimation.StopAnimation();
            }

            _underInertia = false;

            if (DragStarted != null)
            {
                DragStarted();
            }
        }

        /// <summary>
        /// Starts inertia with the last drag velocity, capped at magnitude 8, so (12,0,0) becomes
        /// (8,0,0). A magnitude below 1 stops the camera instead.
        /// </summary>
        public void DragEnd()
        {
            _underInertia = true;

            if (_velocity.magnitude > 8f)
            {
                _velocity = _velocity.normalized * 8f;
            }
            else if (_velocity.magnitude < 1f)
            {
                _underInertia = false;
                _velocity = Vector3.zero;
            }
        }

        public void DragMove(Vector3 curMousePos, Vector3 mouseDelta)
        {
            // Moves the look point by the ground offset between the previous and current pointer
            // hits, so the ground under the cursor follows it. If either ray misses the collider,
            // the frame is skipped.
            var oldPos = curMousePos - mouseDelta;
            var oldCol = GetGroundCollision(oldPos);
            var curCol = GetGroundCollision(curMousePos);

            if (!oldCol.HasValue || !curCol.HasValue)
            {
                return;
            }

            _velocity = oldCol.Value - curCol.Value;

            SetCurLookPoint(_curLookPoint + _velocity);
            // Rescales the per-frame displacement to a per-fixed-step velocity for UpdateMove; a
            // fixed step of 0.02 with a frame time of 0.01 doubles it.
            float smoothFactor = Time.fixedDeltaTime/Time.smoothDeltaTime;
            _velocity *= smoothFactor;
        }

        /// <summary>
        /// Rotates the point 45 degrees about the rect origin (cos and sin are both 0.7071), clamps
        /// the two axes to 0..width and 0..height, and rotates back, keeping y. With origin (0,0)
        /// and width 10, the point (10,y,10) gives direct 14.14, which is clamped to 10, so the
        /// result is (7.07,y,7.07). A zero width or height turns clamping off.
        /// </summary>
        private Vector3 GetPointInBounds(Vector3 point)
        {
            float xResult = point.x;
            float zResult = point.z;

            Rect scaledBoundsRect = GetScaledBoundsRect();

            if ((scaledBoundsRect.width > 0) && (scaledBoundsRect.height > 0))
            {
                xResult = point.x - scaledBoundsRect.x;
                zResult = point.z - scaledBoundsRect.y;

                const float cos = 0.70710676908493042f;

                float direct = ((xResult + zResult) * cos);
                float orthoDirect = ((zResult - xResult) * cos);

                if (direct > scaledBoundsRect.width)
                {
                    direct = scaledBoundsRect.width;
                }
                else if (direct < 0)
                {
                    direct = 0;
                }

                if (orthoDirect > scaledBoundsRect.height)
                {
                    orthoDirect = scaledBoundsRect.height;
                }
                else if (orthoDirect < 0)
                {
                    orthoDirect = 0;
                }

                xResult = ((direct - orthoDirect) * cos) + scaledBoundsRect.x;
                zResult = ((direct + orthoDirect) * cos) + scaledBoundsRect.y;
            }

            return new Vector3(xResult, point.y, zResult);
        }

        /// <summary>
        /// Scale goes linearly from 1 at _maxDistance to _boundScaleFactor at _minDistance, so it
        /// is 1.35 at the minimum and 1.175 halfway. Only y shifts, by half the added height, while
        /// x stays. A factor below 1 is written back as 1.
        /// </summary>
        private Rect GetScaledBoundsRect()
        {
            if (_boundScaleFactor < 1f)
            {
                _boundScaleFactor = 1;
            }

            float scale = (_maxDistance - _curDistance) / (_maxDistance - _minDistance) * (_boundScaleFactor - 1) + 1;
            Vector2 scaleVec2 = new Vector2(scale, scale);

            Rect result = _boundsRect;
            Vector2 newSize = _boundsRect.size;
            newSize.Scale(scaleVec2);
            Vector2 offset = newSize - _boundsRect.size;
            result.size = newSize;
            Vector2 newPos = _boundsRect.position + new Vector2(0, -offset.y / 2);
            result.position = newPos;
            
            return result;
        }

        /// <summary>
        /// Positive values zoom out, and 0.1 at speed 120 adds 12 to the target. The target is
        /// clamped to [_minDistance, _maxDistance], and reaching the minimum sets _minZoomed.
        /// </summary>
        public void Zoom(float value)
        {
            if (_movementAnimation!=null)
            {
                _movementAnimation.StopAnimation();
            }

            float delta = value * _zoomSpeed;
            _targetDistance += delta;

            if (_targetDistance <= _minDistance)
            {
                _targetDistance = _minDistance;
                _minZoomed = true;
            }
            else
            {
                _minZoomed = false;
            }
            _targetDistance = _targetDistance <= _maxDistance ? _targetDistance : _maxDistance;
        }

        /// <summary>
        /// Sets the target with no clamping and no change to _minZoomed; UpdateZoom still eases
        /// toward it.
        /// </summary>
        public void GodSetCameraDistance(float value)
        {
            if (_movementAnimation!=null)
            {
                _movementAnimation.StopAnimation();
            }
            _targetDistance = value;
        }

        public float GetDistanceNormalized()
        {
            // The same ratio as GetFogSettings, but clamped to 0..1.
            return Mathf.Clamp((_curDistance - _minDistance) / (_maxDistance - _minDistance), 0, 1); ;
        }

        /// <summary>
        /// Unity runs this only while the GameObject is active, so inactive cameras keep their
        /// inertia and distance frozen.
        /// </summary>
        public void FixedUpdate()
        {
            UpdateMove();
            UpdateZoom();
        }

        /// <summary>
        /// Null when no collider is set or the screen ray misses it. The raycast tests only this
        /// one collider, not the whole physics scene.
        /// </summary>
        public Vector3? GetGroundCollision(Vector2 position)
        {
            if (_groundCollider == null)
            {
                return null;
            }

            Ray ray = _camera.ScreenPointToRay(position);
            RaycastHit hit;

            if (_groundCollider.Raycast(ray, out hit, Mathf.Infinity))
            {
                return hit.point;
            }

            return null;
        }

        private void UpdateMove()
        {
            if (_underInertia)
            {
                // Each fixed step adds the velocity and then multiplies it by _cameraSmoothFactor,
                // so 8 becomes about 5.4, then 3.6, and so on until it falls below 0.0002.
                if (_velocity.magnitude > 0.0002f)
                {
                    _curLookPoint += _velocity;
                    SetCurLookPoint(_curLookPoint);
                    _velocity *= _cameraSmoothFactor;
                }
                else
                {
                    _underInertia = false;
                }
            }
        }

        private void UpdateZoom()
        {
            // Moves only while more than _zoomPrecision from the target. Within _minDistanceOffset
            // of the minimum, moving outward uses _zoomOffsetLerpFactor; otherwise each step
            // covers _zoomLerpFactor of the gap, so 90 toward 30 at 0.1 gives 84.
            var distance = _curDistance - _targetDistance;
            if (Mathf.Abs(distance) > _zoomPrecision)
            {
                if (_curDistance >= _minDistance + _minDistanceOffset)
                {
                    _curDistance = Mathf.Lerp(_curDistance, _targetDistance, _zoomLerpFactor);
                }
                else if(distance < 0)
                {
                    _curDistance = Mathf.Lerp(_curDistance, _targetDistance, _zoomOffsetLerpFactor);
                }
                else
                {
                    _curDistance = Mathf.Lerp(_curDistance, _targetDistance, _zoomLerpFactor);
                }

                if(!IsHiLod && _curDistance < _lodSwitchDistance)
                {
                    IsHiLod = true;
                    if(SwithToLow!=null) SwithToLow(!IsHiLod);
                }
                if(IsHiLod && _curDistance > _lodSwitchDistance)
                {
                    IsHiLod = false;
                    if (SwithToLow != null) SwithToLow(!IsHiLod);
                }

                // After each eased step, the field of view, the zoom listeners and the camera
                // position follow the new distance.
                UpdateFov();
                if (ZoomChanged != null)
                {
                    ZoomChanged();
                }
                SetCurLookPoint(_curLookPoint);
            }
            else if (_minZoomed)
            {
                _targetDistance = _minDistance + _minDistanceOffset;
                _minZoomed = false;
            }
        }

        void UpdateFov()
        {
            // Lerps the FOV by normalized distance; with the default min and max both 25, the FOV
            // stays at 25.
            var factor = (_curDistance - _minDistance)/(_maxDistance - _minDistance);
            gameObject.GetComponent<Camera>().fieldOfView = Mathf.Lerp(_minFov, _maxFov, factor);
        }

        public void SetCurLookPoint(Vector3 lookPoint)
        {
            _curLookPoint = GetPointInBounds(lookPoint);
            // Places the camera _curDistance back along the look direction, so a downward
            // direction and a distance of 90 put it 90 above the point.
            transform.position = _curLookPoint + -_lookDirection * _curDistance;
            SetShadowProjector();
        }

        /// <summary>
        /// Recomputes the look point from the transform instead of returning _curLookPoint.
        /// </summary>
        public Vector3 GetCurLookPoint()
        {
            Vector3 curPos = transform.position;
            curPos += _lookDirection * _curDistance;

            return curPos;
        }

        /// <summary>
        /// Does nothing without a projector manager. Otherwise it passes the unclamped normalized
        /// distance and the clamped look point.
        /// </summary>
        public void SetShadowProjector()
        {
            if (_shadowProjectorManager == null)
            {
                return;
            }

            _shadowProjectorManager.SetActive();
            _shadowProjectorManager.SetZoomFactor((_curDistance - _minDistance) / (_maxDistance - _minDistance));
            _shadowProjectorManager.SetLookPoint(_curLookPoint);
        }

        /// <summary>
        /// Releases the movement animation made in Initialize or StartMoveAnimated.
        /// </summary>
        private void OnDestroy()
        {
            if (_movementAnimation != null)
            {
                _movementAnimation.Dispose();
            }

            _movementAnimation = null;
        }
    }
}
