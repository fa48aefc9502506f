/*
 * Builds the deploy zones' ground shapes from contour defs. Create turns each contour's real
 * vertices into points on the y = 0 plane, copies both materials, stores their colours as the
 * defaults and records the x extremes. Start then adds, per zone, a child with a mesh renderer
 * using the fill material and a line renderer drawing a closed border, and finally raises
 * Initialized. All colour changes share one coroutine slot: starting a pulse or fade stops the one
 * running, and SetDefault stops it and puts back the default colours.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using evtedor.battle;
using UnityEngine;

namespace Evtedor.Battle.Visualization
{
    /// <summary>
    /// The battle's deploy zones on the ground: one filled area with a border per contour. Built
    /// on Start, after which Initialized is raised; its colour can pulse, go back to the default,
    /// or fade out.
    /// </summary>
    public class ActionZone : MonoBehaviour
    {
        public event Action Initialized;

        private List<Vector3[]> _zones = new List<Vector3[]>();
        private Material _fill;
        private Material _border;
        private Color _fillColor;
        private Color _borderColor;
        private Coroutine _colorRoutine;

        /// <summary>
        /// Leftmost and rightmost deploy points along world x, over all zones.
        /// </summary>
        public Vector3 LeftEdge { get; private set; }
        public Vector3 RightEdge { get; private set; }

        public static ActionZone Create(ContourDef[] contours, Material fill, Material border)
        {
            var zone = new GameObject("ActionZone").AddComponent<ActionZone>();
            // Materials are copied so colour changes stay on this zone.
            zone._fill = new Material(fill);
            zone._border = new Material(border);
            // The default colours are kept so Pulse and SetDefault can tint them, e.g. a fill of
            // alpha 0.5 tinted with alpha 0.4 shows at alpha 0.2.
            zone._fillColor = zone._fill.color;
            zone._borderColor = zone._border.color;
            foreach (var contour in contours)
            {
                var verts = contour.getRealVerts();
                var points = new Vector3[verts.length];
                for (int i = 0; i < verts.length; i++)
                {
                    // Contour y becomes world z, so the zone lies flat on the ground.
                    var v = (Vec2f) verts[i];
                    points[i] = new Vector3((float) v.x, 0, (float) v.y);
                }
                zone._zones.Add(points);
            }
            var all = zone._zones.SelectMany(p => p).ToList();
            // With no points at all both edges stay at Vector3.zero.
            if (all.Count > 0)
            {
                // OrderBy is stable, so among points of equal x the first in contour order is the
                // left edge and the last is the right edge.
                zone.LeftEdge = all.OrderBy(p => p.x).First();
                zone.RightEdge = all.OrderBy(p => p.x).Last();
            }
            return zone;
        }

        private void Start()
        {
            for (int i = 0; i < _zones.Count; i++)
            {
                var area = new GameObject("Zone" + i);
                area.transform.SetParent(transform, false);
                area.AddComponent<MeshFilter>();
                area.AddComponent<MeshRenderer>().sharedMaterial = _fill;

                var border = new GameObject("Border");
                border.transform.SetParent(area.transform, false);
                var line = border.AddComponent<LineRenderer>();
                line.sharedMaterial = _border;
                // The last point repeats the first to close the outline.
                line.numPositions = _zones[i].Length + 1;
                for (int j = 0; j <= _zones[i].Length; j++)
                {
                    line.SetPosition(j, _zones[i][j % _zones[i].Length]);
                }
            }
            // Raised after every zone is built; a handler added after Start has run misses it.
            if (Initialized != null)
            {
                Initialized();
            }
        }

        public Vector3 GetCenterOfFirstDeployZone()
        {
            // Zero when there are no zones or the first zone has no points.
            if (_zones.Count == 0 || _zones[0].Length == 0)
            {
                return Vector3.zero;
            }
            // The plain average of the vertices, not the area's centroid, e.g. (0,0,0), (4,0,0)
            // and (4,0,2) give (8/3, 0, 2/3).
            var sum = _zones[0].Aggregate(Vector3.zero, (s, p) => s + p);
            return sum / _zones[0].Length;
        }

        /// <summary>
        /// Colours go back and forth between from and to (times the default colours), one way per
        /// period seconds, until SetDefault or Fade.
        /// </summary>
        public void Pulse(Color from, Color to, float period)
        {
            StartColorRoutine(PulseRoutine(from, to, period));
        }

        public void SetDefault()
        {
            StopColorRoutine();
            SetColors(Color.white);
        }

        public void Fade(float time, Action onDone)
        {
            StartColorRoutine(FadeRoutine(time, onDone));
        }

        private IEnumerator PulseRoutine(Color from, Color to, float period)
        {
            float start = Time.time;
            while (true)
            {
                // PingPong runs 0 to 1 and back, e.g. with a period of 2 s, 3 s in gives 1.5,
                // which maps to 0.5: halfway back from to towards from.
                SetColors(Color.Lerp(from, to, Mathf.PingPong((Time.time - start) / period, 1f)));
                yield return null;
            }
        }

        private IEnumerator FadeRoutine(float time, Action onDone)
        {
            // Fades from the colours shown at that moment, so a fade started mid-pulse begins at
            // that frame's pulse colour.
            var fromFill = _fill.color;
            var fromBorder = _border.color;
            float start = Time.time;
            float t = 0;
            while (t < 1f)
            {
                // A time of zero or less finishes on the first frame; the loop ends after the
                // frame on which t reaches 1.
                t = time > 0 ? Mathf.Clamp01((Time.time - start) / time) : 1f;
                _fill.color = FadeOut(fromFill, t);
                _border.color = FadeOut(fromBorder, t);
                yield return null;
            }
            // Cleared before onDone runs, so a routine that onDone starts keeps its handle.
            _colorRoutine = null;
            if (onDone != null)
            {
                onDone();
            }
        }

        private static Color FadeOut(Color color, float t)
        {
            // Only alpha scales, e.g. t = 0.25 leaves 75% of the starting alpha.
            color.a *= 1f - t;
            return color;
        }

        private void SetColors(Color tint)
        {
            // A white tint gives back exactly the default colours.
            _fill.color = _fillColor * tint;
            _border.color = _borderColor * tint;
        }

        private void StartColorRoutine(IEnumerator routine)
        {
            StopColorRoutine();
            _colorRoutine = StartCoroutine(routine);
        }

        private void StopColorRoutine()
        {
            if (_colorRoutine != null)
            {
                StopCoroutine(_colorRoutine);
                _colorRoutine = null;
            }
        }
    }
}
