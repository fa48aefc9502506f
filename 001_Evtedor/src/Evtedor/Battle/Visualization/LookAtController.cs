using UnityEngine;

namespace Evtedor.Battle.Visualization
{
    /// <summary>
    /// Look-at for units; a tank turret also follows its target each frame through LookUpdate and
    /// turns back to its initial angle on the hull when it has none.
    /// </summary>
    public class LookAtController : LookAtControllerBase
    {
        private float _initialAngle;

        public void LookAt(Vector3 point)
        {
            LookAt(point, false);
        }

        public void SetInitialAngle(float angle)
        {
            _initialAngle = angle;
            var euler = RotationPoint.transform.localEulerAngles;
            RotationPoint.transform.localEulerAngles = new Vector3(euler.x, angle, euler.z);
        }

        /// <summary>
        /// A zero look point means no target: the turret turns back to its initial angle relative
        /// to the hull, which also keeps it straight while the hull turns on the move.
        /// </summary>
        public void LookUpdate(bool isMoving, Vector3 lookPoint)
        {
            if (lookPoint != Vector3.zero)
            {
                LookAt(lookPoint, false);
                return;
            }
            var parent = RotationPoint.transform.parent;
            var hullAngle = parent != null ? parent.eulerAngles.y : 0f;
            TurnTo(hullAngle + _initialAngle, isMoving);
        }
    }
}
