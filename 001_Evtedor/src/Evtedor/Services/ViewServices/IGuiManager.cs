/*
 * The contract for the GUI service that opens, tracks and closes views. Screens, dialogs,
 * persistent views and components open through the generic Show methods or the Type-based Show,
 * each optionally given a view model and an Enum condition. TryGet variants look up a view that is
 * already open, and TryGetOrCreate may also create one. Stack and top-view changes,
 * presentation-mode switches and back-button presses are reported through events, and the names of
 * opened views are exposed.
 */
using System;
using System.Collections.Generic;

using Elravan.Common;
using Elravan.Gui;

using UnityEngine;
using Evtedor.Common;

namespace Evtedor.Services.ViewServices
{
    /// <summary>
    /// The GUI service.
    /// </summary>
    public interface IGuiManager : IViewService
    {
        event Action<IGuiView, bool> OnGuiStackChanged;

        string LastOpenedGui { get; }
        List<string> OpenedGui { get; }
        bool IsPresentation { get; }

        /// <summary>
        /// Sets the root.
        /// </summary>
        void SetRoot(Transform root);

        event Action<bool> PresentationModeChanged;
        void SetPresentationMode(bool val);

        /// <summary>
        /// The class constraint on T allows a null result. The Show methods below constrain T only
        /// to IGuiView.
        /// </summary>
        T TryGetOrCreate<T>(DisplayMode mode = DisplayMode.DialogAddFront, bool clearSelection = true, Enum condition = null, Transform parent = null) where T : class, IGuiView;
        T ShowScreen<T>(bool clearSelection = true, IViewModel viewModel = null, Enum condition = null, bool overlaysAll = false) where T : IGuiView;
        /// <summary>
        /// visibleMap: no dimming layer, the map stays visible. bringToFront: drawn above the static
        /// canvas. playSound: the open sound. shouldShowAlert: shown as an alert over the open
        /// dialogs, which stay visible.
        /// </summary>
        T ShowDialog<T>(bool clearSelection = true, bool closeOthers = false, IViewModel viewModel = null, Enum condition = null, bool visibleMap = false, bool bringToFront = false, bool playSound = true, bool shouldShowAlert = false) where T : IGuiView;
        T ShowPersistent<T>(bool clearSelection = true, IViewModel viewModel = null, Enum condition = null) where T : IGuiView;
        T ShowComponent<T>(Transform parent, IViewModel viewModel = null, Enum condition = null) where T : IGuiView;

        void Close(IView view);

        void ShowAlert(string message);
        /// <summary>
        /// A caller that omits delay passes -1f.
        /// </summary>
        void ShowWarning(string message, float delay = -1f);
        void ShowMessage(string message);
        void ShowConnection(bool connecting);
        /// <summary>
        /// This overload adds an int priority. A flag-only overload follows further down.
        /// </summary>
        void DisableBackButtonProcessing(bool value, int priority);

        void Close<T>() where T : IGuiView;

        bool HasOpenWindows();
        bool ModalWindowOpened();
        int GetCurrentMaxSortingOrder();

        event Action OnBackButton;
        event Action<IGuiView> TopChanged;
        void OnAndroidBackButtonPressed();

        IEnumerable<T> GetAll<T>() where T : class;
        T TryGet<T>() where T : class, IGuiView;

        /// <summary>
        /// The callback form of TryGet: the method returns void, so the result can only be
        /// delivered through callback.
        /// </summary>
        void TryGet<T>(Action<T> callback) where T : class, IGuiView;

        IGuiView TryGet(Type typeToGet);

        /// <summary>
        /// The non-generic counterpart of the Show methods: the view type is chosen at run time
        /// through guiType, and mode defaults to DisplayMode.DialogAddFront.
        /// </summary>
        IGuiView Show(
            Type guiType,
            IViewModel viewModel = null,
            DisplayMode mode = DisplayMode.DialogAddFront,
            bool clearSelection = true,
            Enum condition = null,
            Transform parent = null
        );

        void CloseAll();
        void CloseAllExcept(IEnumerable<Type> excepts, bool immidiately = false);
        
        void CloseAllDialogs();

        void DisableBackButtonProcessing(bool disable);

        T CrateSenario<T>(IViewModel viewModel) where T : IScenario;
    }
}
