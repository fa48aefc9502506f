/*
 * Drives a health bar drawn by a shader: the fill fraction goes to _Health and the tint goes to
 * _Color, picked from three colors by thresholds. Init resets the bar to full and hidden.
 * SetCurrentValue shows the bar except while health stays at full.
 */
using System;
using Object = UnityEngine.Object;
using UnityEngine;

namespace Evtedor.Fx
{
    public class HealthBar : MonoBehaviour
    {
        [SerializeField] private MeshRenderer _bar;
        private float _cur;
        /// <summary>
        /// Index 0 is used above 0.66, index 1 above 0.33, and index 2 for everything lower.
        /// </summary>
        private readonly Color[] _colors = new Color[3];

        public void Init(Color color1, Color color2, Color color3)
        {
            _colors[0] = color1;
            _colors[1] = color2;
            _colors[2] = color3;
            _cur = 1;
            _bar.material.SetFloat("_Health", 1);
            _bar.material.SetColor("_Color",_colors[0]);
            _bar.enabled = false;
        }

        public void SetCurrentValue(float value)
        {
            var oldCur = _cur;
            _cur=Mathf.Clamp01(value);
            // The bar is hidden only when both the old and the new value are full; rising back to
            // 1 from below keeps it visible at full.
            if (oldCur >= 1 && _cur >= 1)
            {
                _bar.enabled = false;
                return;
            }
            _bar.enabled = true;
            _bar.material.SetFloat("_Health", _cur);
            // Examples: 0.7 uses the first color, 0.5 the second, and exactly 0.33 falls through
            // to the third.
            if (_cur > 0.66f)
            {
                _bar.material.SetColor("_Color", _colors[0]);
            }
            else if (_cur > 0.33f)
            {
                _bar.material.SetColor("_Color", _colors[1]);
            }
            else
            {
                _bar.material.SetColor("_Color", _colors[2]);
            }
        }
    }
}
