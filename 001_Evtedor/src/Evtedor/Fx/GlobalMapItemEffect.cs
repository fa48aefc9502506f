/*
 * Base for effects tied to a global-map item. At construction it records the view's position, the
 * sound key and the view's bubble-visibility method. Subclasses supply PrefabId.
 */
using System;
using Evtedor.GlobalMap;
using UnityEngine;

namespace Evtedor.Fx
{
    public abstract class GlobalMapItemEffect
    {
        readonly Action<bool> _guiHandler;

        public abstract string PrefabId { get; }

        protected GlobalMapItemEffect(GlobalMapItemView view, string soundKey)
        {
            // The position is recorded once, so later movement of the view is not reflected.
            Position = view.transform.position;
            _guiHandler = view.SetBubbleVisibleWithFade;
            Sound = soundKey;
        }

        public Vector3 Position { get; private set; }

        public string Sound { get; private set; }

        public void ShowGui(bool show)
        {
            // ShowGui forwards to the view's fading bubble toggle; the null check skips the call
            // when no handler is set.
            if (_guiHandler != null)
            {
                _guiHandler(show);
            }
        }
    }
}
