/*
 * Popup shown for the clan base cell. Init sets the title from the item's name, shows the
 * description only when one is given, and shows only those buttons whose type has a callback. Each
 * click handler maps its button to a CanvasButtonType and runs the stored callback for that type,
 * so a button without a callback does nothing.
 */
using System.Collections.Generic;
using Elravan.Locale;
using Evtedor.Common;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Utils;
using Evtedor.Views.Behaviours;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Evtedor.GlobalMap
{
    public class ClanBaseMapItemPopup : GlobalItemPopupBase
    {
        [SerializeField] private Text _title;
        [SerializeField] private Text _description;

        public void Init(GlobalMapItem item, string description, Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction> callbacks)
        {
            _title.text = item.Name;
            if (!string.IsNullOrEmpty(description))
            {
                _description.text = description;
            }
            // A null or empty description hides the text object; the earlier text is left in
            // place.
            _description.gameObject.SetActive(!string.IsNullOrEmpty(description));

            _callbacks = callbacks;
            foreach (var button in _buttons)
            {
                var buttonVisible = _callbacks.ContainsKey(button.ButtonType);
                // Visibility follows the callback keys, so the filtered dictionary from the
                // initializer decides which button appears.
                button.Button.gameObject.SetActive(buttonVisible);
            }
        }

        public void OnGoToRepairDockClicked()
        {
            OnButtonClicked(CanvasButtonType.Repair);
        }

        public void OnGoToJoinClanClicked()
        {
            OnButtonClicked(CanvasButtonType.Clan);
        }

        public void OnGoToCarrierClicked()
        {
            OnButtonClicked(CanvasButtonType.GoHome);
        }
        
        private void OnButtonClicked(CanvasButtonType type)
        {
            // Guards both a popup that was never initialised and a type missing from the
            // dictionary.
            if (_callbacks != null && _callbacks.ContainsKey(type))
            {
                _callbacks[type]();
            }
        }
    }
}
