/*
 * Wraps one blocked ChatUser for its row view. Each new Data assignment raises changes for the
 * name and tooltip state, and every property and action treats a null user as empty or as a no-op.
 * Unblocking also refreshes the parent list's view model, so the row list is rebuilt without the
 * user.
 */
using Evtedor.Chat;
using Evtedor.Services.ModelServices;
using Evtedor;

namespace Evtedor.Gui.Controllers.Chat
{
    public class ChatBlockedUserViewModel : ViewModelBase
    {
        public ChatBlockedUserViewModel(IViewModelFactory factory)
            : base(factory)
        {
        }

        private bool IsValid
        {
            get { return _data != null; }
        }

        public override bool CanRefreshBindings
        {
            get { return false; }
        }

        private ChatUser _data;

        public ChatUser Data
        {
            get { return _data; }
            set
            {
                _data = value;
                UpdateState();
            }
        }

        public string UserName
        {
            get { return IsValid ? Data.Name : string.Empty; }
        }

        public bool CanVisit
        {
            // A user with a null or empty MapId cannot be visited, so the Visit button is left
            // out.
            get { return IsValid && !string.IsNullOrEmpty(Data.MapId); }
        }

        public bool IsTooltipEnabled
        {
            get { return IsValid; }
        }


        private void UpdateState()
        {
            PropertyChanged(() => UserName);
            PropertyChanged(() => IsTooltipEnabled);
        }

        public void VisitUser()
        {
            if (!IsValid)
            {
                return;
            }

            GameStateManager.MapVisitPreview(Data.MapId, Data.UserId);
        }

        public void UnblockUser()
        {
            if (!IsValid)
            {
                return;
            }

            Use<IDataCenter>().Chat.UnblockUser(Data);

            // Tells the parent list to re-read the blocked users, so the carousel drops this row.
            FindParent<BlockedUsersChatContentViewModel>().Refresh();
        }
    }
}
