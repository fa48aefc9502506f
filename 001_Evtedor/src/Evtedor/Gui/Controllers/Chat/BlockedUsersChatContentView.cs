/*
 * Lists the chat's blocked users in a carousel of ChatBlockedUserView items. The view model's
 * BlockedUsers is bound to a setter that clears the carousel and rebuilds it from the new list.
 * Refresh on creation, on enable and on request raises the change that triggers the rebuild.
 */
using System.Collections.Generic;
using Evtedor.Chat;
using Evtedor.Gui;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Chat
{
    public class BlockedUsersChatContentView : GuiView<BlockedUsersChatContentViewModel>
    {
        private List<ChatUser> BlockedUsers
        {
            get { return null; }
            // Each assignment throws away the current items and rebuilds the carousel from the
            // whole list.
            set
            {
                _carousel.ClearItems();
                _carousel.Init(value);
            }
        }

        private Carousel<ChatUser> _carousel;
        [SerializeField] private Carousel.CarouselScroller _scrollRect;

        private void OnEnable()
        {
            // OnEnable can run before a view model is attached; the first refresh then happens in
            // OnCreate.
            if (!ContainsViewModel)
            {
                return;
            }

            ViewModel.Refresh();
        }

        protected override void PrepareBindings()
        {
            base.PrepareBindings();
            Bind(() => BlockedUsers, vm => vm.BlockedUsers);
        }

        protected override void OnDispose()
        {
            base.OnDispose();
            _carousel.Clear();
            _carousel = null;
        }

        public override void OnCreate()
        {
            base.OnCreate();
            var viewFactory =
                new CarouselViewFactory<ChatUser, ChatBlockedUserView>(
                    Use<Services.ViewServices.IGuiManager>(),
                    ViewModel
                );
            // The carousel must exist before Refresh, because the binding's setter uses it at
            // once.
            _carousel = new Carousel<ChatUser>(_scrollRect, viewFactory);
            ViewModel.Refresh();
        }

        public void Refresh()
        {
            ViewModel.Refresh();
        }
    }
}
