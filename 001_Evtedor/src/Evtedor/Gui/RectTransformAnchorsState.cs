namespace Evtedor.Gui
{
    /// <summary>
    /// Where a rect hangs in its parent: the pivot, and the vertical anchors at the pivot's
    /// height (y 1 hangs it from the top, 0 stands it on the bottom).
    /// </summary>
    public class RectTransformAnchorsState
    {
        public RectTransformAnchorsState(float pivotX, float pivotY)
        {
            PivotX = pivotX;
            PivotY = pivotY;
        }

        public float PivotX { get; private set; }
        public float PivotY { get; private set; }
    }
}
