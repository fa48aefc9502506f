/*
 * Shows a block with a localized "not available" label and an optional goto button.
 * ShowNotAvailable activates the block and stores the callback. The button runs GotoNotAvailable,
 * which invokes the callback when one is set. HideNotAvailable deactivates the block and drops the
 * callback.
 */
using System;
using Elravan.Locale;
using Evtedor.Tutorial;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    public class LockAdviseBlock : MonoBehaviour
    {
        [SerializeField] Text _notAvailableLabel;
        [SerializeField] SpecialButton _notAvailableButton;

        Action _notAvailableGotoAction;

        void HideNotAvailable()
        {
            gameObject.SetActive(false);
            _notAvailableGotoAction = null;
        }

        public void ShowNotAvailable(string label, Action onGotoButtonClicked = null)
        {
            gameObject.SetActive(true);
            // Listeners are cleared before re-adding, so repeated ShowNotAvailable calls don't
            // stack handlers. The button is hidden when no callback is given.
            _notAvailableButton.onClick.RemoveAllListeners();
            _notAvailableButton.onClick.AddListener(GotoNotAvailable);
            _notAvailableButton.gameObject.SetActive(onGotoButtonClicked != null);
            _notAvailableLabel.text = Locale.TryGet(label);
            _notAvailableGotoAction = onGotoButtonClicked;
        }

        public void GotoNotAvailable()
        {
            if (_notAvailableGotoAction != null)
            {
                _notAvailableGotoAction();
            }
        }
    }
}
