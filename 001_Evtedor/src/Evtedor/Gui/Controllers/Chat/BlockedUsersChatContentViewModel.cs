/*
 * Exposes the blocked users of the data center's chat room, read again on each access. Refresh
 * announces a change so bound views fetch the list again.
 */
using System.Collections.Generic;
using Evtedor.Chat;
using Evtedor.Services.ModelServices;

namespace Evtedor.Gui.Controllers.Chat
{
    public class BlockedUsersChatContentViewModel : ViewModelBase
    {
        public BlockedUsersChatContentViewModel(IViewModelFactory factory)
            : base(factory)
        {
        }

        private ChatRoom Chat
        {
            get { return Use<Services.ModelServices.IDataCenter>().Chat; }
        }

        public List<ChatUser> BlockedUsers
        {
            get { return Chat.GetBlockedUsers(); }
        }

        public void Refresh()
        {
            PropertyChanged(() => BlockedUsers);
        }
    }
}
