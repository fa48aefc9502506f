namespace Evtedor.Gui.Controllers.Inbox.ButtonSlot
{
    /// <summary>
    /// A period body with the message header above; its button closes the inbox, so the player
    /// goes on to the event.
    /// </summary>
    internal class InboxPeriodView<T> : InboxTimebasedView<T> where T : InboxPeriodViewModel
    {
        private InboxTopViewModel _topViewModel;

        public InboxTopViewModel TopViewModel
        {
            get { return _topViewModel; }
            set
            {
                _topViewModel = value;
                var view = GuiManager.ShowComponent<InboxTopView>(transform, value);
                view.transform.SetSiblingIndex(0);
            }
        }

        protected override void PrepareBindings()
        {
            base.PrepareBindings();
            Bind(() => TopViewModel, (T vm) => vm.TopViewModel);
        }

        protected override void OnBtnClick()
        {
            GuiManager.Close<InboxWindow>();
        }
    }

    [Resource("Gui/InboxWindow/InboxEventView")]
    internal class InboxEventView : InboxPeriodView<InboxEventViewModel>
    {
    }

    [Resource("Gui/InboxWindow/InboxHeadhuntingView")]
    internal class InboxHeadhuntingView : InboxPeriodView<InboxHeadhuntingViewModel>
    {
    }
}
