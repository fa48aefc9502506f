/*
 * Chest info entry: Init gives it shared logic, the GUI manager and its ChestItemData; it exposes
 * layout parts, dims by a float and enables its button.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.ChestInfo
{
    public interface IChestInfoItem
    {
        void Init(Evtedor.SharedLogic.ISharedLogic sharedLogic, Evtedor.Services.ViewServices.IGuiManager guiManager, ChestItemData item);
        RectTransform Rect { get; }
        void Blackout(float blackout);
        void EnableButton(bool enable);
        LayoutElement LayoutElement { get; }
    }
}
