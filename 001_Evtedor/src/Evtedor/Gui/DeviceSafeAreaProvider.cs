/*
 * Supplies safe-area insets for one specific device model. The device is found by comparing
 * SystemInfo.deviceModel against two model strings. The static constructor fixes the offsets once,
 * and they are non-zero only on that device. ResizeRectBySafeArea applies them to a RectTransform
 * as an extension method.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui
{
    public static class DeviceSafeAreaProvider
    {
        private static Vector4 _safeAreaOffsets;

        public enum SafeAreaDeviceId
        {
            NONE = 0,
            IPHONE_X = 1
        }

        static DeviceSafeAreaProvider()
        {
            _safeAreaOffsets = new Vector4(0, 0, 0, 0);

            // The components are right, top, left and bottom insets, matching the x, y, z and w
            // that ResizeRectBySafeArea reads.
            if (IsSafeArea())
                _safeAreaOffsets = new Vector4(60, 0, 60, 30);
        }

        public static SafeAreaDeviceId DeviceId
        {
            get
            {
                if (SystemInfo.deviceModel == "iPhone10,3" || SystemInfo.deviceModel == "iPhone10,6")
                {
                    return SafeAreaDeviceId.IPHONE_X;
                }

                return SafeAreaDeviceId.NONE;
            }
        }

        public static bool IsSafeArea()
        {            
            return DeviceId != SafeAreaDeviceId.NONE;
        }

        public static Vector4 SafeAreaOffsets
        {
            get
            {
                return _safeAreaOffsets;
            }
        }

        public static void ResizeRectBySafeArea(this RectTransform rectTransform, bool compressed = false)
        {
            if (!IsSafeArea()) return;

            Vector4 safeAreaOffsets = SafeAreaOffsets;

            // Overwrites any existing offsets. By default the rect grows outward, with offsetMax
            // (60, 0) and offsetMin (-60, -30). When compressed, it is inset instead, with
            // offsetMax (-60, 0) and offsetMin (60, 30).
            int direction = compressed ? 1 : -1;

            rectTransform.offsetMax = new Vector2(-safeAreaOffsets.x * direction,
                                                 -safeAreaOffsets.y * direction);

            rectTransform.offsetMin = new Vector2(safeAreaOffsets.z * direction,
                                                safeAreaOffsets.w * direction);
        }
    }
}
