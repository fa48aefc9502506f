/*
 * One component serves two Facebook uses, chosen by which Init is called. Both go through the
 * shared Init, which drops any earlier listener and handler first, so repeated calls leave one of
 * each. The static ForceDisable is read at Init to hide the object and at every click to ignore
 * it. Setting it after Init therefore does not hide buttons already shown, but it still stops
 * their clicks.
 */
using System;
using Elravan.Social;
using Evtedor.SharedLogic;
using Evtedor.Social.SocialButtonClickHandlers;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// A Facebook button that runs its handler on click: inviting friends, or connecting the
    /// account (then it shows whether Facebook is connected). ForceDisable hides every such button,
    /// e.g. while a tutorial runs.
    /// </summary>
    public class FacebookButton : MonoBehaviour, IDisposable
    {
        public static bool ForceDisable { get; set; }

        [SerializeField]
        private Button _button;
        [SerializeField]
        private GameObject _connectedView;
        [SerializeField]
        private GameObject _disconnectedView;

        private ISocialButtonClickHandler _handler;

        /// <summary>
        /// The logic argument is not used. In this variant connected is always false, so the
        /// disconnected view is shown.
        /// </summary>
        public void InitInvite(ISharedLogic logic, ISocialButtonClickHandler handler)
        {
            Init(handler, false);
        }

        public void InitConnected(ISharedLogic logic, ISocialButtonClickHandler handler)
        {
            Init(handler, true);
        }

        private void Init(ISocialButtonClickHandler handler, bool showConnection)
        {
            Dispose();
            _handler = handler;
            _button.onClick.AddListener(OnClick);
            gameObject.SetActive(!ForceDisable);
            // Only the connect variant asks SocialManager. Views left unassigned are skipped.
            var connected = showConnection && SocialManager.Instance.IsLoggedIn(SocialPlatform.Facebook);
            if (_connectedView != null)
                _connectedView.SetActive(connected);
            if (_disconnectedView != null)
                _disconnectedView.SetActive(!connected);
        }

        private void OnClick()
        {
            if (_handler != null && !ForceDisable)
                _handler.Handle();
        }

        /// <summary>
        /// Also disposes the handler, so a handler passed to Init belongs to this button from then
        /// on. A second Dispose only removes the listener again.
        /// </summary>
        public void Dispose()
        {
            _button.onClick.RemoveListener(OnClick);
            if (_handler != null)
                _handler.Dispose();
            _handler = null;
        }
    }
}
