/*
 * Loads a sprite by asset id through ResourceStorage and puts it on an image once it arrives,
 * optionally at native size and always keeping the aspect ratio. The resource handle is held until
 * OnDestroy disposes it.
 */
using Elravan.Common.Resources;
using Elravan.Resources;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class ImageElement : MonoBehaviour
    {
        [SerializeField]
        private Image _icon;

        private bool _setNativeSize;
        private IResource<Sprite> _localIconResource;

		public void Init(string spriteAssetId, bool setNativeSize = true)
		{
            _setNativeSize = setNativeSize;
            _localIconResource = ResourceStorage.Instance.Get<Sprite>(spriteAssetId);
            _localIconResource.GetAsset(UpdateIcon);
		}

        void UpdateIcon(Sprite sprite)
        {
            // The load may complete after the object or image has been destroyed; Unity's null
            // check on destroyed objects skips the update then.
            if(gameObject != null && _icon != null)
            {
                _icon.sprite = sprite;
                if (_setNativeSize)
                {
                    _icon.SetNativeSize();
                }
                _icon.preserveAspect = true;
            }
        }

        public void OnDestroy()
        {
            if(_localIconResource != null)
            {
                _localIconResource.Dispose();
            }

            _localIconResource = null;
        }
    }
}
