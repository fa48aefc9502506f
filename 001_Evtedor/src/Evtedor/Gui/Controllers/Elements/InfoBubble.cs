/*
 * Shows an icon looked up by id in the resource storage and passes clicks to the callbacks given
 * to Init, dropping those callbacks when the object is destroyed.
 */
using System;
using UnityEngine;
using Evtedor.Gui.Controllers;
using Elravan.Resources;
using UnityEngine.UI;
using Elravan.Locale;

namespace Evtedor.Gui.Controllers.Elements
{
    public class InfoBubble : MonoBehaviour
    {
        [SerializeField]
        private Image _icon;

        private event Action _clickCallback;

        public void Init(String iconId, Action clickCallback)
        {
            // Init adds to the event instead of replacing it, so calling Init twice makes one
            // click invoke both callbacks.
            _clickCallback += clickCallback;
            _icon.sprite = ResourceStorage.Instance.Get<Sprite>(iconId).Asset;
        }

		public void OnClick()
		{
			if(_clickCallback != null)
			{
                _clickCallback();
			}
        }

        public void OnDestroy()
        {
            _clickCallback = null;
        }
    }
}
