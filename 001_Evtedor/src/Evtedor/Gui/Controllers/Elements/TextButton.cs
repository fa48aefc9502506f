/*
 * A button with a label and an optional image. The image comes either from a sprite given directly
 * or from an asset name loaded through the resource storage. Each init replaces the click
 * listeners, and the image object is hidden whenever the sprite is null.
 */
using System;
using Elravan.Resources;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class TextButton : MonoBehaviour
    {
        [SerializeField]
        private Button _button;
        [SerializeField]
        private Image _buttonImage;
        [SerializeField]
        private Text _text;

        public void InitWithSprite(Sprite sprite, string text, Action buttonCallback)
        {
            InitCommon(text, buttonCallback);
            SetImage(sprite);
        }

        public void InitWithResource(string assetName, string text, Action buttonCallback)
        {
            InitCommon(text, buttonCallback);
            // A null asset name hides the image at once instead of requesting anything.
            if (assetName == null)
            {
                SetImage(null);
                return;
            }
            
            // The sprite arrives through a callback, possibly after the label is already set.
            ResourceStorage.Instance.Get<Sprite>(assetName).GetAsset(SetImage);
        }

        private void InitCommon(string text, Action buttonCallback)
        {
            if (_text != null)
            {
                _text.text = text;
            }

            if (_button != null)
            {
                // A new event object replaces earlier listeners; a null callback turns clicks into
                // no-ops.
                Button.ButtonClickedEvent onClick = new Button.ButtonClickedEvent();
                onClick.AddListener(delegate
                {
                    if (buttonCallback != null)
                    {
                        buttonCallback();
                    }
                });
                _button.onClick = onClick;
            }
        }

        private void SetImage(Sprite sprite)
        {
            if (_buttonImage == null)
            {
                return;
            }

            // Deactivates the image object when there is no sprite.
            _buttonImage.gameObject.SetActive(sprite != null);
            if (_buttonImage != null)
            {
                _buttonImage.sprite = sprite;
            }
        }
    }
}
