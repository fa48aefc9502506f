/*
 * Serializable pairing of a dialog tab with an action entry. Awake forwards to that entry, and
 * Callback reads its Action on each access.
 */
using System;
using Evtedor.Gui.Controllers.Elements;

namespace Evtedor.Gui.Data
{
    [Serializable]
    public class TabCallbackEntry
    {
        public DialogTab Tab;
        [UnityEngine.SerializeField] private ActionEntry _callback;

        public Action Callback
        {
            get { return _callback.Action; }
        }

        public void Awake()
        {
            _callback.Awake();
        }
    }
}
