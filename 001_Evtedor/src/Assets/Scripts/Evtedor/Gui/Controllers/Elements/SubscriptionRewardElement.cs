/*
 * Sets up one reward tile: the Init arguments switch the background, the unique label, the info
 * button and the counter on or off, and then the icon sprite is requested from the shared resource
 * storage. The load callback puts the sprite on the icon and drops the handle. If the object is
 * destroyed before the sprite arrives, OnDestroy releases that handle.
 */
using System;
using Elravan.Common.Resources;
using Elravan.Resources;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Evtedor.Gui.Controllers.Elements
{
    public class SubscriptionRewardElement : MonoBehaviour
    {
        [SerializeField]
        private Button _info;
        [SerializeField]
        private Image _back;
        [SerializeField]
        private Image _icon;
        [SerializeField]
        private GameObject _uniqueLabel;
        [SerializeField]
        private GameObject _countObj;
        [SerializeField]
        private Text _counter;
        /// <summary>
        /// Non-null only between the request in Init and the load callback, which is how OnDestroy
        /// knows a request is still pending.
        /// </summary>
        private IResource<Sprite> _res;

        public void Init(string assetName, bool showBack, bool showUnique, string counterText, Action infoCallback = null)
        {
            _back.enabled = showBack;

            bool showInfo = infoCallback != null;
            _info.gameObject.SetActive(showInfo);
            _uniqueLabel.SetActive(showUnique);
            if (showInfo)
            {
                // A fresh event object replaces any listeners from an earlier Init, so reusing the
                // tile does not stack callbacks.
                Button.ButtonClickedEvent onClick = new Button.ButtonClickedEvent();
                onClick.AddListener(delegate
                {
                    infoCallback();
                });
                _info.onClick = onClick;
            }

            // Only a null counter text hides the counter; an empty string still shows it with no
            // text.
            bool showCount = counterText != null;
            _countObj.gameObject.SetActive(showCount);
            if (showCount)
            {
                _counter.text = counterText;
            }

            _res = ResourceStorage.Instance.Get<Sprite>(assetName);
            _res.GetAsset(OnLoaded);
        }

        private void OnLoaded(Sprite s)
        {
            // Unity's null check covers a sprite that arrives after the image has been destroyed.
            if (_icon != null)
            {
                _icon.sprite = s;
            }
            _res = null;
        }

        private void OnDestroy()
        {
            if (_res != null)
            {
                _res.Dispose();
            }
            _res = null;
        }
    }
}
