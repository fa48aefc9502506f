/*
 * Draws a scrolling line graph of recent float values inside a box scaled to the screen. AddValue
 * appends a sample, drops the oldest once _maxPoints is reached, and refreshes the min and max
 * used for vertical scaling. On each OnGUI pass, Recalc rebuilds the layout from the 960x640
 * reference, but only when the screen size changes. The box and label are drawn through GUI and
 * the curve through GL lines, so _material and _textStyle must be assigned.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Evtedor.Utils
{

    public class LineChart : MonoBehaviour
    {
        public string _label;
        public Vector2 _size;
        public Vector2 _offset;
        public Vector2 _dock;
        public int _maxPoints;

        public Material _material;
        public GUIStyle _textStyle;
        public Color _lineColor;

        private readonly List<float> _points = new List<float>();
        private readonly Vector2 _referenceResolution = new Vector2(960, 640);

        private Rect _rect;
        private const int _referenceFontSize = 16;
        private float _minValue;
        private float _maxValue;

        private int _cachedWidth;
        private int _cachedHeight;

        private float _bottomPos;
        private float _posDiff;

        /// <summary>
        /// Converts GUI pixels (origin top-left, y down) into the 0..1 space set by GL.LoadOrtho,
        /// where y points up; on a 960x640 screen, (480,160) becomes (0.5,0.75).
        /// </summary>
        private Vector2 ToViewport(Vector2 value)
        {
            return new Vector2(
              value.x / Screen.width,
              (Screen.height - value.y) / Screen.height);
        }

        private void Recalc()
        {
            if (_cachedWidth == Screen.width && _cachedHeight == Screen.height)
            {
                return;
            }
            var scale = new Vector2(Screen.width / _referenceResolution.x, Screen.height / _referenceResolution.y);
            var size = Vector2.Scale(_size, scale);
            var offset = Vector2.Scale(_offset, scale);
            var dockOffset = new Vector2(_dock.x * Screen.width, _dock.y * Screen.height);
            var screenPos = dockOffset + offset;
            _rect = new Rect(screenPos.x, screenPos.y, size.x, size.y);
            // The curve uses the middle 60% of the box: _bottomPos sits 20% above the bottom and
            // _posDiff is 0.6 of the height, so y=0, h=100 gives 80 and 60.
            _bottomPos = _rect.yMax - _rect.height * 0.2f;
            _posDiff = _bottomPos - (_rect.y + _rect.height * 0.2f);
            _textStyle.fontSize = (int)(_referenceFontSize * (Screen.height / _referenceResolution.y));
            _cachedWidth = Screen.width;
            _cachedHeight = Screen.height;
        }

        void OnGUI()
        {
            Recalc();
            GUI.Box(_rect, GUIContent.none);
            Draw();
            if (_points.Count > 0)
            {
                GUI.Label(_rect, string.Format("{0}: {1:N2}", _label, _points[_points.Count - 1]), _textStyle);
            }
        }

        private void Draw()
        {
            GL.PushMatrix();
            _material.SetPass(0);
            GL.LoadOrtho();
            GL.Begin(GL.LINES);
            GL.Color(_lineColor);

            Vector2? prevPoint = null;
            var x = _rect.x;
            // Max(1, ...) avoids a division by zero when _maxPoints is 0 or 1.
            var dX = _rect.width / Mathf.Max(1, _maxPoints - 1);
            for (var i = 0; i < _points.Count; i++)
            {
                var point = _points[i];
                var diff = _maxValue - _minValue;
                // The maximum maps to _bottomPos - _posDiff and the minimum to _bottomPos, so with
                // 80 and 60 the maximum lands at 20 and the minimum at 80. Flat data (diff 0) sits
                // on the bottom line.
                var y = diff <= 0 ? _bottomPos : (_bottomPos + _posDiff * ((_maxValue - point) / diff) - _posDiff);
                if (prevPoint.HasValue)
                {
                    GL.Vertex(prevPoint.Value);
                }
                var screenPoint = ToViewport(new Vector2(x, y));
                GL.Vertex(screenPoint);
                x += dX;
                // prevPoint stays null after the first point, so GL.LINES receives
                // p0,p1,p1,p2,p2,p3..., which pairs each point with the next one.
                if (i != 0)
                {
                    prevPoint = screenPoint;
                }
            }

            GL.End();
            GL.PopMatrix();
        }

        public void AddValue(float value)
        {
            // When _maxPoints is zero or less, nothing is evicted and the list keeps growing.
            if (_points.Count >= _maxPoints && _maxPoints > 0)
            {
                _points.RemoveAt(0);
            }
            _points.Add(value);
            _minValue = _points.Min();
            _maxValue = _points.Max();
        }
    }
}
