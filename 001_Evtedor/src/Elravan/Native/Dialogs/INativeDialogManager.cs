/*
 * Declares native dialogs that report the user's choice through a callback: a plain
 * acknowledgement, a yes/no answer passed as a bool, or a three-way rate prompt answered with a
 * RateUsResult value.
 */
using System;

namespace Elravan.Native.Dialogs
{
    /// <summary>
    /// Abstract with which its acts. IOS or android native dialogs.
    /// </summary>
    public interface INativeDialogManager : IDisposable
    {
        void ShowOk(string title, string message, string buttonCaption, Action callback);
        void ShowYesNo(string title, string message, string yesCaption, string noCaption, Action<bool> callback); 
        void ShowRateUs(string title, string message, string nowCaption, string laterCaption, string neverCaption, Action<RateUsResult> callback); 
    }
    
    public enum RateUsResult
    {
        Now,
        Later,
        Never
    }
}
