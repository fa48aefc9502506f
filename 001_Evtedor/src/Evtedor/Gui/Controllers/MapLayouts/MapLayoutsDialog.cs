/*
 * Dialog for saving and loading map layouts across SLOTS_COUNT slots. Init builds the slot
 * buttons, works out the unlock level shown on each locked slot, previews slot 0 and puts the
 * camera and fog into preview mode; Close undoes those changes. A CycleCounter holds the current
 * slot, and Next, Prev and button clicks all end in ShowLayout. ShowLayout picks a Switch method
 * that sets button visibility and the invalidLayout flag Apply checks. Save and load go through
 * logic commands, whose callbacks refresh or close the dialog.
 */
using Elravan.SharedLogic;

using Evtedor.Common;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.MapLayouts;
using Evtedor.Gui.Data;
using Evtedor.Tutorial;
using Evtedor.Utils.GuiEffect;
using Evtedor.Views;
using Evtedor.Views.Common;

using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.MapLayouts
{
    [Resource("Gui/MapLayoutsDialog")]
    public class MapLayoutsDialog : GuiController
    {
        [SerializeField]
        private SpecialButton next;
        [SerializeField]
        private SpecialButton prev;
        [SerializeField]
        private SpecialButton save;
        [SerializeField]
        private SpecialButton overwrite;
        [SerializeField]
        private SpecialButton load;
        [SerializeField]
        private SpecialButton close;
        [SerializeField]
        private GameObject alreadyUsed;
        [SerializeField]
        private GameObject emptySlotView;
        [SerializeField]
        private GameObject takenSlotView;
        [SerializeField]
        private Text title;
        [SerializeField]
        private LayoutSlotButtonsView buttons;

        /// <summary>
        /// Its length equals the number of unlocked slots, so Next and Prev cycle only through
        /// those.
        /// </summary>
        private CycleCounter cycleCounter;
        /// <summary>
        /// Set true only when the shown slot's layout could not be merged, and blocks Apply.
        /// </summary>
        private bool invalidLayout = false;

        /// <summary>
        /// The total slot count, locked slots included; LayoutSlotButtonsView also uses it.
        /// </summary>
        public const int SLOTS_COUNT = 6;

        public void Init()
        {
            // Must exist before buttons.Init and ShowLayout, which reach it through SetSlotId and
            // Current.
            cycleCounter = new CycleCounter(CalculateNumberOfVisibleSlots(), 0);

            var slotUnlocksMap = new Dictionary<int, int>();
            int hqLevel = 0;
            int slotsCount = 0;
            // For each slot index i, hqLevel rises until that level offers at least i+1 slots.
            // hqLevel is not reset between slots, so each search continues from the previous
            // slot's level. If levels 1 and 2 give 1 slot and level 3 gives 2, slot 0 stops at
            // level 1 and stores 2, and slot 1 stops at level 3 and stores 4.
            for (int i = 0; i < SLOTS_COUNT; i++)
            {
                while (slotsCount < i+1)
                {
                    hqLevel++;
                    slotsCount = _logic.Queries.MapLayout.GetNumOfSlotsOnHqLevel(hqLevel);
                }
                // Stores one above the level found; this is the number shown on the locked button
                // text.
                slotUnlocksMap[i] = hqLevel + 1;
            }
            
            buttons.Init(_logic.MapLayoutQuerires.getNumOfSlots(), _logic.Queries.MapLayout.GetTakenSlots(), slotUnlocksMap, SetSlotId);
            ShowLayout(cycleCounter.Current());

            // Fixed look point and distance for the layout preview; fog is turned off here and
            // back on in Close.
            CameraManager.Instance.SetLookPoint(new Vector3(6.3f, 0, 2.1f));
            CameraManager.Instance.ActiveGameCamera.GodSetCameraDistance(126);

            RenderSettings.fog = false;
        }

        private void SetSlotId(int slotId)
        {
            // Throws when slotId is not below the unlocked count, but the buttons send ids only
            // for unlocked slots.
            cycleCounter.Set(slotId);
            ShowLayout(cycleCounter.Current());
        }

        public void Next()
        {
            ShowLayout(cycleCounter.Next());
        }

        public void Prev()
        {
            ShowLayout(cycleCounter.Prev());
        }

        private void ShowLayout(int slot)
        {
            // Four outcomes: an empty slot, a layout that cannot be merged, a layout equal to the
            // current map, or a different layout shown as a preview.
            if (_logic.MapLayoutQuerires.isSlotEmpty(slot))
            {
                SwitchToEmptySlotLayout();
                title.text = Elravan.Locale.Locale.TryGet("mapLayouts_slot_empty");
                _dataCenter.MapView.SetEmptyLayoutPreview();
            }
            else
            {
                title.text = Elravan.Locale.Locale.TryGet("mapLayouts_slot_prefix") + " " + (slot + 1);
                var mulayout = _logic.MapLayoutQuerires.getMergedLayout(_logic.MapLayoutQuerires.getSlotLayout(slot));
                // A null merge result shows the lack-of-space alert, clears the preview and marks
                // the slot invalid so Apply refuses it.
                if (mulayout == null)
                {
                    _guiManager.ShowAlert(Elravan.Locale.Locale.TryGet("mapLayouts_lack_of_space"));
                    _dataCenter.MapView.SetEmptyLayoutPreview();
                    SwitchToInvalidSlotLayout();
                }
                else if(_logic.MapLayoutQuerires.isCurrentLayoutEqualToSlot(slot))
                {
                    _dataCenter.MapView.SetCurrentLayoutPreview();
                    SwitchToEqualSlotLayout();
                }       
                else
                {
                    _dataCenter.MapView.SetLayoutPreview(new MapLayout(mulayout));
                    SwitchToTakenSlotLayout();
                }
            }
            // Runs for every outcome so the highlighted button always matches the shown slot.
            buttons.SetSelected(slot);
            MapItemBase.ClearSelection();
        }

        public void Overwrite()
        {
            MapItemBase.ClearSelection();
            var dialog = _guiManager.ShowDialog<SimpleDialog>(true);
            dialog.InitYesNoDialog("mapLayouts_overwrite_confirm_title", "mapLayouts_overwrite_confirm_text", "mapLayouts_overwrite_confirm_ok", "mapLayouts_overwrite_confirm_cancel");
            // Save runs only once the player confirms the overwrite.
            dialog.OnYesCallback += () => Save();
        }

        public void Save()
        {
            // Saves the current map into the current slot. The callback redraws the slot,
            // refreshes the taken states and reapplies the selection, which the state views
            // cleared.
            _logic.Commands.SaveLayout(cycleCounter.Current(), () =>
            {
                ShowLayout(cycleCounter.Current());
                buttons.UpdateState(_logic.Queries.MapLayout.GetTakenSlots());
                buttons.SetSelected(cycleCounter.Current());
            });
        }

        public void Apply()
        {
           
            // An invalid layout is refused before any confirm dialog opens.
            if (invalidLayout)
            {
                _guiManager.ShowAlert(Elravan.Locale.Locale.TryGet("mapLayouts_lack_of_space"));
                return;
            }
            var dialog = _guiManager.ShowDialog<SimpleDialog>(true);
            dialog.InitYesNoDialog("mapLayouts_load_confirm_title", "mapLayouts_load_confirm_text", "mapLayouts_load_confirm_ok", "mapLayouts_overwrite_confirm_cancel");
            // Once the layout has loaded, the dialog closes itself.
            dialog.OnYesCallback += () => _logic.Commands.LoadLayout(cycleCounter.Current(), Close);
        }


        public override void Close()
        {
            // Restores the state Init changed: fog back on and the preview discarded before
            // base.Close, then the camera zoom and the normal GUI.
            RenderSettings.fog = true;
            _dataCenter.MapView.DiscardLayoutPreview();
            base.Close();

            CameraManager.Instance.ActiveGameCamera.Zoom(0.3f);
            GuiManagerTools.ShowGui(_guiManager, _dataCenter);
            MapItemBase.ClearSelection();
        }

        private void SwitchToEmptySlotLayout()
        {
            alreadyUsed.SetActive(false);
            invalidLayout = false;
            load.gameObject.SetActive(false);
            overwrite.gameObject.SetActive(false);
            save.gameObject.SetActive(true);
            emptySlotView.SetActive(true);
            takenSlotView.SetActive(false);
        }

        private void SwitchToLockedSlotLayout()
        {
            alreadyUsed.SetActive(false);
            invalidLayout = false;
            load.gameObject.SetActive(false);
            overwrite.gameObject.SetActive(false);
            save.gameObject.SetActive(false);
            emptySlotView.SetActive(true);
            takenSlotView.SetActive(false);
        }

        private void SwitchToTakenSlotLayout()
        {
            alreadyUsed.SetActive(false);
            load.gameObject.SetActive(true);
            // GuiEffect.Reset clears any desaturation that SwitchToInvalidSlotLayout applied to
            // the load button.
            GuiEffect.Reset(load.gameObject, this);
            invalidLayout = false;
            overwrite.gameObject.SetActive(true);
            save.gameObject.SetActive(false);
            emptySlotView.SetActive(false);
            takenSlotView.SetActive(true);
        }

        private void SwitchToEqualSlotLayout()
        {
            alreadyUsed.SetActive(true);
            load.gameObject.SetActive(false);
            GuiEffect.Reset(load.gameObject, this);
            invalidLayout = false;
            overwrite.gameObject.SetActive(false);
            save.gameObject.SetActive(false);
            emptySlotView.SetActive(false);
            takenSlotView.SetActive(true);
        }

        private void SwitchToInvalidSlotLayout()
        {
            alreadyUsed.SetActive(false);
            invalidLayout = true;
            load.gameObject.SetActive(true);
            // Load stays visible but desaturated, and pressing it runs Apply, which shows the
            // lack-of-space alert instead of loading.
            GuiEffect.Desaturate(load.gameObject, this, true);
            overwrite.gameObject.SetActive(true);
            save.gameObject.SetActive(false);
            emptySlotView.SetActive(false);
            takenSlotView.SetActive(true);
        }

        /// <summary>
        /// Read once in Init, so the counter's length does not follow later changes to the unlocked
        /// count.
        /// </summary>
        private int CalculateNumberOfVisibleSlots()
        {
            return _logic.MapLayoutQuerires.getNumOfSlots();
        }
    }
}
