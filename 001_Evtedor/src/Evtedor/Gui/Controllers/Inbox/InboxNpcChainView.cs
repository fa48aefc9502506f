/*
 * Inbox body for NPC chain messages, which adds the chain header on top of the shared timer
 * layout. Its action button leaves the inbox for the chain selection screen.
 */
using Evtedor.Gui.Controllers.NpcChain;
using lanvetor.evtedor.gameData;

namespace Evtedor.Gui.Controllers.Inbox
{
    [Resource("Gui/InboxWindow/InboxNpcChainView")]
	internal class InboxNpcChainView : InboxTimebasedView<InboxNpcChainViewModel>
	{
		private InboxTopViewModel _topViewModel;

		public InboxTopViewModel TopViewModel
		{
			get { return _topViewModel; }
			set
			{
				_topViewModel = value;
				var view = GuiManager.ShowComponent<InboxTopView>(this.transform, value);
				view.transform.SetSiblingIndex(0);
			}
		}

		protected override void PrepareBindings()
		{
			base.PrepareBindings();
			Bind(() => TopViewModel, (InboxNpcChainViewModel vm) => vm.TopViewModel);
		}

		protected override void OnBtnClick()
		{
			// The inbox is closed first, and the chain screen then opens on this message's chain
			// id.
			GuiManager.Close<InboxWindow>();
			var npcChainWin = GuiManager.ShowScreen<NpcChainSelectScreen>();
			npcChainWin.Init(ViewModel.ChainId);
		}
	}
}
