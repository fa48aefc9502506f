/*
 * Wraps an Action<T> so that Handle skips it once Cancel has been called or when the action is
 * null. Nothing in this class undoes a cancel.
 */
using System;

namespace Evtedor.Common
{
    public class CancelableAction<T> : ICancelable
    {
        public CancelableAction(Action<T> action)
        {
            _action = action;
        }

        public Action<T> Action { get { return _action; } }

        public bool Canceled { get { return _canceled; } }

        public void Handle(T argument)
        {
            if (!_canceled && _action != null)
            {
                _action(argument);
            }
        }

        public void Cancel()
        {
            _canceled = true;
        }

        private Action<T> _action;

        private bool _canceled = false;
    }
}
