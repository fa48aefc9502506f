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
