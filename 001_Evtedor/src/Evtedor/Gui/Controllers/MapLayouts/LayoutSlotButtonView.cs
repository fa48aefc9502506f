/*
 * Sets the visual state of one layout slot button. SetTakenView, SetEmptyView and SetLockedView
 * each turn on one of the taken, empty or locked backgrounds and set the matching text colour.
 * Each also switches the selection background off, so SetSelected must be called after a state
 * change to restore the highlight, as the slot list does after refreshing states.
 */
using Evtedor.Tutorial;

using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.MapLayouts
{
    [RequireComponent(typeof(SpecialButton))]
    public class LayoutSlotButtonView : MonoBehaviour
    {
        [SerializeField]
        private Text text;
        [SerializeField]
        private GameObject selectedBg;
        [SerializeField]
        private GameObject emptyBg;
        [SerializeField]
        private GameObject takenBg;
        [SerializeField]
        private GameObject lockedBg;
        [SerializeField]
        private GameObject notSelected;

        [SerializeField]
        private Color textEmpty;
        [SerializeField]
        private Color textTaken;
        [SerializeField]
        private Color textLocked;

        public void SetTakenView()
        {
            text.color = textTaken;
            selectedBg.SetActive(false);
            emptyBg.SetActive(false);
            takenBg.SetActive(true);
            lockedBg.SetActive(false);
        }

        public void SetEmptyView()
        {
            text.color = textEmpty;
            selectedBg.SetActive(false);
            emptyBg.SetActive(true);
            takenBg.SetActive(false);
            lockedBg.SetActive(false);
        }

        public void SetLockedView()
        {
            text.color = textLocked;
            selectedBg.SetActive(false);
            emptyBg.SetActive(false);
            takenBg.SetActive(false);
            lockedBg.SetActive(true);
        }

        /// <summary>
        /// The selected and notSelected objects are always set opposite to each other; the three
        /// state views never touch notSelected.
        /// </summary>
        public void SetSelected(bool val)
        {
            selectedBg.SetActive(val);
            notSelected.SetActive(!val);
        }

        public void SetText(string val)
        {
            text.text = val;
        }
    }
}
