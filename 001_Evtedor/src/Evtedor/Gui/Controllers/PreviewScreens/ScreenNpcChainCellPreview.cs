/*
 * Shows the preview screen for one cell of an NPC chain event. It builds on the shared preview
 * layout and adds squad management, hints, a start-event confirmation and a timed glow over the
 * squad slots. Its private properties are bound to the view model, so each change toggles squad
 * button interactivity, the attack button, the NPC buttons panel or the back button type. Starting
 * the event shows a blocking overlay, which the next units redraw hides. Squad edits made through
 * dialogs end by reinitialising the view model, or by closing this screen and opening a fresh one
 * built from live data.
 */
using System.Collections;
using System.Collections.Generic;
using Elravan.Gui;
using Evtedor.Gui.Controllers.NpcChain;
using Evtedor.Utils.GuiEffect;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.PreviewScreens
{
    [Resource("Gui/Preview/ScreenPreview")]
    public class ScreenNpcChainCellPreview : ScreenPreview<ScreenNpcChainCellPreviewViewModel>
    {
        [SerializeField] GameObject _addSquadButton;
        [SerializeField] NpcChainButtonsController _npcButtonsController;
        [SerializeField] NpcChainHintsController _hintsController;
        [SerializeField] float _glowTime = 3f;
        [SerializeField] private Material _refillGlowMaterial;

        private BlockingOverlay _overlay;

        /// <summary>
        /// The buttons controller is initialised after the base start. The units header is hidden
        /// here, though the base DrawUnits can show it again whenever the list has entries.
        /// </summary>
        protected override void Start()
        {
            base.Start();

            _npcButtonsController.Init();
            _unitsHeader.gameObject.SetActive(false);
        }

        private bool EventStarted
        {
            get { return ViewModel.EventStarted; }
            // While the event runs, every active button in the units container is made
            // non-interactive, and when it is not running they are enabled again.
            set
            {
                _unitsContainer.GetChildren<Button>(z => z.gameObject.activeSelf, z => z.interactable = !value);
            }
        }

        private bool AttackAvailable
        {
            get { return ViewModel.AttackAvailable; }
            set { _attackButton.gameObject.SetActive(value); }
        }
        private BackButtonType BackType
        {
            get { return ViewModel.BackType; }
            set { _homeButton.Init(value); }
        }

        private bool NpcControllerkAvailable
        {
            get { return ViewModel.NpcControllerkAvailable; }
            set { _npcButtonsController.gameObject.SetActive(value); }
        }

        private bool NeedCloseAll
        {
            get { return ViewModel.NeedCloseAll; }
            set
            {
                GuiManager.CloseAllDialogs();
            }
        }

        protected override void PrepareBindings()
        {
            base.PrepareBindings();
            Bind(() => EventStarted, vm => vm.EventStarted);
            Bind(() => AttackAvailable, vm => vm.AttackAvailable);
            Bind(() => NpcControllerkAvailable, vm => vm.NpcControllerkAvailable);
            Bind(() => NeedCloseAll, vm => vm.NeedCloseAll);
            Bind(() => BackType, vm => vm.BackType);
        }

        protected override void DrawUnits(List<SquadElementParams> parameters)
        {
            if (_overlay != null)
            {
                BlockingOverlay.Hide(GuiManager);
            }
            // Clearing the field after hiding means a later redraw will not try to hide the same
            // overlay twice.
            _overlay = null;
            base.DrawUnits(parameters);
            // The helper fills the squad slots and wires the add button. Its callback closes this
            // screen and shows a new one, whose view model is reinitialised from the game data
            // rather than from cached values.
            NpcChainSquadsHelper.UpdateSquads(ViewModel.GetDataCenter(), ViewModel.GetLogic(), GuiManager,
                _unitsContainer, _addSquadButton.GetComponent<Button>(), _unitItemPrefab.GetComponent<Button>(),
                () =>
                {    // event: update panel after closing dialog
                     // close and re-open panel (update real object state not view model!)
                    Close();
                    var newPanel = GuiManager.ShowScreen<ScreenNpcChainCellPreview>();
                    newPanel.ViewModel.Reinit();
                });
            _hintsController.UpdateHints(ViewModel.GetDataCenter(), ViewModel.GetLogic());
        }

        public void OnAddClick()
        {
            var dialog = GuiManager.ShowDialog<NpcChainUnitsDialog>();
            dialog.Init(() =>
            {
                // The callback resolves the screen through the manager instead of capturing this
                // instance, creating it in screen mode if it is not open.
                var owner = GuiManager.TryGetOrCreate<ScreenNpcChainCellPreview>(DisplayMode.Screen);
                owner.ViewModel.Reinit();
            });
        }

        public void OnStartEventClicked()
        {
            var dialog = GuiManager.ShowDialog<SimpleDialog>();
            dialog.InitYesNoDialog("npcchain_start_alert_title", "npcchain_start_alert_descr", "yes_button", "no_button");
            // Only a Yes answer starts the event, and the overlay blocks input until DrawUnits
            // runs again after the state change.
            dialog.OnYesCallback += () => {
                    _overlay = BlockingOverlay.Show(GuiManager);
                    ViewModel.StartChainEvent();
                };
        }

        public void OnChangeClicked()
        {
            NpcChainSquadsHelper.OnChangeClicked(ViewModel.GetDataCenter(), ViewModel.GetLogic(), GuiManager,
                () => OnAddClick());
        }

        public void OnRefillClicked()
        {
            NpcChainSquadsHelper.OnRefillClicked(ViewModel.GetDataCenter(), ViewModel.GetLogic(), GuiManager);
        }

        public IEnumerator HighlightSquads()
        {
            // This is a coroutine. Active slots get the refill glow material, stay lit for
            // _glowTime seconds (3 by default), then have the effect reset.
            _unitsContainer.GetChildren(z => z.activeSelf, 
                z => GuiEffect.SetCustomMaterial(z, this, _refillGlowMaterial));
            yield return new WaitForSeconds(_glowTime);
            _unitsContainer.GetChildren(z => z.activeSelf, 
                z => GuiEffect.Reset(z, this));
        }
    }
}
