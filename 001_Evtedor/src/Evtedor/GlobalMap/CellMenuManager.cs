/*
 * Places a price label and a popup over one global-map cell, both parented to shared canvas
 * containers rather than to the cell itself. Init must run first, because it fetches the
 * global-map camera that positioning relies on; it also disables the component. Showing a price or
 * a popup enables the component, so Update repositions both each frame from the cell's world
 * position. Hiding destroys the instance, and the component is disabled only once neither the
 * price nor the popup remains.
 */
using Evtedor.Common;
using Evtedor.Gui.Canvases;
using Evtedor.Models;
using Evtedor.Tutorial;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.GlobalMap
{
    public class CellMenuManager:MonoBehaviour
    {
        [SerializeField] private Color _normalColor;
        [SerializeField] private Color _lackColor;
        [SerializeField] private GameObject _pricePrefab;
        [SerializeField] private GameObject _cellPopupPrefab;
        [SerializeField] private GameObject _heroCellPopupPrefab;

        public enum PopupType
        {
            CommonPopup,
            HeroCellPopup
        }

        private GameObject _price;
        private CanvasGroup _priceCanvasGroup;
        private CellPopup _popup;
        private GameCamera _gameCamera;
        private Camera _globalCamera;
        private DynamicCanvas _dynamicCanvas;

        /// <summary>
        /// Looked up from the singleton on first use and cached for later reads.
        /// </summary>
        protected DynamicCanvas DynamicCanvas { get { _dynamicCanvas = _dynamicCanvas ?? DynamicCanvas.Instance; return _dynamicCanvas; } }

        public void Init()
        {
            // Starts disabled, so Update does no repositioning until a price or popup exists.
            enabled = false;
            _gameCamera = CameraManager.Instance.GetCamera(CameraType.GlobalMap);
            _globalCamera = _gameCamera.GetComponent<Camera>();
        }

        public void ShowCellPrice(PlayerResources cellCost, bool isEnough)
        {
            enabled = true;
            // The label is created once and reused; later calls only refresh its text and colour.
            if (_price == null)
            {
                _price = _pricePrefab.InstantiateInParent(DynamicCanvas.GlobalPersistentContainer, false);
                _priceCanvasGroup = _price.GetComponentInChildren<CanvasGroup>(true);
                _price.name = transform.name;
                var rectTransform = (RectTransform)_price.transform;
                // Anchoring both corners at the origin makes anchoredPosition an offset from the
                // canvas corner, which is the value UpdatePrice writes.
                rectTransform.anchorMin = rectTransform.anchorMax = Vector2.zero;

                var specialButton = _price.GetComponent<SpecialButton>();
                // The tutorial name joins a prefix with the cell object's name, copied onto the
                // label just above, so each cell's label gets its own name.
                specialButton.TutorialName = "GlobalMapCellPrice_" + _price.name;

                // As the first sibling, the label is drawn beneath the container's other children.
                _price.transform.SetAsFirstSibling();
            }

            var text = _price.GetComponentInChildren<Text>(true);
            // Only the "bucks" resource is shown, and it is cast to long before digit grouping, so
            // any fraction is dropped.
            text.text = Formatter.SplitNumber((long)cellCost.GetResource("bucks"));
            text.color = isEnough ? _normalColor : _lackColor;
            // Positions the label at once instead of waiting for the next Update.
            UpdatePrice();
        }

        public void FadeCellPrice(float opacity)
        {
            // Does nothing until the first ShowCellPrice has created the label.
            if (_priceCanvasGroup != null)
            {
                _priceCanvasGroup.alpha = opacity;
            }
        }

        public void HideCellPrice()
        {
            if (_price != null)
            {
                Destroy(_price);
            }
            // Cleared even when already null, so that Disable sees the current state.
            _price = null;
            Disable();
        }

        /// <summary>
        /// Keeps the component enabled while either the price or the popup still needs per-frame
        /// positioning.
        /// </summary>
        private void Disable()
        {
            if (_price == null && _popup == null)
            {
                enabled = false;
            }
        }

        public CellPopup GetPopup(PopupType type)
        {
            enabled = true;

            // Any type other than HeroCellPopup falls back to the common popup prefab.
            var prefab = type == PopupType.HeroCellPopup
                ? _heroCellPopupPrefab
                : _cellPopupPrefab;

            // Each call instantiates a new popup into the temporary container and tracks it in the
            // single _popup field.
            _popup = prefab.InstantiateInParent<CellPopup>(DynamicCanvas.GlobalTemporaryContainer, false);
            _popup.Init(transform.position, Vector3.zero, Vector3.zero);
            _popup.SetCanvasSize(DynamicCanvas.CanvasRect.size);
            var rectTransform = _popup.transform as RectTransform;
            rectTransform.anchorMin = rectTransform.anchorMax = Vector2.zero;
            // Places the popup before it is returned, so the caller receives it already
            // positioned.
            UpdatePopup();
            // The price animation plays only when a popup opens over an existing label and the
            // quality level is above index 0.
            if (_price != null && QualitySettings.GetQualityLevel() != 0) 
            {
                _price.GetComponent<Animation>().Play();
            }
            
            return _popup;
        }

        public void HidePopup()
        {
            if (_popup != null)
            {
                Destroy(_popup.gameObject);
            }
            _popup = null;
            Disable();
        }

        private void UpdatePopup()
        {
            if (_popup == null) return;
            // Projects the cell's world position to canvas coordinates, then scales the popup by
            // the ratio the game camera reports for that position.
            var canvasPosition = CameraManager.Instance.GetCanvasPosition(_globalCamera, transform.position);
            var ratio = _gameCamera.GetUIScaleRatio(transform.position);
            _popup.transform.localScale = Vector3.one * ratio;
            ((RectTransform)_popup.transform).anchoredPosition = canvasPosition;
            // Starts a fresh UpdatePosition coroutine on every call, and Update calls this method
            // each frame while a popup exists.
            StartCoroutine(_popup.UpdatePosition());

        }

        private void UpdatePrice()
        {
            if (_price == null) return;
            var canvasPosition = CameraManager.Instance.GetCanvasPosition(_globalCamera, transform.position);
            ((RectTransform)_price.transform).anchoredPosition = canvasPosition;
        }

        /// <summary>
        /// Unity calls this only while the component is enabled, that is, while ShowCellPrice or
        /// GetPopup has left it on.
        /// </summary>
        private void Update()
        {
            UpdatePopup();
            UpdatePrice();
        }

        private void OnDestroy()
        {
            // Destroys the price and popup, which live under shared canvas containers and would
            // otherwise outlive this object.
            HidePopup();
            HideCellPrice();
            StopAllCoroutines();
            _gameCamera = null;
            _globalCamera = null;
        }
    }
}
