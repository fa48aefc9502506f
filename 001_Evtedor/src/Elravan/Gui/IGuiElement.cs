using System;

namespace Elravan.Gui
{
    /// <summary>
    /// Persistent is zero, so an unset DisplayMode field reads as Persistent.
    /// </summary>
    public enum DisplayMode
    {
        Persistent = 0,
        Screen,
        DialogAddFront,
        DialogCloseOthers,
        Component,
        None
    }
    
    /// <summary>
    /// Disposable, so whoever creates an element is responsible for calling Dispose once it is done
    /// with it.
    /// </summary>
    public interface IGuiElement : IDisposable
    {
        bool IsHidden { get; }
        void Setup(DisplayMode displayMode);
        void AnimateOpen(); // after visibility set for all elements
        void AnimateClose(Action done); // can be called only after all other elements animation closed
        void Hide(bool hidden); // called in the reverse order of how the elements were added
        bool OnAndroidBackButton();
        bool InOwnCanvas();
        int SortingOrder { get; }
        void ResetSortingOrder();
        void DisableAnimation();
    }
}
