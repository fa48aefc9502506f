/*
 * Abstract base that places a number of elements in centred rows. The capacity picks a column
 * count and scale from the _columns table, and spacing comes from the rect size. Subclasses supply
 * the element size and create each element by index.
 */
using UnityEngine;
using System;

namespace Evtedor.Gui.Controllers.Elements
{
    public abstract class SmartLayout : MonoBehaviour
    {
        [Serializable]
        public class SmartLayoutElementEntry
        {
            public int MaxCapacity;
            public int Columns;
            public float Scale;
        }

        [SerializeField] private Vector2 _maxMargin;
        [SerializeField] protected RectTransform _rectTransform;
        [SerializeField] private SmartLayoutElementEntry[] _columns;

        protected abstract Vector2 GetSize();
        protected abstract GameObject CreateElement(int index);

        protected void Init(int capacity)
        {
            // Removes every existing child before building.
            Clear();

            var sprite = GetSpaceSpriteEntry(capacity);
            var scale = sprite.Scale;
            var cols = sprite.Columns;
            // Example: capacity 7 with 3 columns gives 3 rows.
            var rows = Mathf.CeilToInt(capacity / (float)cols);
            var size = GetSize();

            // Spacing is the lesser of stretching to fill the rect and item size plus the margin.
            // With one column or one row the divisor is clamped to one; that spacing is then unused.
            float x = Mathf.Min((_rectTransform.sizeDelta.x - size.x * scale) / Mathf.Max(cols - 1, 1), size.x * scale + _maxMargin.x);
            float y = Mathf.Min((_rectTransform.sizeDelta.y - size.y * scale) / Mathf.Max(rows - 1, 1), size.y * scale + _maxMargin.y);

            // The first row starts half the total height above centre, so the grid is centred
            // vertically.
            float yOffset = y * (rows - 1) / 2f;
            int index = 0;

            for (int i = 0; i < rows; i++)
            {
                // Only the last row can be short: capacity 7, 3 columns, row 2 holds one element,
                // centred at x 0.
                int count = Mathf.Min(capacity - i * cols, cols);
                float xOffset = -x * (count - 1) / 2f;

                for (int j = 0; j < count; j++)
                {
                    var point = CreateElement(index++);

                    point.transform.localPosition = new Vector3(xOffset + x * j, yOffset - y*i);
                    point.transform.localScale = Vector3.one * scale;
                }
            }
        }

        private SmartLayoutElementEntry GetSpaceSpriteEntry(int capacity)
        {
            // Scans from the last entry backward while the capacity fits, so _columns is read in
            // ascending MaxCapacity order. With caps [4, 9, 16] and capacity 6 it picks 9; above
            // 16 it keeps the last entry.
            SmartLayoutElementEntry entry = _columns[_columns.Length - 1];

            for(int i = _columns.Length - 1; i >= 0; i--)
            {
                if(capacity <= _columns[i].MaxCapacity)
                {
                    entry = _columns[i];
                }
                else
                {
                    break;
                }
            }
            return entry;
        }

        private void Clear()
        {
            _rectTransform.RemoveAllChildren(p => true);
        }
    }
}
