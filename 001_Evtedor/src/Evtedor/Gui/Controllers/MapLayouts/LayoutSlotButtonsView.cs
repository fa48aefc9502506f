/*
 * Builds and updates the row of layout slot buttons. Init clones the prefab SLOTS_COUNT times,
 * wires clicks for unlocked slots and marks the rest locked with their unlock level. It then
 * destroys the prefab, so it is meant to run once per view. UpdateState and SetSelected later
 * change only the first `available` buttons and leave locked ones as Init set them.
 */
using Elravan.Locale;

using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.MapLayouts
{
    public class LayoutSlotButtonsView : MonoBehaviour
    {
        [SerializeField]
        private LayoutSlotButtonView prefab;

        /// <summary>
        /// The index in this list equals the slot index.
        /// </summary>
        private List<LayoutSlotButtonView> buttons = new List<LayoutSlotButtonView>();
        /// <summary>
        /// The number of unlocked slots; indices at or above it are locked.
        /// </summary>
        private int available;

        public bool t;

        public void Init(int available, int[] taken, Dictionary<int, int> slotUnlocksMap, Action<int> onClick)
        {
            this.available = available;
            for (var i = 0; i < MapLayoutsDialog.SLOTS_COUNT; i++)
            {
                buttons.Add(GameObjectExtensions.InstantiateInParent(prefab.gameObject, gameObject).GetComponent<LayoutSlotButtonView>());
                if (i < available)
                {
                    // Copies the loop index so each listener reports its own slot rather than the
                    // loop variable's final value.
                    var id = i;
                    buttons[i].GetComponent<Button>().onClick.AddListener(() => onClick(id));
                }
                else
                {
                    buttons[i].SetLockedView();
                    buttons[i].GetComponent<Button>().interactable = false;
                    // slotUnlocksMap needs an entry for every locked index, or this lookup throws.
                    buttons[i].SetText(string.Format(Locale.TryGet("mapLayouts_slot_locked"), slotUnlocksMap[i]));
                }
            }
            Destroy(prefab.gameObject);
            UpdateState(taken);
        }

        public void UpdateState(int[] taken)
        {
            for(var i = 0; i < MapLayoutsDialog.SLOTS_COUNT; i++)
            {
                if (i < available)
                {
                    // A slot counts as taken when its index appears anywhere in taken.
                    if (Array.IndexOf(taken, i) > -1)
                    {
                        buttons[i].SetTakenView();
                        buttons[i].SetText(Locale.TryGet("mapLayouts_slot_prefix") + " " + (i + 1));
                    }
                    else
                    {
                        buttons[i].SetEmptyView();
                        buttons[i].SetText(Locale.TryGet("mapLayouts_slot_empty"));
                    }
                }
            }
        }

        public void SetSelected(int slot)
        {
            for(var i = 0; i < available; i++)
            {
                var selectedMode = slot == i;
                // The selected button becomes non-interactable so it cannot be clicked again while
                // shown, and every other unlocked button becomes clickable.
                buttons[i].GetComponent<Button>().interactable = !selectedMode;
                buttons[i].SetSelected(selectedMode);
            }
        }
    }
}
