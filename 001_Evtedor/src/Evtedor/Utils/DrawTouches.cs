/*
 * Each frame a 10-unit debug cross is drawn at every active touch position.
 */
using UnityEngine;

namespace Evtedor.Utils {
    public class DrawTouches : MonoBehaviour {
        public void Update() {
            int count = UnityEngine.Input.touchCount;

            for (int i = 0; i < count; i++) {
                Touch touch = UnityEngine.Input.touches[i];
                DebugDrawer.Instance.DrawCross(touch.position, 10f);
            }
        }
    }
}
