/*
 * Shows one effect row. The icon is taken from a local sprite map; if the map has no sprite for
 * that name, it is loaded through the shared resource storage and assigned in the load callback.
 * The text is localized and gets an " xN" suffix when the count is above one. The loader held for
 * an asynchronous icon is disposed before each new SetEffect and when the object is destroyed.
 */
using Elravan.Common.Resources;
using Elravan.Locale;
using Evtedor.Gui.Controllers;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Views.Behaviours
{
    public class MapItemMenuLabelsEffectItem : MonoBehaviour
    {
		[SerializeField]
		private Image _icon;

		[SerializeField]
		private Text _text;

		[SerializeField]
		private Image _iconFrame;

		[SerializeField]
		private SpritesMap _spritesMap;

		private IResource<Sprite> _iconLoader;

        public void SetEffect(MapItemMenuLabels.EffectData effect, int count)
        {
			// Releases the loader from an earlier call before a new icon source is chosen.
			DisposeIconLoader();
			var sprite = _spritesMap.GetSprite(effect.Icon);
            if(sprite == null)
            {
                _iconLoader = Elravan.Resources.ResourceStorage.Instance.Get<Sprite>(effect.Icon);
                // The sprite is assigned whenever the callback fires, so _icon may briefly keep
                // its previous sprite.
                _iconLoader.GetAsset((Sprite s)=> {
                    _icon.sprite = s;
                });
            }
            else
            {
                _icon.sprite = sprite;
            }

            if(effect.HideFrame && _iconFrame != null)
            {
                _iconFrame.enabled = false;
            }

            var txt = Locale.TryGet(effect.Text);
            // A count of 3 gives the localized text followed by " x3"; a count of 1 leaves the
            // text unchanged.
            if(count > 1)
            {
                txt = txt + $" x{count}";
            }

			_text.text = txt;
        }

        private void OnDestroy()
		{
			DisposeIconLoader();
        }

		private void DisposeIconLoader()
		{
			if (_iconLoader != null)
			{
				_iconLoader.Dispose();
				_iconLoader = null;
			}
		}
    }
}
