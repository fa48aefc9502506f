/*
 * Pulses the glow on a UI Image. Hilight swaps in the highlight material and starts a
 * back-and-forth fade from transparent white to opaque white. Update advances the fade each frame
 * on unscaled time. Unhilight stops it and clears the material.
 */
using System;
using Object = UnityEngine.Object;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Fx
{
    public class ImageColorAnimator : MonoBehaviour
    {
        [SerializeField] protected Image _bgGlow;
        [SerializeField] private Material _highlightMaterial;
        private Color _color1;
        private Color _color2;
        private float _t;
        private float _changePerSecond = 0.7f;
        private bool _wasFailed;
        private Material[] _materials;

        public void Hilight()
        {
            _bgGlow.material = _highlightMaterial;
            AnimateColors(new Color(1, 1, 1, 0), new Color(1, 1, 1,1), 2f);
        }

        public virtual void AnimateColors(Color color1, Color color2, float speed)
        {
            _color1 = color1;
            _color2 = color2;
            _changePerSecond = speed;
            // Epsilon makes _t positive, which is the running flag Update checks; 0 means stopped.
            _t = Mathf.Epsilon;
        }

        private void Update()
        {
            if (_t > 0)
            {
                // PingPong maps _t to 0..1..0. At speed 2 the color reaches color2 after 0.5 s and
                // returns to color1 after 1 s.
                _bgGlow.material.color = Color.Lerp(_color1, _color2, Mathf.PingPong(_t, 1f));
                _t += Time.unscaledDeltaTime * _changePerSecond;
            }            
        }

        public void Unhilight()
        {
            _t = 0;
            _bgGlow.material = null;
        }
    }
}
