/*
 * Exposes an inspector-assigned sepia shader as a read-only property of this ViewData subclass.
 */
using UnityEngine;

namespace Evtedor.Common
{
    public class GlobalItemViewData : ViewData
    {
        public Shader SepiaShader
        {
            get { return _sepiaShader; }
        }

        [SerializeField]
        private Shader _sepiaShader;
    }
}
