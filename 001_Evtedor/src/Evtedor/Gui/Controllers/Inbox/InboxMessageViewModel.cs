/*
 * View model for plain message bodies, which only builds the header view model from the current
 * Message.
 */
namespace Evtedor.Gui.Controllers.Inbox
{
    internal class InboxMessageViewModel : InboxBodyViewModelBase
	{
		public InboxTopViewModel TopViewModel
		{
			get
			{
				// Every read builds a fresh child view model rather than caching one.
				return this.CreateTopViewModel();
			}
		}

		public InboxMessageViewModel(IViewModelFactory factory) : base(factory)
		{
		}

		private InboxTopViewModel CreateTopViewModel()
		{
			var inboxTopViewModel = this.CreateChildViewModel<InboxTopViewModel>();
			// A plain message passes no start or end time to the header.
			inboxTopViewModel.Init(Message, null, null);
			return inboxTopViewModel;
		}
	}
}
