/*
 * Inbox body for plain messages, which puts a top header component above the rest of the view
 * whenever the bound TopViewModel arrives.
 */
namespace Evtedor.Gui.Controllers.Inbox
{
	[Resource("Gui/InboxWindow/InboxMessageView")]
	internal class InboxMessageView : GuiView<InboxMessageViewModel>
	{
		private InboxTopViewModel _topViewModel;

		public InboxTopViewModel TopViewModel
		{
			get { return _topViewModel; }
			set
			{
				_topViewModel = value;
				// Each assignment adds a new InboxTopView under this view, and index 0 makes it
				// the first child.
				var view = GuiManager.ShowComponent<InboxTopView>(this.transform, value);
				view.transform.SetSiblingIndex(0);
			}
		}

		protected override void PrepareBindings()
		{
			base.PrepareBindings();
			Bind(() => TopViewModel, (InboxMessageViewModel vm) => vm.TopViewModel);
		}
	}
}
