/*
 * Carousel item that shows a named sprite. The sprite is resolved through a lookup function and a
 * scale supplied beforehand, and the selection marker is sized to the layout minus padding.
 */
using System;
using Evtedor.Gui;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
    public class LogoSpriteElement : LogoPartElement<string>
    {
        [SerializeField]
        private Vector2 _padding;
        private Func<string, Sprite> _spritesMapHandler;
        private Vector3 _scale;

        /// <summary>
        /// Must be called before Init; otherwise Init stores the name but does not set any sprite.
        /// </summary>
        public void SetEnvironment(Func<string, Sprite> spritesMapHandler, float scale)
        {
            _spritesMapHandler = spritesMapHandler;
            _scale = Vector3.one * scale;
        }

        public override void Init(string sprite)
        {
            base.Init(sprite);
            if (_spritesMapHandler != null)
            {
                _image.sprite = _spritesMapHandler(sprite);
                _image.SetNativeSize();
                _image.transform.localScale = _scale;
            }

            var layout = GetComponent<LayoutElement>();
            // The marker is inset by the padding on each side. A minimum width of 120 with a
            // padding x of 10 gives a width of 100.
            _selectedObject.rectTransform.sizeDelta = new Vector2(layout.minWidth - _padding.x*2, layout.minHeight - _padding.y*2);
        }

        private void OnDestroy()
        {
            _spritesMapHandler = null;
        }

        /// <summary>
        /// Hides the marker but leaves the Selected flag as it is.
        /// </summary>
        public override void Clear()
        {
            _selectedObject.gameObject.SetActive(false);
        }
    }
}
