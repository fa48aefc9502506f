/*
 * Carousel item for one blocked user: it shows the name and offers Visit and Unblock buttons
 * inside a ButtonHelpTooltip. Carousel Init hands the user to the view model, whose change notices
 * update the name and enable the tooltip. When the tooltip is created, its button list is built
 * from the current view model.
 */
using System.Collections.Generic;
using Elravan.Locale;
using Evtedor.Chat;
using Evtedor.Gui;
using Evtedor.Gui.Data;
using Evtedor.Services.ViewServices;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Chat
{
    [Resource("Gui/Chat/ChatBlockedUserView")]
    public class ChatBlockedUserView : GuiView<ChatBlockedUserViewModel>, ICarouselItem<ChatUser>
    {
        ChatUser ICarouselItem<ChatUser>.Data
        {
            get { return ViewModel.Data; }
        }

        RectTransform ICarouselItem<ChatUser>.Rect
        {
            get { return transform as RectTransform; }
        }

        void ICarouselItem<ChatUser>.Init(ChatUser data)
        {
            // The view model's Data setter raises the changes that update the name and tooltip
            // bindings.
            ViewModel.Data = data;
        }

        void ICarouselItem<ChatUser>.Clear()
        {
        }

        private string UserName
        {
            get { return _name.text; }
            set { _name.text = value; }
        }

        public bool IsTooltipEnabled
        {
            get { return _tooltip.enabled; }
            set { _tooltip.enabled = value; }
        }

        private void OnUnblock()
        {
            ViewModel.UnblockUser();
        }

        private void OnVisit()
        {
            ViewModel.VisitUser();
            // The tooltip and the chat window are closed after the visit starts, because the visit
            // leaves the chat.
            _tooltip.Close();
            Use<IGuiManager>().TryGet<ChatWindow>(window => { window.Close(); });
        }

        private List<ButtonCallbackEntry> CreateTooltipEntries()
        {
            // Visit is added only when the user has a map to visit; Unblock is always added and
            // comes last.
            var result = new List<ButtonCallbackEntry>();
            if (ViewModel.CanVisit)
            {
                result.Add(
                    new ButtonCallbackEntry(
                        Locale.TryGet("chat_button_visit"),
                        OnVisit
                    )
                );
            }

            result.Add(
                new ButtonCallbackEntry(
                    Locale.TryGet("chat_button_unblock"),
                    OnUnblock
                )
            );

            return result;
        }

        public override void OnContainerSet()
        {
            base.OnContainerSet();
            // Entries are built each time a tooltip is created, so CanVisit is checked against the
            // current user at that moment.
            _tooltip.OnTooltipCreated += (tooltip) =>
            {
                tooltip
                    .GetTooltipBehaviour<HelpTooltipButton>()
                    .Init(CreateTooltipEntries());
            };
        }

        protected override void PrepareBindings()
        {
            base.PrepareBindings();
            Bind(() => UserName, vm => vm.UserName);
            Bind(() => IsTooltipEnabled, vm => vm.IsTooltipEnabled);
        }

        [UnityEngine.SerializeField] private ButtonHelpTooltip _tooltip;
        [UnityEngine.SerializeField] private UnityEngine.UI.Text _name;
    }
}
