/*
 * Base for link conflict dialogs. Show stores both accounts and the result callback, then Prepare
 * leads to ShowDialog. ShowDialog lifts the UI camera depth until CallResolved puts it back and
 * reports the chosen account.
 */
using System;
using Elravan.Auth;
using Evtedor.Common;

namespace Evtedor.Auth
{
    public abstract class LinkConflictResolverBase : ILinkConflictResolver
    {
        private Action<AuthData> _onResolved;
        protected AuthData _current;
        protected AuthData _other;

        /// <summary>
        /// onCancel is not stored here; subclasses that need it keep their own copy.
        /// </summary>
        public virtual void Show(AuthData current, AuthData other, Action<AuthData> onResolved, Action onCancel = null)
        {
            _current = current;
            _other = other;
            _onResolved = onResolved;

            Prepare(current, other);
        }

        protected virtual void Prepare(AuthData current, AuthData other)
        {
            ShowDialog();
        }

        protected virtual void ShowDialog()
        {
            CameraManager.Instance.UiCamera.depth = 10.0f;
        }

        protected void CallResolved(AuthData selected)
        {
            // Lowered before the callback, so the camera is back at depth 0 when the callback
            // runs.
            CameraManager.Instance.UiCamera.depth = 0.0f;
            if (_onResolved != null)
            {
                _onResolved(selected);
            }
        }
    }
}
