using lanvetor.evtedor.gameData;

namespace Evtedor.Gui.Controllers.Inbox
{
    /// <summary>
    /// The view model of an inbox message's body: the inbox window sets the message once the view
    /// exists; a subclass reads it in OnMessageSet, then every binding is refreshed.
    /// </summary>
    public abstract class InboxBodyViewModelBase : ViewModelBase
    {
        private InboxMessage _message;

        protected InboxBodyViewModelBase(IViewModelFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// The bindings wait for the message.
        /// </summary>
        public override bool CanRefreshBindings
        {
            get { return _message != null; }
        }

        public InboxMessage Message
        {
            get { return _message; }
            set
            {
                _message = value;
                OnMessageSet();
                AllPropertiesChanged();
            }
        }

        protected virtual void OnMessageSet()
        {
        }
    }
}
