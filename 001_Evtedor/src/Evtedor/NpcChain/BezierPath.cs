using System.Collections.Generic;
using UnityEngine;

namespace evtedor.gameData
{
    /// <summary>
    /// Smooth path through a list of points: one cubic Bezier segment per pair of neighbours, its
    /// handles along the line through the points either side, scaled by the interpolation scale.
    /// </summary>
    public class BezierPath
    {
        private const int SegmentSamples = 10;

        private readonly List<Vector3> _points = new List<Vector3>();
        // Four control points per segment: start, two handles, end.
        private readonly List<Vector3> _controls = new List<Vector3>();

        public void Interpolate(List<Vector3> points, float scale)
        {
            _points.Clear();
            _points.AddRange(points);
            _controls.Clear();
            for (int i = 0; i < points.Count - 1; i++)
            {
                var prev = points[i > 0 ? i - 1 : i];
                var next = points[i + 2 < points.Count ? i + 2 : i + 1];
                _controls.Add(points[i]);
                _controls.Add(points[i] + (points[i + 1] - prev) * scale);
                _controls.Add(points[i + 1] - (next - points[i]) * scale);
                _controls.Add(points[i + 1]);
            }
        }

        /// <summary>
        /// Points along the path to draw it; every given point is among them unchanged, in order,
        /// the last one last.
        /// </summary>
        public List<Vector3> GetDrawingPoints2()
        {
            var result = new List<Vector3>();
            for (int s = 0; s < _controls.Count; s += 4)
            {
                result.Add(_controls[s]);
                for (int k = 1; k < SegmentSamples; k++)
                {
                    result.Add(Evaluate(s, (float) k / SegmentSamples));
                }
            }
            if (_points.Count > 0)
            {
                result.Add(_points[_points.Count - 1]);
            }
            return result;
        }

        private Vector3 Evaluate(int segment, float t)
        {
            float u = 1 - t;
            return _controls[segment] * (u * u * u) + _controls[segment + 1] * (3 * u * u * t)
                + _controls[segment + 2] * (3 * u * t * t) + _controls[segment + 3] * (t * t * t);
        }
    }
}
