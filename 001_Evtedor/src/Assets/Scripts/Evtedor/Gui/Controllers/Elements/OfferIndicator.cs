/*
 * Shows an offer's icon and countdown. Init with an icon name loads the sprite through the
 * resource storage, showing the throbber until SetIcon runs as the load callback. Init with a
 * Sprite skips loading and assigns it directly. The component holds the loader it created, and
 * Dispose releases it; nothing in the class calls Dispose itself, so the owner must.
 */
using System;
using Elravan.Common;
using Elravan.Common.Resources;
using Elravan.Resources;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Evtedor.Gui.Controllers.Elements
{
    public class OfferIndicator : MonoBehaviour, IDisposable
    {
        [SerializeField]
        private global::Evtedor.Gui.CountdownLabel _countdownLabel;
        [SerializeField]
        private GameObject _throbber;
        [SerializeField]
        private Image _icon;
		
	    private IResource<Sprite> _iconLoader;
    
        public void SetIconNativeSize()
        {
            _icon.SetNativeSize();
        }
        
        /// <summary>
        /// A null icon leaves the current sprite and loader untouched. A load starts only when no
        /// loader exists or the requested name differs from the loaded one, so repeated Init calls
        /// with the same name do no reload. The countdown is re-initialised on every call.
        /// </summary>
        public void Init(string icon, double endTime, TimeProvider timeProvider)
        {
            if (icon != null)
            {
                if (_iconLoader == null || _iconLoader.ResourceName != icon)
                {
                    if (_throbber != null)
                    {
                        _throbber.SetActive(true);
                    }

                    _icon.gameObject.SetActive(false);
                    _iconLoader = ResourceStorage.Instance.Get<Sprite>(icon);
                    _iconLoader.GetAsset(SetIcon);
                }
            }

            _countdownLabel.Init(timeProvider);
            _countdownLabel.SetEndTime(endTime);
        }

        public void Init(Sprite icon, double endTime, TimeProvider timeProvider)
        {
            // Passing a null name skips the loading branch, so only the countdown is set up before
            // the given sprite is applied.
            Init((string)null, endTime, timeProvider);
            SetIcon(icon);
        }

        /// <summary>
        /// Serves as both the load callback and the direct setter; it hides the throbber, which is
        /// optional, and reveals the image.
        /// </summary>
        private void SetIcon(Sprite sprite)
        {
            if (_throbber != null)
            {
                _throbber.SetActive(false);
            }

            _icon.gameObject.SetActive(true);
            _icon.sprite = sprite;
        }

        public void Dispose()
        {
            if (_iconLoader != null)
            {
                _iconLoader.Dispose();
            }
        }
    }
}
