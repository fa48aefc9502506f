/*
 * Shows a help tooltip next to a Button when it is clicked, or long-pressed if that option is on,
 * and places it on a TopCanvas found in the scene. The first press loads the HelpTooltip resource,
 * creates the tooltip on the canvas and fills it with text or a prefab. It then converts the
 * button's corner to canvas units, picks the side, the pivot and the offset, and mirrors a fixed
 * left or right side once if the tooltip would leave the canvas. While a tooltip exists, presses
 * only raise OnTooltipHide, and disabling the component destroys the tooltip.
 */
using System;
using System.Collections.Generic;
using Elravan.Locale;
using Evtedor.Gui.Canvases;
using Evtedor.Tutorial;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    [RequireComponent(typeof(Button))]
    public class ButtonHelpTooltip : MonoBehaviour
    {
        public enum Place
        {
            Top,
            Right,
            Bottom,
            Left,
            CenterBelow,
            CenterAbove,
            CenterLeft,
            CenterRight,
            Auto
        }

        public enum Type
        {
            Text,
            Prefab
        }

        /// <summary>
        /// Auto chooses Top or Bottom each time TooltipPlace is read; any other value is used as
        /// set, though SetTooltipPosition may mirror it once.
        /// </summary>
        [SerializeField] private Place _place = ButtonHelpTooltip.Place.Auto;

        [SerializeField] private bool _showTooltipOnLongPress;

        [SerializeField] private Type _type = Type.Text;

        [SerializeField] private int _textWidth = 460;

        [SerializeField] private TextAnchor _textAnchor = TextAnchor.MiddleCenter;

        [SerializeField] private Vector2 _offset = new Vector2();

        public string Text;

        [SerializeField] private GameObject _prefab;

        /// <summary>
        /// Threshold in canvas units for Auto: the button's lower corner must be at least this high
        /// for the tooltip to go below it.
        /// </summary>
        [SerializeField] private float _minRequiredVerticalSpace;

        /// <summary>
        /// Filled by SetupMirrorPlaces in Awake with each side mapped to its opposite and Auto
        /// mapped to itself, so every Place is a valid key.
        /// </summary>
        private Dictionary<Place, Place> _mirrorPlaces = new Dictionary<Place, Place>();

        private Button _button;

        private GameObject _tooltipPrefab;

        private HelpTooltip _tooltip;

        private TopCanvas _container;

        private bool _needSetPosition;

        /// <summary>
        /// Set after the first mirroring so the recursive SetTooltipPosition call skips the
        /// overflow check; it is not cleared afterwards.
        /// </summary>
        private bool mirrored;

        public HelpTooltip ToolTip
        {
            get { return _tooltip; }
        }

        public event Action<HelpTooltip> OnTooltipCreated;
        public event Action<HelpTooltip, bool> OnTooltipHide;

        protected TopCanvas Container
        {
            // Looked up lazily on first use and cached, since both creating and positioning the
            // tooltip need the canvas.
            get
            {
                if (_container == null)
                {
                    _container = FindObjectOfType<TopCanvas>();
                }

                return _container;
            }
        }

        private Place TooltipPlace
        {
            get
            {
                // Evaluated on every read, so one press may decide the place several times.
                if (_place == Place.Auto)
                {
                    return TryToDetermineCorrectPlace();
                }

                return _place;
            }
        }

        /// <summary>
        /// When true, GetButtonPosirion measures from the button's bottom-right world corner
        /// instead of the bottom-left one.
        /// </summary>
        public bool RtlFlipped { get; set; }

        private void Awake()
        {
            SetupMirrorPlaces();

            // For right-to-left locales, left-aligned anchors become right-aligned; centre and
            // right anchors are kept.
            if (!Locale.Current.RTL)
            {
                return;
            }

            switch (_textAnchor)
            {
                case TextAnchor.LowerLeft:
                    _textAnchor = TextAnchor.LowerRight;
                    break;

                case TextAnchor.UpperLeft:
                    _textAnchor = TextAnchor.UpperRight;
                    break;

                case TextAnchor.MiddleLeft:
                    _textAnchor = TextAnchor.MiddleRight;
                    break;
            }
        }

        private void SetupMirrorPlaces()
        {
            _mirrorPlaces.Add(Place.Top, Place.Bottom);
            _mirrorPlaces.Add(Place.Right, Place.Left);
            _mirrorPlaces.Add(Place.Bottom, Place.Top);
            _mirrorPlaces.Add(Place.Left, Place.Right);
            _mirrorPlaces.Add(Place.CenterBelow, Place.CenterAbove);
            _mirrorPlaces.Add(Place.CenterRight, Place.CenterLeft);
            _mirrorPlaces.Add(Place.CenterAbove, Place.CenterBelow);
            _mirrorPlaces.Add(Place.CenterLeft, Place.CenterRight);
            _mirrorPlaces.Add(Place.Auto, Place.Auto);
        }

        public void Hide()
        {
            // Unity's overloaded equality treats a destroyed tooltip as null, so the next press
            // creates a fresh one.
            if (_tooltip != null && _tooltip.gameObject != null)
            {
                Destroy(_tooltip.gameObject);
            }
        }

        private void OnEnable()
        {
            _button = GetComponent<Button>();
            // The listener goes on onLongPress or onClick; OnDisable and the
            // ShowTooltipOnLongPress setter must remove it from that same event.
            if (ShowTooltipOnLongPress)
            {
                SpecialButton button = _button as SpecialButton;
                if (button == null)
                {
                    throw new Exception("Button must be SpecialButton to handle long press");
                }

                button.onLongPress.AddListener(OnButtonClick);
            }
            else
            {
                _button.onClick.AddListener(OnButtonClick);
            }
        }

        private void OnDisable()
        {
            if (_button != null)
            {
                if (ShowTooltipOnLongPress)
                {
                    SpecialButton button = _button as SpecialButton;
                    if (button == null)
                    {
                        throw new Exception("Button must be SpecialButton to handle long press");
                    }

                    button.onLongPress.RemoveListener(OnButtonClick);
                }
                else
                {
                    _button.onClick.RemoveListener(OnButtonClick);
                }
            }

            if (_tooltip != null)
            {
                Destroy(_tooltip.gameObject);
            }
        }

        private void OnButtonClick()
        {
            // A tooltip is already shown: the press only reports a hide request with true, and
            // listeners decide what to do.
            if (_tooltip != null)
            {
                if (OnTooltipHide != null)
                {
                    OnTooltipHide(_tooltip, true);
                }

                return;
            }

            if (_tooltipPrefab == null)
            {
                _tooltipPrefab = Resources.Load<GameObject>("Gui/Tooltips/HelpTooltip");
            }

            // _tooltip is assigned before TooltipPlace is read, because an Auto override may need
            // the new tooltip's transform.
            _tooltip = _tooltipPrefab.InstantiateInParent<HelpTooltip>(Container.transform);
            if (_type == Type.Text)
            {
                // Text tooltips take the tail side, so the Center variants become plain sides;
                // prefab tooltips take the place as it is.
                _tooltip.InitWithText(Text, _textWidth, _textAnchor, GetTailPlace(TooltipPlace), Container);
            }
            else if (_type == Type.Prefab)
            {
                _tooltip.InitWithPrefab(_prefab, TooltipPlace, Container);
            }

            // Placed before the outside-click handler and OnTooltipCreated, so listeners see a
            // tooltip already in position.
            SetTooltipPosition();
            _tooltip.OnOutsideClick += () =>
            {
                if (OnTooltipHide != null)
                {
                    OnTooltipHide(_tooltip, false);
                }
            };

            if (OnTooltipCreated != null)
            {
                OnTooltipCreated(_tooltip);
            }
        }

        /// <summary>
        /// Maps each Center variant to the side its tail points to, for example CenterBelow to
        /// Bottom; other places are returned as they are.
        /// </summary>
        private Place GetTailPlace(Place place)
        {
            if (place == Place.CenterBelow)
            {
                return Place.Bottom;
            }

            if (place == Place.CenterAbove)
            {
                return Place.Top;
            }

            if (place == Place.CenterLeft)
            {
                return Place.Left;
            }

            if (place == Place.CenterRight)
            {
                return Place.Right;
            }

            return place;
        }

        /// <summary>
        /// Gives the tooltip pivot on the edge facing the button: Top gives (0.5, 0), the tooltip's
        /// bottom middle, and Bottom gives (0.5, 1). Center variants and Auto give the centre.
        /// </summary>
        private Vector2 GetPivot(Place place)
        {
            switch (place)
            {
                case Place.Top:
                    return new Vector2(0.5f, 0.0f);
                case Place.Right:
                    return new Vector2(0.0f, 0.5f);
                case Place.Bottom:
                    return new Vector2(0.5f, 1f);
                case Place.Left:
                    return new Vector2(1f, 0.5f);
                case Place.CenterBelow:
                case Place.CenterAbove:
                case Place.CenterLeft:
                case Place.CenterRight:
                    return new Vector2(0.5f, 0.5f);
            }

            return Vector2.one * 0.5f;
        }

        protected virtual Camera GetCurrentCamera()
        {
            return Common.CameraManager.Instance.UiCamera;
        }

        protected virtual Vector2 GetButtonPosirion()
        {
            // The world corner is taken to viewport space (0..1) and scaled by the canvas size.
            // For example, viewport (0.25, 0.8) on a 1080x1920 canvas gives (270, 1536).
            RectTransform buttonRect = (RectTransform)_button.gameObject.transform;
            Vector3[] corners = new Vector3[4];
            buttonRect.GetWorldCorners(corners);

            var cornerIndex = RtlFlipped ? 3 : 0;

            Vector2 buttonPosition =
                GetCurrentCamera()
                    .WorldToViewportPoint(corners[cornerIndex]);

            buttonPosition.Scale(
                Container.CanvasRect.size
            );

            return buttonPosition;
        }

        protected virtual Place TryToDetermineCorrectPlace()
        {
            // With the threshold at 600, a button at y 1536 gets Bottom and a button at y 400 gets
            // Top.
            return GetButtonPosirion().y >= _minRequiredVerticalSpace ? Place.Bottom : Place.Top;
        }

        private void SetTooltipPosition()
        {
            RectTransform buttonRect = (RectTransform)_button.gameObject.transform;
            RectTransform tooltipRect = (RectTransform)_tooltip.gameObject.transform;

            Vector2 buttonPosition = GetButtonPosirion();

            Vector2 pivot = GetPivot(GetTailPlace(TooltipPlace));
            // The pivot of the full place is inverted to find the point on the button where the
            // tooltip attaches. For Bottom, pivot (0.5, 1) becomes (0.5, 0), and half the button's
            // width is added to the corner, which gives the bottom middle. For Top it becomes
            // (0.5, 1), which adds the full height, so the tooltip sits on the button's top
            // middle.
            Vector2 tooltipSevedPlace = GetPivot(TooltipPlace);
            tooltipSevedPlace =
                new Vector2(Mathf.Abs(1.0f - tooltipSevedPlace.x), Mathf.Abs(1.0f - tooltipSevedPlace.y));
            tooltipRect.pivot = pivot;

            Vector2 size = buttonRect.sizeDelta;
            size.Scale(tooltipSevedPlace);
            buttonPosition += size;

            Vector2 offset = _offset;
            // An Auto place that resolves to Top flips the vertical offset, so a gap set for below
            // the button also opens upward.
            if (_place == Place.Auto && TooltipPlace == Place.Top)
            {
                offset = new Vector2(_offset.x, -_offset.y);
            }

            tooltipRect.anchoredPosition = buttonPosition + offset;

            Vector2 tooltipSize = tooltipRect.sizeDelta;

            if (_place != Place.Auto && !mirrored)
            {
                bool isTooSmall = false;

                if (_place == Place.Right || _place == Place.CenterRight)
                {
                    // Right overflow: for example, on a 1080-wide canvas with anchoredPosition.x
                    // 800, a tooltip wider than 280 does not fit.
                    isTooSmall = tooltipSize.x > Container.CanvasRect.size.x - tooltipRect.anchoredPosition.x;
                }
                else if (_place == Place.Left || _place == Place.CenterLeft)
                {
                    isTooSmall = tooltipSize.x > tooltipRect.anchoredPosition.x;
                }

                if (isTooSmall)
                {
                    // The mirrored side and negated horizontal offset are written back to the
                    // fields, so later shows start from them. The method then runs once more, and
                    // mirrored stops any second flip.
                    _place = _mirrorPlaces[_place];
                    _tooltip.UpdatePlace(_place);
                    _offset = new Vector2(-_offset.x, _offset.y);
                    mirrored = true;
                    SetTooltipPosition();
                }
            }
        }

        public void Unsubscribe()
        {
            OnTooltipCreated = null;
            OnTooltipHide = null;
        }

        public bool ShowTooltipOnLongPress
        {
            get { return _showTooltipOnLongPress; }
            // If the value changes while the component is enabled, the listener moves between
            // onClick and onLongPress. If it is disabled, OnEnable subscribes to the right event
            // later. Any change throws when no SpecialButton is on the object.
            set
            {
                if (value == _showTooltipOnLongPress)
                {
                    return;
                }

                SpecialButton specialButton = GetComponent<SpecialButton>();
                if (specialButton == null)
                {
                    throw new Exception("Button must be SpecialButton to handle LongPress");
                }

                _showTooltipOnLongPress = value;
                if (enabled)
                {
                    if (_showTooltipOnLongPress)
                    {
                        specialButton.onClick.RemoveListener(OnButtonClick);
                        specialButton.onLongPress.AddListener(OnButtonClick);
                    }
                    else
                    {
                        specialButton.onLongPress.RemoveListener(OnButtonClick);
                        specialButton.onClick.AddListener(OnButtonClick);
                    }
                }
            }
        }

        public void Close()
        {
            if (_tooltip != null)
            {
                _tooltip.Close();
            }
        }
    }
}
