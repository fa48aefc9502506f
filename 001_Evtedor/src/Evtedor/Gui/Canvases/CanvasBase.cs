using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Canvases
{
    /// <summary>
    /// A scene canvas of the GUI: its Canvas component, its rect and its scaler.
    /// </summary>
    public class CanvasBase : MonoBehaviour
    {
        protected CanvasScaler _canvasScaler;

        public Canvas CanvasObject { get; private set; }

        public RectTransform RectTransform
        {
            get { return (RectTransform)transform; }
        }

        public Rect CanvasRect
        {
            get { return RectTransform.rect; }
        }

        protected virtual void Awake()
        {
            CanvasObject = GetComponent<Canvas>();
            _canvasScaler = GetComponent<CanvasScaler>();
        }

        protected virtual void Start()
        {
        }
    }
}
