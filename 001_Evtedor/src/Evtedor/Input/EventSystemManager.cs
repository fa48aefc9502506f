/*
 * Sets up input on its GameObject. It reuses or adds the custom input module and publishes it
 * through a static field. It also sets the event system's pixel drag threshold from a physical
 * distance.
 */
using Elravan.EventSystems;
using Elravan.Log;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Evtedor.Input
{
    public class EventSystemManager : MonoBehaviour
    {
        [SerializeField]
        private EventSystem _eventSystem;
        
        [SerializeField]
        private float _dragThresholdCm = 0.5f;
        private const float _inchToCm = 2.54f;

        /// <summary>
        /// Static, so the last Awake wins, and the static accessors return null until some Awake
        /// has run.
        /// </summary>
        private static IExtendedInputModule _inputModule;

        private void Awake()
        {
            var extendedInputModule = gameObject.GetComponent<EvtedorStandaloneInputModule>();
            extendedInputModule = extendedInputModule ?? gameObject.AddComponent<EvtedorStandaloneInputModule>();
            _inputModule = extendedInputModule;

            if (_eventSystem == null) {
                // Falls back to an EventSystem on the same GameObject when none is assigned in the
                // inspector.
                _eventSystem = GetComponent<EventSystem>();
            }
            SetDragThreshold();
        }

        private void SetDragThreshold()
        {
            // Example: Screen.dpi 0 (unknown) uses 200, so 0.5 cm * 200 / 2.54 = 39.37, truncated
            // to 39 px.
            var dpi = Screen.dpi < 1 ? 200 : Screen.dpi;
            var threshold = (int)(_dragThresholdCm * dpi / _inchToCm);
            Tracer.Log(string.Format("dpi = {0} ({1})", dpi, Screen.dpi), TagType.Loading);
            Tracer.Log(string.Format("threshold = {0}", threshold), TagType.Loading);
            _eventSystem.pixelDragThreshold = threshold;
        }

        public static IExtendedInputModule ExtendedInputModule
        {
            get { return _inputModule; }
        }

        /// <summary>
        /// Calls made before Awake are ignored.
        /// </summary>
        public static void SetClickedObject(GameObject clickedObject)
        {
            if (_inputModule != null) {
                _inputModule.SetClickedObject(clickedObject);
            }
        }
    }
}
