/*
 * Pairs a view model and its view for an inbox message whose body is a collect button. The view
 * binds the header and the button's interactable flag to the view model. Pressing the button asks
 * the model to claim the rewards and closes the whole inbox window right after issuing the claim.
 */
using UnityEngine;
using UnityEngine.UI;
using Elravan.Common;

namespace Evtedor.Gui.Controllers.Inbox.ButtonSlot
{
    /// <summary>
    /// An offer or chest message: the header and a button that collects the message's rewards.
    /// </summary>
    internal class InboxCollectSlotViewModel : InboxBodyViewModelBase
    {
        public InboxCollectSlotViewModel(IViewModelFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// A message without a reward disables the button, and Collect then does nothing.
        /// </summary>
        public bool CanCollect { get { return Message != null && Message.reward != null; } }

        public InboxTopViewModel TopViewModel
        {
            // Each read creates a new child view model for the same message.
            get
            {
                var top = CreateChildViewModel<InboxTopViewModel>();
                top.Init(Message, null, null);
                return top;
            }
        }

        public void Collect()
        {
            if (CanCollect)
                Logic.Commands.ClaimInboxMessageRewards(Message.id);
        }
    }

    [Resource("Gui/InboxWindow/InboxCollectSlotView")]
    internal class InboxCollectSlotView : GuiView<InboxCollectSlotViewModel>
    {
        [SerializeField]
        private Button _collectButton;

        private InboxTopViewModel _topViewModel;

        public InboxTopViewModel TopViewModel
        {
            get { return _topViewModel; }
            set
            {
                // Each set shows another header view and moves it to the first sibling position,
                // above the button.
                _topViewModel = value;
                var view = GuiManager.ShowComponent<InboxTopView>(transform, value);
                view.transform.SetSiblingIndex(0);
            }
        }

        private bool CanCollect
        {
            get { return ViewModel.CanCollect; }
            // The getter reads the model and the setter writes the button, which lets the binding
            // push the model's value into the view.
            set { _collectButton.interactable = value; }
        }

        protected override void PrepareBindings()
        {
            base.PrepareBindings();
            Bind(() => TopViewModel, (InboxCollectSlotViewModel vm) => vm.TopViewModel);
            Bind(() => CanCollect, (InboxCollectSlotViewModel vm) => vm.CanCollect);
        }

        [EventHandler]
        private void OnCollect()
        {
            ViewModel.Collect();
            GuiManager.Close<InboxWindow>();
        }
    }
}
