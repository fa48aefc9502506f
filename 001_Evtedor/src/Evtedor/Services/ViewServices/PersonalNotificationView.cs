/*
 * Displays one personal message sent by the server and reports it as read on close. Setting a
 * message on the view model raises a change for Text, and the view's binding copies that into the
 * label. The close button, wired once in OnCreate, marks the message as read and then closes the
 * view.
 */
using Elravan.Common;
using Evtedor.Initialization;
using Evtedor.Initialization.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Services.ViewServices
{
    /// <summary>
    /// Shows one personal message from the server. Closing it tells the server the message was
    /// read, so it is not sent again.
    /// </summary>
    [Resource("Gui/PersonalNotificationView")]
    public class PersonalNotificationView : GuiView<PersonalNotificationViewModel>
    {
        [SerializeField] private Text _text;
        [SerializeField] private Button _close;

        protected override void PrepareBindings()
        {
            Bind(() => Text, (PersonalNotificationViewModel vm) => vm.Text);
            base.PrepareBindings();
        }

        public string Text
        {
            get { return _text.text; }
            set { _text.text = value; }
        }

        public override void OnCreate()
        {
            base.OnCreate();
            _close.onClick.AddListener(OnClose);
        }

        private void OnClose()
        {
            ViewModel.MarkRead();
            Close();
        }
    }

    public class PersonalNotificationViewModel : ViewModelBase
    {
        private PersonalMessage _personalMessage;

        public PersonalNotificationViewModel(IViewModelFactory factory) : base(factory)
        {
        }

        public PersonalMessage PersonalMessage
        {
            get { return _personalMessage; }
            set
            {
                _personalMessage = value;
                PropertyChanged(() => Text);
            }
        }

        /// <summary>
        /// With no message set, the text is null.
        /// </summary>
        public string Text { get { return _personalMessage != null ? _personalMessage.Text : null; } }

        public void MarkRead()
        {
            // Nothing is sent when no message is set. The request is started and its result is not
            // checked here, so the view closes whatever the server answers.
            if (_personalMessage != null)
                new DeletePersonalNotificationRequest(UncaughtExceptionManager.CurrentSessionInfo.SessionId, _personalMessage.Id).Start();
        }
    }
}
