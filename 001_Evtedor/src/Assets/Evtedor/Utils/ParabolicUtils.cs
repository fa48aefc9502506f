using UnityEngine;

namespace Assets.Evtedor.Utils
{
    /// <summary>
    /// Vertical parabolas y = a*u^2 + b*u + c through three points, where u is world x or z,
    /// whichever the points spread along more. The result packs a, b, c and the axis (w: 0 for x,
    /// 1 for z).
    /// </summary>
    public static class ParabolicUtils
    {
        public static Vector4 GetParabolicAbc(Vector3 p1, Vector3 p2, Vector3 p3)
        {
            bool alongZ = Mathf.Abs(p3.z - p1.z) > Mathf.Abs(p3.x - p1.x);
            float u1 = alongZ ? p1.z : p1.x, u2 = alongZ ? p2.z : p2.x, u3 = alongZ ? p3.z : p3.x;
            float denom = (u1 - u2) * (u1 - u3) * (u2 - u3);
            if (denom == 0)
            {
                // Points on one vertical line: no parabola, keep the height of the first point.
                return new Vector4(0, 0, p1.y, alongZ ? 1 : 0);
            }
            float a = (u3 * (p2.y - p1.y) + u2 * (p1.y - p3.y) + u1 * (p3.y - p2.y)) / denom;
            float b = (u3 * u3 * (p1.y - p2.y) + u2 * u2 * (p3.y - p1.y) + u1 * u1 * (p2.y - p3.y)) / denom;
            float c = (u2 * u3 * (u2 - u3) * p1.y + u3 * u1 * (u3 - u1) * p2.y + u1 * u2 * (u1 - u2) * p3.y) / denom;
            return new Vector4(a, b, c, alongZ ? 1 : 0);
        }

        /// <summary>
        /// The point of the parabola above (or below) the given ground position.
        /// </summary>
        public static Vector3 GetParabolicPosByLength(Vector3 position, Vector4 abc)
        {
            float u = abc.w > 0 ? position.z : position.x;
            position.y = abc.x * u * u + abc.y * u + abc.z;
            return position;
        }

        /// <summary>
        /// The point of the parabola that lies length units from start along the straight line to
        /// end.
        /// </summary>
        public static Vector3 GetParabolicPosByLength(Vector3 start, Vector3 end, Vector4 abc, float length)
        {
            return GetParabolicPosByLength(start + (end - start).normalized * length, abc);
        }
    }
}
