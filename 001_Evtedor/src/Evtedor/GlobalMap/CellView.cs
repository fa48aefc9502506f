/*
 * Forwards each cell price and popup request unchanged to the CellMenuManager assigned in the
 * inspector, so callers reach the label and popup through the cell's view.
 */
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.GlobalMap
{
    public class CellView : MonoBehaviour
    {
        [SerializeField] private CellMenuManager _menuManager;

        public void ShowPrice(PlayerResources price, bool isEnough)
        {
            _menuManager.ShowCellPrice(price, isEnough);
        }

        public void FadePrice(float opacity)
        {
            _menuManager.FadeCellPrice(opacity);
        }

        public void HidePrice()
        {
            _menuManager.HideCellPrice();
        }

        public CellPopup ShowPopup(CellMenuManager.PopupType type)
        {
            // Each call creates a new popup through the manager and returns it for the caller to
            // fill in.
            return _menuManager.GetPopup(type);
        }

        public void HidePopup()
        {
            _menuManager.HidePopup();
        }
    }
}
