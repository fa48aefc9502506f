/*
 * Screen for choosing an NPC chain event; picking one opens that event's global map and closes the
 * screen. Init moves the screen to the front of its siblings, wires the list animator and content,
 * optionally scrolls to an item and hides the main screen's info panel buttons. Any change of the
 * top GUI view closes it, and closing restores the regular GUI.
 */
using Evtedor.SharedLogic;
using UnityEngine;
using Evtedor.Configuration;
using Elravan.Locale;
using Elravan.Utils;
using Evtedor.Models;
using Evtedor.Gui;
using Evtedor.Common;

namespace Evtedor.Gui.Controllers.NpcChain
{
    [Resource("Gui/NpcChain/NpcChainSelectScreen")]
    public class NpcChainSelectScreen : GuiController
    {
        [SerializeField]
        private NpcChainSelectScreenContent _npcChainSelectScreenContent;

        private bool _closed = false;

        private readonly ListAnimator _animator = new ListAnimator();

        public void Init(string itemToScrollId = null)
        {
            // Reset so a reused screen can close again after a new Init.
            _closed = false;
            gameObject.transform.SetAsLastSibling();
            _npcChainSelectScreenContent.SetAnimator(_animator);
            ShareContainer(_npcChainSelectScreenContent);

            _npcChainSelectScreenContent.Init();

            if (!string.IsNullOrEmpty(itemToScrollId))
            {
                _npcChainSelectScreenContent.ShowItem(itemToScrollId);
            }

            // Removed in OnDispose, so the handler does not outlive the screen.
            _guiManager.TopChanged += OnTopChanged;

            _guiManager.TryGet<ScreenMain>((screen) => { screen.HideInfoPanelsButtons(); });

        }

        public void GoToNpcChain(string eventId)
        {
            GameStateManager.OpenNpcChainGlobalMap(eventId);
            this.Close();
        }

        protected override void OnDispose()
        {
            if (_npcChainSelectScreenContent != null)
            {
                _npcChainSelectScreenContent.Dispose();
            }

            if (_guiManager != null)
            {
                _guiManager.TopChanged -= OnTopChanged;
            }

            base.OnDispose();
        }

        void OnTopChanged(IGuiView top)
        {
            Close();
        }

        public override void Close()
        {
            // The flag lets Close act once per Init, so whichever path comes first (top change,
            // back button or event choice) restores the GUI a single time.
            if (_closed)
            {
                return;
            }

            _closed = true;
            GuiManagerTools.ShowGui(_guiManager, _dataCenter, _logic.Clan);
            base.Close();
        }

        public override bool OnAndroidBackButton()
        {
            Close();
            // Returning true marks the back press as handled.
            return true;
        }
    }
}
