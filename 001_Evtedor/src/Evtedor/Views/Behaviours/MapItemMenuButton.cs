/*
 * Drives one button of a map item's menu. Setup assigns the icon sprite and the tutorial name.
 * SetInfo then applies a ButtonInfo: the optional extra text with its icon, whether the button is
 * interactable, the gray-out state and the click handler. A private flag remembers whether the
 * gray effect is applied, so the effect is applied or reset only when the requested state differs.
 * The owning list can later reveal a value text or the plus icon.
 */
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Tutorial;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Views.Behaviours
{
	public class MapItemMenuButton : MonoBehaviour
	{
	    internal class ButtonInfo
	    {
	        public string ExtraText;
	        public bool HideExtraIcon;
	        public bool GrayOut;
	        public bool Enable = true;
	        public UnityEngine.Events.UnityAction Action;
	    }

        [SerializeField]
        private SpecialButton _button;
        [SerializeField]
		private Image _icon;

        [SerializeField]
        private Image _textBack;
        [SerializeField]
		private Text _text;
        [SerializeField]
        private GameObject _extraIconContainer;
		[SerializeField]
		private Image _plusIcon;

		[SerializeField]
		private Text _valueText;
		private const float _margin = 43.0f;

		public SpecialButton Button 
        { 
            get
            {
                // Falls back to a SpecialButton on the same GameObject when the serialized field
                // is empty, and caches it in the field for later calls.
                return _button ?? (_button = GetComponent<SpecialButton>()); 
            }
        }

		public void Setup(Sprite sprite, string tutorialName)
		{
			if (_icon != null && sprite != null) {
				_icon.sprite = sprite;
			}
            Button.TutorialName = tutorialName;
		}

		/// <summary>
		/// Starts false, so a first SetGrayOut(false) does nothing and only SetGrayOut(true)
		/// applies the effect.
		/// </summary>
		private bool _desturate;

	    internal void SetInfo(ButtonInfo info)
		{
		    SetExtraButtonInfo(info.ExtraText, info.HideExtraIcon);
			Button.interactable = info.Enable;
			SetGrayOut(info.GrayOut);

			// Assigning a fresh ButtonClickedEvent drops every earlier listener rather than adding
			// to them; with a null Action the previous handler stays in place.
			if (info.Action != null) {
				var action = new UnityEngine.UI.Button.ButtonClickedEvent();
				action.AddListener(info.Action);
				Button.onClick = action;
			}
		}

		public void SetValue(string value)
		{
			_valueText.gameObject.SetActive(true);
			_valueText.text = value;
		}

		internal void ShowPlusIcon()
		{
			if (_plusIcon != null)
			{
				_plusIcon.gameObject.SetActive(true);
			}
		}

	    private void SetExtraButtonInfo(string text, bool hideIcon)
	    {
	        var has = !string.IsNullOrEmpty(text);
	        // With null or empty text the background is hidden, and the icon container and text
	        // keep whatever state they had before.
	        _textBack.gameObject.SetActive(has); 
            if(has)
	        {
	            _extraIconContainer.gameObject.SetActive(!hideIcon);
	            _text.text = text;
	        }
	    }

	    private void SetGrayOut(bool value)
		{
			if (_desturate != value) {
				if(value) {
					GuiEffect.GrayEffect(gameObject, this);
				} else {
					GuiEffect.Reset(gameObject, this);
				}
			}
			_desturate = value;
		}

    }
}
