/*
 * Unit portrait. Init shows or hides the mutator frame, keeps an optional info handler and
 * requests the icon sprite from ResourceStorage, applying it at native size when the asset
 * arrives; the loader is disposed when the object is destroyed.
 */
namespace Evtedor.Gui.Controllers
{
    using System;
    using Elravan.Common.Resources;
    using Elravan.Resources;
    using UnityEngine;
    using UnityEngine.UI;

    public class UnitIcon : MonoBehaviour
    {
        [SerializeField] private Image _unitIcon;
        [SerializeField] private GameObject _mutatorFrame;
        [SerializeField] private GameObject _infoButton;
        [SerializeField] private Material _desaturationMaterial;

        private IResource<Sprite> _iconLoader;
        private Action _iconClickHandler;

        public void Init(string icon, bool hasMutator, Action iconClickHandler = null)
        {
            // Without a handler the info button is hidden; with one, ClickInfo calls it.
            if (iconClickHandler == null)
            {
                _infoButton.gameObject.SetActive(false);
            }
            else
            {
                _iconClickHandler = iconClickHandler;
            }

            _mutatorFrame.SetActive(hasMutator);

            _iconLoader = ResourceStorage.Instance.Get<Sprite>(icon);
            _iconLoader.GetAsset(
                sprite =>
                {
                    _unitIcon.sprite = sprite;
                    _unitIcon.SetNativeSize();
                });
        }

        private void OnDestroy()
        {
            // Releases the loader held since Init; the null check covers objects destroyed before
            // Init ran.
            if (_iconLoader != null)
            {
                _iconLoader.Dispose();
                _iconLoader = null;
            }
        }

        public void ClickInfo()
        {
            if (_iconClickHandler != null)
            {
                _iconClickHandler();
            }
        }
        
        public void Desaturate()
        {
            // Swaps in the desaturation material; nothing in this class puts the original back.
            _unitIcon.material = _desaturationMaterial;
        }
    }
}
