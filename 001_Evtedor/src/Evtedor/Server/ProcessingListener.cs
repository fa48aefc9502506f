/*
 * Watches server traffic and screen taps to decide when to ping the server or reload the app.
 * TapProvider reports taps through GuiClick, and ProcessingAction records each server action.
 * Update runs once per frame and compares the elapsed Environment.TickCount milliseconds against
 * both timeouts. Dispose drops the tap action, the update subscription and all event handlers.
 */
using System;
using Elravan.Common;
using Elravan.Network;
using Evtedor.Tutorial;
using Server;
using UnityEngine;

namespace Evtedor.Server
{
    public class ProcessingListener : IProcessingListener
    {
        private double _lastServerAction;
        private double _pingTimeout;
        private bool _guiAction;
        private double _serverTimeout;
        private TapProvider _tapProvider;

        public event Action SendPing;

        public event Action ReloadApp;

        public ProcessingListener(double pingTimeout, double serverTimeout)
        {
            _tapProvider = UnityEngine.Object.FindObjectOfType<TapProvider>();
            if (_tapProvider == null)
            {
                var go = new GameObject("TapProvider");
                _tapProvider = go.AddComponent<TapProvider>();
            }
            _tapProvider.SetAction(GuiClick);

            // Timeouts arrive in seconds and are kept in milliseconds to match TickCount, so 30
            // becomes 30000.
            _pingTimeout = pingTimeout*1000;
            _serverTimeout = serverTimeout*1000;
            _lastServerAction = Environment.TickCount;
            UpdateProvider.Instance.SubscribeUpdate(Update);
        }

        public void Dispose()
        {
            if (_tapProvider != null) _tapProvider.ClearAction();
            UpdateProvider.Instance.UnSubscribeUpdate(Update);
            SendPing = null;
            ReloadApp = null;
        }

        private void Update()
        {
            if (_guiAction)
            {
                // The flag is cleared here, so each tap raises at most one ping, and another tap
                // is needed before the next one.
                if (_lastServerAction + _pingTimeout <= Environment.TickCount)
                {
                    _guiAction = false;
                    if (SendPing != null)
                        SendPing();
                }
            }

            // Nothing here resets the timer, so ReloadApp is raised on every update until
            // ProcessingAction runs again.
            if (_lastServerAction + _serverTimeout <= Environment.TickCount)
            {
                if (ReloadApp != null)
                    ReloadApp();
            }
        }

        public void ProcessingAction(UrlType type)
        {
            _lastServerAction = Environment.TickCount;
            _guiAction = false;
        }

        public void GuiClick()
        {
            _guiAction = true;
        }
    }
}
