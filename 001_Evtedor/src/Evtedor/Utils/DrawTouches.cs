using UnityEngine;

namespace Evtedor.Utils {
    public class DrawTouches : MonoBehaviour {
        /// <summary>
        /// Marks every active touch each frame at its screen position.
        /// </summary>
        public void Update() {
            int count = Input.touchCount;

            for (int i = 0; i < count; i++) {
                Touch touch = Input.touches[i];
                DebugDrawer.Instance.DrawCross(touch.position, 10f);
            }
        }
    }
}
