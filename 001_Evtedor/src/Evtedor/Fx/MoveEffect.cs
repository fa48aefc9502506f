/*
 * A placement gizmo for an object being moved. It shows four arrows and a grid sized to the
 * object, tints the grid green or red for valid or invalid positions, and fades the arrows in over
 * a quarter second. ShowAnimated must be called before Start runs, because Start decides once
 * whether to play the fade.
 */
using System.Collections;
using UnityEngine;
using Evtedor.Views.Common;
using Object = UnityEngine.Object;

namespace Evtedor.Fx
{
    public class MoveEffect : MonoBehaviour
    {
        /// <summary>
        /// These values are written to the shader's maximumLOD; which subshaders they enable
        /// depends on the shader asset.
        /// </summary>
        private const int _zDepthAlwaysTopLOD = 100;
        private const int _zDepthNormalLOD = 200;

        [SerializeField] Transform _leftArrow;
        [SerializeField] Transform _rightArrow;
        [SerializeField] Transform _forwardArrow;
        [SerializeField] Transform _backArrow;
        [SerializeField] Transform _grid;
        [SerializeField] Shader _zTestShader;
        [SerializeField] Renderer[] _arrowRenders;                

        private bool _showAnimated = true;

        public void SetSize(float size)
        {
            // Each arrow sits half the size out from the centre, e.g. size 4 places them 2 units
            // out, and the grid is scaled to the full size.
            _leftArrow.localPosition = Vector3.left * size / 2;
            _rightArrow.localPosition = Vector3.right * size / 2;
            _forwardArrow.localPosition = Vector3.forward * size / 2;
            _backArrow.localPosition = Vector3.back * size / 2;
            _grid.localScale = Vector3.one * size;
        }

        public void ShowAnimated(bool animate)
        {
            // At quality level 0 the fade is always off, whatever is requested.
            if (QualitySettings.GetQualityLevel() == 0)
            {
                _showAnimated = false;
                return;
            }
            _showAnimated = animate;
        }

        public void SetLocationMode(LocationMode mode, bool isValidPos)
        {
            if (mode == LocationMode.Moving)
            {               
                _grid.GetComponent<Renderer>().enabled = true;
                // Reading Renderer.material gives this renderer its own material instance, so the
                // tint does not affect other grids.
                _grid.GetComponent<Renderer>().material.SetColor("_Color", isValidPos ? Color.green : Color.red);
                // maximumLOD is set on the Shader asset itself, so it changes rendering for every
                // material using this shader, not just this gizmo.
                _zTestShader.maximumLOD = _zDepthAlwaysTopLOD;
            }
            else
            {
                _grid.GetComponent<Renderer>().enabled = false;
                _zTestShader.maximumLOD = _zDepthNormalLOD;
            }
        }

        private void Start()
        {
            if (_showAnimated)
            {
                StartCoroutine(AnimationEffect());
            }
        }

        private IEnumerator AnimationEffect()
        {
            float timePass = 0;
            float progress = 0;
            // The target color comes from the first arrow's shared material, and all arrows fade
            // from a fully transparent version of it to it.
            var toColor = _arrowRenders[0].sharedMaterial.color;
            var fromColor = new Color(toColor.r,toColor.g,toColor.b,0);

            // progress is computed after the check, so the last pass may exceed 1. Lerp clamps it,
            // leaving every arrow at the full color.
            while (progress <= 1)
            {
                progress = timePass/0.25f;
                for (int i = 0; i < _arrowRenders.Length; i++)
                {
                    _arrowRenders[i].material.color = Color.Lerp(fromColor, toColor, progress);
                }
                yield return null;
                timePass += Time.deltaTime;
            }
        }
    }
}
