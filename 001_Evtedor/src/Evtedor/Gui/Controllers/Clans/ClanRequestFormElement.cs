/*
 * A foldout form for requesting to join a clan, or for cancelling a sent request. Init sets the
 * header and chooses the input field or a text background from whether the clan is open and
 * whether a request was sent. An unavailable message takes the place of all that, closes an open
 * form and locks the foldout. OnRequestsFoldoutClicked toggles the form: collapsing sets the
 * minimum height at once and raises Collapse, while expanding waits for the end of the frame
 * before it sizes the layout and raises Expand. InitButton stores a callback that OnButtonClicked
 * calls with the input text.
 */
using System;
using System.Collections;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Utils.GuiEffect;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
    public class ClanRequestFormElement : MonoBehaviour
    {
        public event Action Expand;
        public event Action Collapse;

        [SerializeField] private RectTransform _arrow;
        [SerializeField] private LayoutElement _requestForm;
        [SerializeField] private LayoutElement _layoutElement;
        [SerializeField] private Button _button;
        [SerializeField] private Text _buttonLabel;
        [SerializeField] private Text _header;
        [SerializeField] private CustomInputField _inputField;
        [SerializeField] private Text _description;
        [SerializeField] private Image _back;
        [SerializeField] private Image _textBack;
        [SerializeField] private Image _cancelTextBack;
        [SerializeField] private Color _normalColor;
        [SerializeField] private Color _cancelColor;
        [SerializeField] private float _topPadding = 10.0f;
        [SerializeField] private float _bottomPadding = 10.0f;
        [SerializeField] private SpritesMap _spritesMap;

        private bool _opened;
        private bool _isClanOpen;
        private Action<string> _buttonCallback;
        /// <summary>
        /// Cleared by the unavailable branch of Init; while false, the foldout ignores clicks.
        /// </summary>
        private bool _enable = true;

        public Vector2 GetSize()
        {
            return new Vector2(_layoutElement.preferredWidth, _layoutElement.preferredHeight);
        }

        public void Init(bool isClanOpen, bool isRequestSent, string unavailableMessage = null)
        {
            // The background colour is set before the unavailable check, so it applies in both
            // branches.
            _back.color = isRequestSent ? _cancelColor : _normalColor;

            if (!isRequestSent && !string.IsNullOrEmpty(unavailableMessage))
            {
                // Collapses first, because OnRequestsFoldoutClicked returns early once _enable is
                // false; this shrinks the layout and raises Collapse.
                if(_opened) OnRequestsFoldoutClicked();

                _header.text = Elravan.Locale.Locale.TryGet(unavailableMessage);
                _arrow.gameObject.SetActive(false);
                _enable = false;

                return;
            }

            _header.text = Elravan.Locale.Locale.TryGet(isRequestSent ? "clan_cancel_request_header" : "clan_send_request_header");
            _inputField.Text = string.Empty;
            // A closed clan with no sent request gets the input field, an open clan gets
            // _textBack, and a sent request gets _cancelTextBack.
            _inputField.gameObject.SetActive(!isClanOpen && !isRequestSent);
            _textBack.gameObject.SetActive(!isRequestSent && isClanOpen);
            _cancelTextBack.gameObject.SetActive(isRequestSent);
        }

        public void OnRequestsFoldoutClicked()
        {
            if (!_enable)
            {
                return;
            }

            _opened = !_opened;
            _requestForm.gameObject.SetActive(_opened);
            // A y scale of -1 flips the arrow while the form is open.
            _arrow.localScale = new Vector3(1, _opened ? -1 : 1, 1);

            if (!_opened)
            {
                // A collapsed form is always exactly the element's minimum height.
                _layoutElement.preferredHeight = _layoutElement.minHeight;
                if (Collapse != null)
                {
                    Collapse();
                }
            }
            else
            {
                StartCoroutine(OnFrameEnded(true));
            }
        }

        private IEnumerator OnFrameEnded(bool afterExpand = false)
        {
            // Waits one frame end so the form switched on above has been laid out before its
            // preferredHeight is read.
            yield return new WaitForEndOfFrame();
            // For example, a form with preferred height 200 and both paddings at 10 gives 220.
            _layoutElement.preferredHeight = _requestForm.preferredHeight + _topPadding + _bottomPadding;

            if (afterExpand && Expand != null)
            {
                Expand();
            }
        }

        public void InitButton(Action<string> callback, string label, string buttonBack)
        {
            _button.gameObject.SetActive(true);
            _button.image.sprite = _spritesMap.GetSprite(buttonBack);
            _buttonCallback = callback;
            _buttonLabel.text = Elravan.Locale.Locale.TryGet(label);

            // With no callback the button is still shown, but greyed out and not clickable, and
            // OnButtonClicked does nothing.
            if (callback == null)
            {
                GuiEffect.Desaturate(_button.gameObject, this, false);
                _button.interactable = false;
            }
        }

        public void OnButtonClicked()
        {
            if (_buttonCallback != null)
            {
                // A null input text is sent to the callback as an empty string.
                _buttonCallback(_inputField.Text ?? string.Empty);
            }
        }

        private void OnDestroy()
        {
            Expand = null;
            Collapse = null;
        }
    }
}
