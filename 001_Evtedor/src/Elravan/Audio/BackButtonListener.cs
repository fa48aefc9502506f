using System;
using UnityEngine;

namespace Elravan.Audio
{
    /// <summary>
    /// Raises OnBackButton when Android's back button (Escape) is pressed, unless processing is
    /// disabled.
    /// </summary>
    public class BackButtonListener : MonoBehaviour
    {
        public event Action OnBackButton;

        public bool DisableProcessing { get; set; }

        private void Update()
        {
            if (!DisableProcessing && Input.GetKeyDown(KeyCode.Escape) && OnBackButton != null)
            {
                OnBackButton();
            }
        }
    }
}
