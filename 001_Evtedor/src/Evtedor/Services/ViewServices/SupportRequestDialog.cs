using Evtedor.Gui;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Services.ViewServices
{
    /// <summary>
    /// Asks the player to write to support; sending opens a mail with the compressed logs attached.
    /// </summary>
    [Resource("Gui/SupportRequestDialog")]
    public class SupportRequestDialog : GuiController
    {
        [SerializeField] private Button _send;
        [SerializeField] private Button _close;

        public override void OnCreate()
        {
            base.OnCreate();
            _send.onClick.AddListener(OnSend);
            _close.onClick.AddListener(Close);
        }

        private void OnSend()
        {
            SendLog();
            Close();
        }
    }
}
