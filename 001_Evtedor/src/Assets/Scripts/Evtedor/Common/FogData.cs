/*
 * Pushes serialized fog and ambient settings into Unity's global RenderSettings. Initialize runs
 * from Awake, in the editor too because of ExecuteInEditMode, and sets the fog flag, color, mode
 * and ambient light. SetFogLinearByZoom later places the linear fog start and end between their
 * min and max values by a zoom fraction.
 */
using UnityEngine;
using Evtedor.Common;

namespace Assets.Scripts.Evtedor.Common
{
    [ExecuteInEditMode]
    public class FogData : MonoBehaviour
    {
        [SerializeField]
        protected Color _fogColor;
        [SerializeField]
        protected float _linearFogStartMin;
        [SerializeField]
        protected float _linearFogEndMin;
        [SerializeField]
        protected float _linearFogStartMax;
        [SerializeField]
        protected float _linearFogEndMax;
        [SerializeField]
        protected Color _ambientLight;

        [SerializeField]
        protected bool _fogEnabled = true;

        [SerializeField]
        protected FogMode _fogMode = FogMode.Linear;

        void Awake()
        {
            Initialize();
        }

        public virtual void Initialize()
        {
            RenderSettings.fog = _fogEnabled;
            RenderSettings.fogColor = _fogColor;
            RenderSettings.fogMode = _fogMode;
            RenderSettings.ambientLight = _ambientLight;
        }

        /// <summary>
        /// Does nothing while fog is disabled. Mathf.Lerp clamps distance to 0..1, so 0.5 with a
        /// start min of 10 and a start max of 30 gives a start distance of 20.
        /// </summary>
        public void SetFogLinearByZoom(float distance)
        {
            if (_fogEnabled)
            {
                RenderSettings.fogStartDistance = Mathf.Lerp(_linearFogStartMin, _linearFogStartMax, distance);
                RenderSettings.fogEndDistance = Mathf.Lerp(_linearFogEndMin, _linearFogEndMax, distance);
            }
        }
    }
}
