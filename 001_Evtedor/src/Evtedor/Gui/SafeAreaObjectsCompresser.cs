/*
 * Runs once in Start, and only when the device reports a safe area. It moves one edge of each
 * listed RectTransform by the matching safe-area offset, in the chosen direction.
 */
using UnityEngine;

namespace Evtedor.Gui
{
    public class SafeAreaObjectsCompresser : MonoBehaviour
    {
        [SerializeField] private StretchDirection _stretchDirection;
        [SerializeField] private RectTransform[] _objects;

        private enum StretchDirection
        {
            Right,
            Left,
            Down,
            Up,
        }

        private void Start()
        {
            if (DeviceSafeAreaProvider.IsSafeArea())
            {
                foreach (var o in _objects)
                {
                    var safeAreaOffsets = DeviceSafeAreaProvider.SafeAreaOffsets;
                    switch (_stretchDirection)
                    {
                        case StretchDirection.Right:
                            // Right sets the right edge offset to the z component. Left and Down
                            // set the left and bottom edges to the negated x and w components.
                            o.offsetMax = new Vector2(safeAreaOffsets.z, o.offsetMax.y);
                            break;
                        case StretchDirection.Left:
                            o.offsetMin = new Vector2(-safeAreaOffsets.x, o.offsetMin.y);
                            break;
                        case StretchDirection.Down:
                            o.offsetMin = new Vector2(o.offsetMin.x, -safeAreaOffsets.w);
                            break;
                    }
                }
            }
        }
    }
}
