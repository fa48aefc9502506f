/*
 * Keeps at most one target yaw. TurnTo either applies it at once or stores it, and Update then
 * moves RotationPoint's y angle toward it by at most _rotationSpeed times the frame time, leaving
 * the x and z angles as they are.
 */
using UnityEngine;

namespace Evtedor.Battle.Visualization
{
    /// <summary>
    /// Turns RotationPoint about the vertical axis toward a point or by an angle, at
    /// _rotationSpeed degrees a second, or at once when asked.
    /// </summary>
    public class LookAtControllerBase : MonoBehaviour
    {
        public GameObject RotationPoint;

        [SerializeField]
        protected float _rotationSpeed = 180f;

        private float? _targetAngle;

        public void LookAt(Vector3 point, bool immediately)
        {
            var dir = point - RotationPoint.transform.position;
            // A point straight above or below gives no direction; the call is ignored and any
            // earlier target is kept.
            if (dir.x == 0 && dir.z == 0)
            {
                return;
            }
            // Atan2(x, z) measures yaw from +z toward +x, e.g. a point off to +x gives 90 degrees.
            TurnTo(Mathf.Atan2(dir.x, dir.z) * Mathf.Rad2Deg, immediately);
        }

        public void Rotate(float angle)
        {
            // Relative to the current angle, not to a target still being turned toward.
            TurnTo(RotationPoint.transform.eulerAngles.y + angle, false);
        }

        public void StopRotation()
        {
            _targetAngle = null;
        }

        protected void TurnTo(float angle, bool immediately)
        {
            if (immediately)
            {
                SetAngle(angle);
                _targetAngle = null;
            }
            else
            {
                _targetAngle = angle;
            }
        }

        protected virtual void Update()
        {
            if (_targetAngle == null)
            {
                return;
            }
            var current = RotationPoint.transform.eulerAngles.y;
            // Shortest way round, e.g. from 350 to 10 degrees turns +20, not -340.
            var delta = Mathf.Repeat(_targetAngle.Value - current + 180f, 360f) - 180f;
            var step = _rotationSpeed * Time.deltaTime;
            // Snaps to the target when it is within one step, e.g. at 180 degrees a second and
            // 0.02 s a frame the step is 3.6 degrees.
            if (Mathf.Abs(delta) <= step)
            {
                SetAngle(_targetAngle.Value);
                _targetAngle = null;
            }
            else
            {
                SetAngle(current + Mathf.Sign(delta) * step);
            }
        }

        private void SetAngle(float angle)
        {
            var euler = RotationPoint.transform.eulerAngles;
            RotationPoint.transform.eulerAngles = new Vector3(euler.x, angle, euler.z);
        }
    }
}
