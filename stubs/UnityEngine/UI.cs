// Stand-in for Unity's UI components (UnityEngine.UI) as plain state: what a view sets is kept
// and read back; a click or a typed text goes through Button.onClick and InputField's events.
// Nothing is drawn; layout groups keep their settings and do not move children.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        [SerializeField] private Color _color = Color.white;
        [SerializeField] private Material _material;

        public virtual Color color
        {
            get { return _color; }
            set { _color = value; }
        }

        private static Material _defaultMaterial;

        /// <summary>The material the graphic is drawn with: its own, else the UI's default one.</summary>
        public virtual Material material
        {
            get { return _material != null ? _material : defaultMaterial; }
            set { _material = value; }
        }

        /// <summary>
        /// Every graphic without its own material shares one material made here with no shader.
        /// Unity hands out the canvas's default UI material.
        /// </summary>
        public virtual Material defaultMaterial => _defaultMaterial ?? (_defaultMaterial = new Material((Shader) null) {name = "Default UI Material"});

        public virtual Texture mainTexture => null;
        public RectTransform rectTransform => (RectTransform) transform;
        public Canvas canvas => GetComponentInParent<Canvas>();

        protected virtual void Awake()
        {
        }

        protected virtual void Start()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        public bool IsDestroyed() => _destroyed;

        /// <summary>
        /// Empty here, while Unity marks layout, vertices and material for a rebuild.
        /// </summary>
        public virtual void SetAllDirty()
        {
        }

        public virtual void GraphicUpdateComplete()
        {
        }
    }

    public class Text : Graphic, ILayoutElement
    {
        [SerializeField] private string _text = "";
        [NonSerialized] private UnityAction _layoutChanged;
        [NonSerialized] private TextGenerator _generator;

        /// <summary>A change tells the layout callbacks.</summary>
        public virtual string text
        {
            get { return _text; }
            set
            {
                value = value ?? "";
                if (_text == value) return;
                _text = value;
                _generator = null;
                _layoutChanged?.Invoke();
            }
        }

        public Font font { get; set; }
        public int fontSize { get; set; } = 14;
        public TextAnchor alignment { get; set; }
        public int resizeTextMaxSize { get; set; } = 40;

        /// <summary>The lines of the text laid out in the rect, made again after the text changes.</summary>
        public TextGenerator cachedTextGenerator
        {
            get
            {
                // Unity fills this generator when the graphic is rebuilt for drawing; here it is
                // laid out on first read.
                if (_generator != null) return _generator;
                _generator = new TextGenerator();
                _generator.PopulateWithErrors(text, GetGenerationSettings(rectTransform.rect.size), gameObject);
                return _generator;
            }
        }

        public TextGenerationSettings GetGenerationSettings(Vector2 extents)
        {
            // Only extents and font size are set. Font, alignment, wrapping and the other fields
            // Unity fills stay at their defaults.
            return new TextGenerationSettings {generationExtents = extents, fontSize = fontSize};
        }

        public float preferredWidth => TextGenerator.Measure(text, fontSize).x;
        public float preferredHeight => TextGenerator.Measure(text, fontSize).y;

        public void RegisterDirtyLayoutCallback(UnityAction action) => _layoutChanged += action;
        public void UnregisterDirtyLayoutCallback(UnityAction action) => _layoutChanged -= action;
    }

    public struct TextGenerationSettings
    {
        public Vector2 generationExtents;
        public int fontSize;
    }

    public struct UILineInfo
    {
        public int startCharIdx;
    }

    /// <summary>Lays text out headless: each character is half the font size wide, a line 1.2 times
    /// its height; lines break at newlines and where a line would pass the width.</summary>
    public sealed class TextGenerator
    {
        private readonly List<UILineInfo> _lines = new List<UILineInfo>();

        public IList<UILineInfo> lines => _lines;
        public int characterCountVisible { get; private set; }
        public int fontSizeUsedForBestFit { get; private set; }

        internal static Vector2 Measure(string text, int fontSize)
        {
            var lines = text.Split('\n');
            return new Vector2(lines.Max(l => l.Length) * fontSize * 0.5f, lines.Length * fontSize * 1.2f);
        }

        public void Invalidate()
        {
            _lines.Clear();
            characterCountVisible = 0;
        }

        public bool PopulateWithErrors(string str, TextGenerationSettings settings, GameObject context)
        {
            Invalidate();
            fontSizeUsedForBestFit = settings.fontSize;
            var perLine = settings.fontSize > 0 && settings.generationExtents.x > 0 ? Math.Max(1, (int) (settings.generationExtents.x / (settings.fontSize * 0.5f))) : int.MaxValue;
            var maxLines = settings.fontSize > 0 && settings.generationExtents.y > 0 ? Math.Max(1, (int) (settings.generationExtents.y / (settings.fontSize * 1.2f))) : int.MaxValue;
            for (var start = 0;;)
            {
                var newline = str.IndexOf('\n', start);
                var end = newline < 0 ? str.Length : newline;
                for (; end - start > perLine; start += perLine) _lines.Add(new UILineInfo {startCharIdx = start});
                _lines.Add(new UILineInfo {startCharIdx = start});
                if (newline < 0) break;
                start = newline + 1;
            }
            characterCountVisible = _lines.Count > maxLines ? _lines[maxLines].startCharIdx : str.Length;
            return true;
        }
    }

    public class Image : Graphic, ILayoutElement
    {
        public enum Type
        {
            Simple,
            Sliced,
            Tiled,
            Filled
        }

        [SerializeField] private Sprite _sprite;

        public Sprite sprite
        {
            get { return _sprite; }
            set { _sprite = value; }
        }

        /// <summary>
        /// overrideSprite is only stored: mainTexture, the preferred sizes and SetNativeSize read
        /// sprite, where Unity uses the override when one is set.
        /// </summary>
        public Sprite overrideSprite { get; set; }
        public Type type { get; set; }
        public float fillAmount { get; set; } = 1f;
        public bool preserveAspect { get; set; }
        public override Texture mainTexture => _sprite != null ? _sprite.texture : null;
        public float preferredWidth => _sprite != null ? _sprite.rect.width : 0f;
        public float preferredHeight => _sprite != null ? _sprite.rect.height : 0f;

        public void SetNativeSize()
        {
            // Only sizeDelta changes, to the sprite's pixel size. Unity also collapses anchorMax
            // onto anchorMin and scales by pixels per unit.
            if (_sprite != null) rectTransform.sizeDelta = _sprite.rect.size;
        }
    }

    public class RawImage : Graphic
    {
        public Texture texture { get; set; }
        public Rect uvRect { get; set; } = new Rect(0, 0, 1, 1);
        public override Texture mainTexture => texture;
    }

    public class Outline : MonoBehaviour
    {
        public Color effectColor { get; set; } = new Color(0, 0, 0, 0.5f);
    }

    public class Mask : MonoBehaviour
    {
    }

    public struct ColorBlock
    {
        public Color normalColor, highlightedColor, pressedColor, disabledColor;
        public float colorMultiplier, fadeDuration;
    }

    /// <summary>What Button, Toggle, InputField, Slider and Scrollbar share: interactable state and a target graphic.</summary>
    public class Selectable : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        [SerializeField] private bool _interactable = true;
        [SerializeField] private Graphic _targetGraphic;

        public bool interactable
        {
            get { return _interactable; }
            set { _interactable = value; }
        }

        public Graphic targetGraphic
        {
            get { return _targetGraphic; }
            set { _targetGraphic = value; }
        }

        public ColorBlock colors { get; set; }

        public Image image
        {
            get { return _targetGraphic as Image; }
            set { _targetGraphic = value; }
        }

        /// <summary>Interactable here and in every CanvasGroup above.</summary>
        public bool IsInteractable()
        {
            return _interactable && GetComponentsInParent<CanvasGroup>().All(g => g.interactable);
        }

        public virtual void Select()
        {
            if (EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject);
        }

        protected virtual void Awake()
        {
            // A placeholder button is given the Image a real one has.
            if (_targetGraphic == null) _targetGraphic = gameObject._placeholder ? GetComponent<Image>() : gameObject.Find<Graphic>();
        }

        protected virtual void Start()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        /// <summary>
        /// Pointer down does nothing here. Unity selects the object on a left-button press when it
        /// is interactable and navigable.
        /// </summary>
        public virtual void OnPointerDown(PointerEventData eventData)
        {
        }

        public virtual void OnPointerUp(PointerEventData eventData)
        {
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        [SerializeField] private ButtonClickedEvent _onClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return _onClick; }
            set { _onClick = value; }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // Any pointer button clicks here, while Unity responds only to the left button.
            if (isActiveAndEnabled && IsInteractable()) _onClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        [SerializeField] private bool _isOn;
        [SerializeField] private ToggleGroup _group;
        public ToggleEvent onValueChanged = new ToggleEvent();

        public ToggleGroup group
        {
            get { return _group; }
            set
            {
                _group?._toggles.Remove(this);
                _group = value;
                _group?._toggles.Add(this);
                if (_isOn) _group?.NotifyToggleOn(this);
            }
        }

        public bool isOn
        {
            get { return _isOn; }
            set
            {
                if (_isOn == value) return;
                if (!value && _group != null && !_group.allowSwitchOff && _group.ActiveToggles().All(t => t == this)) return;
                _isOn = value;
                if (value) _group?.NotifyToggleOn(this);
                onValueChanged.Invoke(value);
            }
        }

        protected override void Awake()
        {
            base.Awake();
            _group?._toggles.Add(this);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // As with Button, which pointer button was used is not checked.
            if (isActiveAndEnabled && IsInteractable()) isOn = !isOn;
        }
    }

    public class ToggleGroup : MonoBehaviour
    {
        internal readonly List<Toggle> _toggles = new List<Toggle>();
        public bool allowSwitchOff;

        internal void NotifyToggleOn(Toggle toggle)
        {
            foreach (var other in _toggles.Where(t => t != toggle && t.isOn).ToArray()) other.isOn = false;
        }

        public IEnumerable<Toggle> ActiveToggles()
        {
            return _toggles.Where(t => t.isOn);
        }

        public void SetAllTogglesOff()
        {
            var allow = allowSwitchOff;
            allowSwitchOff = true;
            foreach (var t in _toggles.ToArray()) t.isOn = false;
            allowSwitchOff = allow;
        }
    }

    public class InputField : Selectable, ISelectHandler
    {
        public enum LineType
        {
            SingleLine,
            MultiLineSubmit,
            MultiLineNewline
        }

        [Serializable]
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class SubmitEvent : UnityEvent<string>
        {
        }

        [SerializeField] private string _text = "";
        [SerializeField] private Text _textComponent;
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public SubmitEvent onEndEdit = new SubmitEvent();

        public int characterLimit { get; set; }
        public LineType lineType { get; set; }
        public bool isFocused { get; private set; }

        /// <summary>A field of a missing prefab gets a blank text of its own the first time it is asked for.</summary>
        public Text textComponent
        {
            get
            {
                // Unity's getter would return null here.
                if (_textComponent == null)
                {
                    _textComponent = new GameObject("Text").AddComponent<Text>();
                    _textComponent.transform.SetParent(transform, false);
                    _textComponent.text = _text;
                }
                return _textComponent;
            }
            set { _textComponent = value; }
        }

        /// <summary>Setting it shows it in the text component and raises onValueChanged.</summary>
        public string text
        {
            get { return _text; }
            set
            {
                value = value ?? "";
                if (characterLimit > 0 && value.Length > characterLimit) value = value.Substring(0, characterLimit);
                if (_text == value) return;
                _text = value;
                if (_textComponent != null) _textComponent.text = value;
                onValueChanged.Invoke(value);
            }
        }

        public void ActivateInputField()
        {
            isFocused = true;
        }

        /// <summary>What the host does for the user's typing: focus, the text, then the end of editing.</summary>
        public void Type(string value)
        {
            isFocused = true;
            text = value;
            isFocused = false;
            onEndEdit.Invoke(_text);
        }

        public virtual void OnSelect(BaseEventData eventData)
        {
            ActivateInputField();
        }
    }

    public class Slider : Selectable, IDragHandler
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }

        [SerializeField] private float _value;
        public RectTransform fillRect;
        public RectTransform handleRect;
        public float minValue;
        public float maxValue = 1f;
        public SliderEvent onValueChanged = new SliderEvent();

        public float value
        {
            get { return _value; }
            set
            {
                var v = Mathf.Clamp(value, minValue, maxValue);
                if (v == _value) return;
                // Only the value and the event change. fillRect and handleRect are not moved,
                // where Unity repositions them on every change.
                _value = v;
                onValueChanged.Invoke(v);
            }
        }

        public float normalizedValue
        {
            get { return Mathf.InverseLerp(minValue, maxValue, _value); }
            set { this.value = Mathf.Lerp(minValue, maxValue, value); }
        }

        /// <summary>Moves the value to the pointer's place along the slider's width.</summary>
        public virtual void OnDrag(PointerEventData eventData)
        {
            // No active, interactable or left-button check is made, and the screen position goes
            // to InverseTransformPoint with no camera. Unity's OnDrag does nothing unless all
            // those checks pass.
            var r = ((RectTransform) transform).rect;
            var local = transform.InverseTransformPoint(eventData.position);
            if (r.width > 0) normalizedValue = (local.x - r.xMin) / r.width;
        }
    }

    public class Scrollbar : Selectable
    {
        /// <summary>
        /// These are plain properties. Unity clamps value to 0..1 and raises an onValueChanged
        /// event, which this Scrollbar lacks.
        /// </summary>
        public float value { get; set; }
        public float size { get; set; }
    }

    public class ScrollRect : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public enum MovementType
        {
            Unrestricted,
            Elastic,
            Clamped
        }

        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        public RectTransform content;
        public RectTransform viewport;
        public bool horizontal = true;
        public bool vertical = true;
        public MovementType movementType = MovementType.Elastic;
        public ScrollRectEvent onValueChanged = new ScrollRectEvent();
        public Vector2 velocity { get; set; }

        private RectTransform View => viewport != null ? viewport : (RectTransform) transform;

        /// <summary>0..1 along the scrollable range (1 = top or right); derived from content's place.</summary>
        public Vector2 normalizedPosition
        {
            get { return new Vector2(Normalized(0), Normalized(1)); }
            set
            {
                SetNormalized(0, value.x);
                SetNormalized(1, value.y);
            }
        }

        public float verticalNormalizedPosition
        {
            get { return Normalized(1); }
            set { SetNormalized(1, value); }
        }

        private float Range(int axis) => content == null ? 0f : content.rect.size[axis] - View.rect.size[axis];

        private float Normalized(int axis)
        {
            var range = Range(axis);
            if (range <= 0f) return 0f;
            var offset = content.anchoredPosition[axis] * (axis == 0 ? -1f : 1f);
            return axis == 0 ? Mathf.Clamp01(offset / range) : 1f - Mathf.Clamp01(offset / range);
        }

        private void SetNormalized(int axis, float value)
        {
            var range = Range(axis);
            if (content == null || range <= 0f) return;
            var position = content.anchoredPosition;
            position[axis] = axis == 0 ? -value * range : (1f - value) * range;
            content.anchoredPosition = position;
            onValueChanged.Invoke(normalizedPosition);
        }

        public void StopMovement()
        {
            velocity = Vector2.zero;
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
        }

        /// <summary>Moves the content with the pointer on the allowed axes.</summary>
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (content == null) return;
            var delta = eventData.delta;
            // movementType is ignored: content moves by the raw delta with no clamping or elastic
            // pull, for any pointer button. Unity drags only with the left button.
            content.anchoredPosition += new Vector2(horizontal ? delta.x : 0f, vertical ? delta.y : 0f);
            onValueChanged.Invoke(normalizedPosition);
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
        }
    }

    public interface ILayoutElement
    {
        float preferredWidth { get; }
        float preferredHeight { get; }
    }

    public class LayoutElement : MonoBehaviour, ILayoutElement
    {
        [SerializeField] private float _preferredWidth = -1f, _preferredHeight = -1f, _minWidth = -1f, _minHeight = -1f, _flexibleWidth = -1f;

        public float preferredWidth { get { return _preferredWidth; } set { _preferredWidth = value; } }
        public float preferredHeight { get { return _preferredHeight; } set { _preferredHeight = value; } }
        public float minWidth { get { return _minWidth; } set { _minWidth = value; } }
        public float minHeight { get { return _minHeight; } set { _minHeight = value; } }
        public float flexibleWidth { get { return _flexibleWidth; } set { _flexibleWidth = value; } }
    }

    public class LayoutGroup : MonoBehaviour, ILayoutElement
    {
        public RectOffset padding = new RectOffset();
        public TextAnchor childAlignment;

        /// <summary>A child's preferred size: its LayoutElement's where set, else the largest of its layout elements.</summary>
        internal static float Preferred(Transform child, int axis)
        {
            var element = child.GetComponent<LayoutElement>();
            var set = element == null ? -1f : axis == 0 ? element.preferredWidth : element.preferredHeight;
            if (set >= 0f) return set;
            var sizes = child.GetComponents<ILayoutElement>().Where(e => !(e is LayoutElement)).Select(e => axis == 0 ? e.preferredWidth : e.preferredHeight);
            return sizes.DefaultIfEmpty(0f).Max();
        }

        protected IEnumerable<Transform> LaidOut => transform.Cast<Transform>().Where(c => c.gameObject.activeSelf);

        public virtual float preferredWidth => padding.horizontal + LaidOut.Select(c => Preferred(c, 0)).DefaultIfEmpty(0f).Max();
        public virtual float preferredHeight => padding.vertical + LaidOut.Select(c => Preferred(c, 1)).DefaultIfEmpty(0f).Max();
    }

    public class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        public float spacing;
        public bool childForceExpandWidth = true, childForceExpandHeight = true;
        public bool childControlWidth = true, childControlHeight = true;

        /// <summary>Along the group's axis: the children's sizes and the spacing between them.</summary>
        protected float AlongAxis(int axis)
        {
            var children = LaidOut.ToList();
            return (axis == 0 ? padding.horizontal : padding.vertical) + children.Sum(c => Preferred(c, axis)) + spacing * Math.Max(0, children.Count - 1);
        }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        public override float preferredWidth => AlongAxis(0);
    }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        public override float preferredHeight => AlongAxis(1);

        /// <summary>Sizes are computed when read.</summary>
        public void CalculateLayoutInputVertical()
        {
        }
    }

    public class GridLayoutGroup : LayoutGroup
    {
        /// <summary>
        /// Preferred sizes come from LayoutGroup's child maximum. These three fields are only
        /// stored, while Unity sizes a grid from its cells.
        /// </summary>
        public Vector2 cellSize = new Vector2(100, 100);
        public Vector2 spacing;
        public int constraintCount = 2;
    }

    public class ContentSizeFitter : MonoBehaviour
    {
        public enum FitMode
        {
            Unconstrained,
            MinSize,
            PreferredSize
        }

        public FitMode horizontalFit;
    }

    public static class LayoutRebuilder
    {
        /// <summary>Nothing is laid out headless.</summary>
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
        }
    }

    public class CanvasScaler : MonoBehaviour
    {
        public Vector2 referenceResolution = new Vector2(800, 600);
    }

    public class GraphicRaycaster : MonoBehaviour
    {
    }

    /// <summary>Graphics registered for a rebuild hear GraphicUpdateComplete once, after LateUpdate.</summary>
    public static class CanvasUpdateRegistry
    {
        private static readonly List<Graphic> _graphics = new List<Graphic>();
        private static bool _rebuilding;

        public static bool IsRebuildingGraphics() => _rebuilding;

        public static void RegisterCanvasElementForGraphicRebuild(Graphic element)
        {
            // Registering during PerformUpdate is accepted and waits for the next pass. Unity
            // refuses it and logs an error.
            if (!_graphics.Contains(element)) _graphics.Add(element);
        }

        internal static void PerformUpdate()
        {
            _rebuilding = true;
            var graphics = _graphics.ToArray();
            _graphics.Clear();
            foreach (var g in graphics.Where(g => g))
            {
                try
                {
                    // Only GraphicUpdateComplete is called here. Unity first calls each element's
                    // Rebuild for every update stage.
                    g.GraphicUpdateComplete();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            _rebuilding = false;
        }
    }
}
