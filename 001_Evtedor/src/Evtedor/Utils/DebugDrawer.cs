using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Evtedor.Utils
{
    /// <summary>
    /// Screen-space debug marks of the current frame, drawn as lines and dropped at the end of the
    /// frame. Instance makes its scene object on first use.
    /// </summary>
    public class DebugDrawer : MonoBehaviour
    {
        private static DebugDrawer _instance;
        private readonly List<KeyValuePair<Vector2, Vector2>> _lines = new List<KeyValuePair<Vector2, Vector2>>();

        public static DebugDrawer Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new GameObject("DebugDrawer").AddComponent<DebugDrawer>();
                return _instance;
            }
        }

        public IList<KeyValuePair<Vector2, Vector2>> Lines
        {
            get { return _lines; }
        }

        public void DrawCross(Vector2 position, float size)
        {
            _lines.Add(new KeyValuePair<Vector2, Vector2>(position - new Vector2(size, size), position + new Vector2(size, size)));
            _lines.Add(new KeyValuePair<Vector2, Vector2>(position - new Vector2(size, -size), position + new Vector2(size, -size)));
        }

        private void Awake()
        {
            StartCoroutine(DropAtEndOfFrame());
        }

        /// <summary>
        /// Draws the marks as screen-space lines.
        /// </summary>
        private void OnGUI()
        {
            GL.PushMatrix();
            GL.LoadPixelMatrix();
            GL.Begin(GL.LINES);
            foreach (var line in _lines)
            {
                GL.Vertex(line.Key);
                GL.Vertex(line.Value);
            }
            GL.End();
            GL.PopMatrix();
        }

        private IEnumerator DropAtEndOfFrame()
        {
            while (true)
            {
                yield return new WaitForEndOfFrame();
                _lines.Clear();
            }
        }
    }
}
