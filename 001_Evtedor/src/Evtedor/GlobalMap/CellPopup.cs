/*
 * Base popup for a purchasable global-map cell. Init stores the click callback, shows the "bucks"
 * cost and activates the object. OnClicked later invokes that callback if one was given.
 */
using System;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Tutorial;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Evtedor.GlobalMap
{
    public class CellPopup : GlobalItemPopupBase
    {
        [SerializeField] private Text _title;
        [SerializeField] protected Button _openButton;
        [SerializeField] private Text _openButtonLabel;
        [SerializeField] private Text _openPriceLabel;
        [SerializeField] protected Text _description;

        protected Action _clickCallback;

        public void Init(PlayerResources cost, Action clickCallback)
        {
            _clickCallback = clickCallback;
            // Reads "bucks" through the indexer and truncates it to long before digit grouping.
            _openPriceLabel.text = Formatter.SplitNumber((long)cost["bucks"]);
            gameObject.SetActive(true);
        }

        public void OnClicked()
        {
            // A click before Init, or with a null callback, does nothing.
            if (_clickCallback != null)
            {
                _clickCallback();
            }
        }
    }
}
