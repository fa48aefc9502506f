/*
 * Overlay for an unusable chat channel: Init localizes the message and button keys and stores the
 * callback, which OnButtonClicked invokes only if set, and SetVisible toggles the whole object.
 */
using System;
using Elravan.Locale;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Chat {
	public class LockPanel : MonoBehaviour {

		[SerializeField]
		private Text _messageText;
		[SerializeField]
		private Text _buttonText;

		private Action _onButtonClick;

		public void Init(string message, string buttonText, Action onButtonClick) {
			_messageText.text = Locale.TryGet( message );
			_buttonText.text = Locale.TryGet( buttonText );
			_onButtonClick = onButtonClick;
		}

		public void SetVisible(bool isVisible) {
			gameObject.SetActive( isVisible );
		}

		public void OnButtonClicked() {
			if( _onButtonClick != null )
				_onButtonClick();
		}
	}
}
