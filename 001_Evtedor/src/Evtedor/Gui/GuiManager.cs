/*
 * Manages a stack of open GUI views: the Show methods create a view through the view factory,
 * parent it under the root, wire its close handler back to Close, push it onto a linked list whose
 * last entry is the top, and record its name. Screens replace earlier screens and normally slide
 * beneath the persistent view. Dialogs can hide or close earlier dialogs and share one dimming
 * modal that is repositioned just below the top dialog. Closing removes the entry, plays the
 * view's close animation before destroying it, and reveals the next dialog. SetRoot must run
 * before the back button or its processing flags are used.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Elravan.Audio;
using Evtedor.Common;
using Evtedor.Gui.Controllers;
using Evtedor.Services.ViewServices;
using Elravan.Common;
using Elravan.Gui;
using Elravan.Log;

namespace Evtedor.Gui
{
    public class GuiManager : ServiceBase, IGuiManager
    {
        #region varibles

        protected Transform _root { get; private set; }

        /// <summary>
        /// Ordered bottom to top; the last node is the top view reported by TopChanged and asked
        /// first on the back button.
        /// </summary>
        protected readonly LinkedList<DisplayVO> _guiStack = new LinkedList<DisplayVO>();
	    private ViewModelFactory _viewModelFactory;

        /// <summary>
        /// Raised with true when a view is shown and with false when Close removes it.
        /// </summary>
        public event Action<IGuiView, bool> OnGuiStackChanged;

        public event Action<IGuiView> TopChanged;
        /// <summary>
        /// Forwards to the current listener, so subscribing before SetRoot has created one
        /// dereferences null.
        /// </summary>
        public event Action OnBackButton
        {
            add { _backButtonListener.OnBackButton += value; }
            remove { _backButtonListener.OnBackButton -= value; }
        }

        /// <summary>
        /// Name of the most recently shown view type, or an empty string before anything has been
        /// shown.
        /// </summary>
        public string LastOpenedGui
        {
            get
            {
                if (OpenedGui != null && OpenedGui.Count > 0)
                {
                    return OpenedGui[0];
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Most recent first, capped at ten names by ShowUi.
        /// </summary>
        public List<string> OpenedGui { get; private set; }

        #endregion

        /// <summary>
        /// Builds the view model factory and shares the container with it so view models can
        /// resolve services.
        /// </summary>
        public override void OnContainerSet()
        {
            _viewModelFactory = new ViewModelFactory();
            ShareContainer(_viewModelFactory);
        }

        /// <summary>
        /// Empties the stack list, then swaps the back button listener. The old subscription is
        /// removed first so the handler is not registered twice. A listener is created under the
        /// root when none exists.
        /// </summary>
        public void SetRoot(Transform root)
        {
            _guiStack.Clear();

            if (_backButtonListener != null)
            {
                _backButtonListener.OnBackButton -= OnAndroidBackButtonPressed;
            }

            _root = root;
            _backButtonListener = _root.GetComponentInChildren<BackButtonListener>();
            if (_backButtonListener == null)
            {
                var backButtonListenerGameObject = new GameObject();
                backButtonListenerGameObject.name = "BackButtonListener";
                backButtonListenerGameObject.transform.parent = _root;
                _backButtonListener = backButtonListenerGameObject.AddComponent<BackButtonListener>();
            }

            _backButtonListener.OnBackButton += OnAndroidBackButtonPressed;

            // Priority 0 only takes effect while no higher priority has been stored, so a later
            // SetRoot does not override a higher-priority setting.
            DisableBackButtonProcessing(true, 0);
        }

        /// <summary>
        /// Walks from top to bottom; the first view that returns true consumes the press, and only
        /// when none does is the fallback used.
        /// </summary>
        public void OnAndroidBackButtonPressed()
        {
            for (var node = _guiStack.Last; node != null; node = node.Previous)
            {
                if (node.Value.View.OnAndroidBackButton())
                {
                    return;
                }
            }
            
            OnAndroidBackButtonPressedAndNobodyCares();
        }

        public event Action<bool> PresentationModeChanged;
        public bool IsPresentation { get; private set; }
        /// <summary>
        /// Turning presentation on hides the active and preview cameras and the dynamic canvases;
        /// turning it off shows them again before listeners are told.
        /// </summary>
        public void SetPresentationMode(bool val)
        {
            IsPresentation = val;
            CameraManager.Instance.ActiveCamera.gameObject.SetActive(!val);
            CameraManager.Instance.PreviewCamera.gameObject.SetActive(!val);
            Canvases.DynamicCanvas.Instance.SetCanvasesEnabled(!val);
            
            if (PresentationModeChanged != null)
                PresentationModeChanged(val);
        }
        
        #region display

        public T ShowScreen<T>(bool clearSelection, IViewModel viewModel, Enum condition, bool overlaysAll = false) where T : IGuiView
        {
            return (T)ShowScreenInner(typeof(T), clearSelection, viewModel, condition, overlaysAll);
        }

        private IGuiView ShowScreenInner(Type screenType, bool clearSelection, IViewModel viewModel, Enum condition, bool overlaysAll = false)
        {
            PrepareShow(screenType.Name, DisplayMode.Screen, clearSelection);

            // Any screen already open is closed first, so the new one replaces it.
            CloseInStack((gui) => gui.IsScreen());

            var view = (IGuiView)Use<IViewFactory>().CreateView(screenType, viewModel, condition);

            // A screen that overlays all is pushed on top, above the persistent one.
            if (overlaysAll)
                AddGuiToStack(InitView(view, DisplayMode.Screen));
            else
                AddScreenToStack(InitView(view, DisplayMode.Screen), view);

            return ShowUi(view);
        }

        public T ShowDialog<T>(bool clearSelection, bool closeOthers, IViewModel viewModel, Enum condition, bool visibleMap = false, bool bringToFront = false, bool playSound = true, bool shouldShowAlert = false) where T : IGuiView
        {
            return (T)ShowDialogInner(typeof(T), clearSelection, closeOthers ? DisplayMode.DialogCloseOthers : DisplayMode.DialogAddFront, viewModel, condition, visibleMap, bringToFront, playSound, shouldShowAlert);
        }

        /// <summary>
        /// Dialogs shown earlier are hidden unless an alert is requested. In close-others mode they
        /// are then closed, including the ones just hidden. The dimming modal is created once and
        /// reused, and the open sound plays only when audio bundles are loaded.
        /// </summary>
        private IGuiView ShowDialogInner(Type dialogType, bool clearSelection, DisplayMode mode, IViewModel viewModel, Enum condition, bool visibleMap = false, bool bringToFront = false, bool playSound = true, bool shouldShowAlert = false)
        {
            PrepareShow(dialogType.Name, mode, clearSelection);

            var dialogs = from dialog in _guiStack where dialog.IsDialog() select dialog;

            // An alert is shown over the open dialogs, which stay visible.
            foreach (var dialog in dialogs)
            {
                if (!shouldShowAlert)
                    dialog.View.Hide(true);
            }

            if (mode == DisplayMode.DialogCloseOthers)
            {
                CloseInStack((gui) => gui.IsDialog());
            }

            var view = (IGuiView)Use<IViewFactory>().CreateView(dialogType, viewModel, condition);

            AddGuiToStack(InitView(view, mode));

            // With visibleMap no dimming layer is made, so the map stays visible.
            if (!visibleMap)
                CreateModal();

            // A close-others dialog or one asked to come to the front gets its sorting order reset
            // before the modal is positioned under it.
            if (mode == DisplayMode.DialogCloseOthers || bringToFront)
            {
                view.ResetSortingOrder();
            }
            if (!visibleMap)
                UpdateModal();
            if (playSound && EvtedorAudioBundleLoader.Instance.HasLoadedBundles())
                AudioSystem.Instance.PlaySound(AudioLibrary.Sound_open_window);

            return ShowUi(view);
        }

        public T ShowPersistent<T>(bool clearSelection, IViewModel viewModel, Enum condition) where T : IGuiView
        {
            return (T)ShowPersistentInner(typeof(T), clearSelection, viewModel, condition);
        }

        private IGuiView ShowPersistentInner(Type persistentType, bool clearSelection, IViewModel viewModel, Enum condition)
        {
            PrepareShow(persistentType.Name, DisplayMode.Persistent, clearSelection);

            var view = (IGuiView)Use<IViewFactory>().CreateView(persistentType, viewModel, condition);

            AddGuiToStack(InitView(view, DisplayMode.Persistent));

            return ShowUi(view);
        }

        public T ShowComponent<T>(Transform parent, IViewModel viewModel, Enum condition) where T : IGuiView
        {
            return (T)ShowComponentInner(typeof(T), parent, viewModel, condition);
        }

        private IGuiView ShowComponentInner(Type type, Transform parent, IViewModel viewModel, Enum condition)
        {
            PrepareShow(type.Name, DisplayMode.Component, false);

            var view = (IGuiView)Use<IViewFactory>().CreateView(type, viewModel, condition);

            AddGuiToStack(InitView(view, DisplayMode.Component, parent));

            return ShowUi(view);
        }

        /// <summary>
        /// Created through the factory with no condition and a false flag; the result is not put on
        /// the stack or recorded in OpenedGui.
        /// </summary>
        public T CrateSenario<T>(IViewModel viewModel) where T : IScenario
        {
            return (T)Use<IViewFactory>().CreateView(typeof(T), viewModel, null, false);
        }

        /// <summary>
        /// Dispatches on mode. Dialogs shown this way use the default visibleMap, bringToFront,
        /// sound and alert options, and screens do not overlay all. Any other mode throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public IGuiView Show(Type guiType, IViewModel viewModel, DisplayMode mode, bool clearSelection, Enum condition, Transform parent)
        {
            switch (mode)
            {
                case DisplayMode.Persistent:
                    return ShowPersistentInner(guiType, clearSelection, viewModel, condition);
                case DisplayMode.Screen:
                    return ShowScreenInner(guiType, clearSelection, viewModel, condition);
                case DisplayMode.DialogAddFront:
                case DisplayMode.DialogCloseOthers:
                    return ShowDialogInner(guiType, clearSelection, mode, viewModel, condition);
                case DisplayMode.Component:
                    return ShowComponentInner(guiType, parent, viewModel, condition);
                default:
                    throw new ArgumentOutOfRangeException("mode", mode, null);
            }
        }

            #endregion

        #region display helpers

        /// <summary>
        /// Inserts the screen before the first persistent entry and takes that view's sibling
        /// index, which moves the persistent view up by one so it draws above the screen.
        /// TopChanged is not raised in that branch because the last node does not change.
        /// </summary>
        private void AddScreenToStack(DisplayVO vo, IGuiView screen)
        {
            var persistant = (from gui in _guiStack where gui.DisplayMode == DisplayMode.Persistent select gui).FirstOrDefault();

            if (persistant != null)
            {
                _guiStack.AddBefore(_guiStack.Find(persistant), vo);
                screen.Component.gameObject.transform.SetSiblingIndex(persistant.View.Component.gameObject.transform.GetSiblingIndex());
            }
            else
            {
                AddGuiToStack(vo);
            }
        }

        private void AddGuiToStack(DisplayVO vo)
        {
            _guiStack.AddLast(vo);
            OnTopChanged();
        }

        /// <summary>
        /// Reparents and resets the transform, then clears old close handlers before subscribing
        /// Close, so a view that closes itself is removed from the stack exactly once.
        /// </summary>
        private DisplayVO InitView(IGuiView view, DisplayMode mode, Transform parent = null)
        {
            ResetRectTransform(view.Component.transform, parent);
            view.ClearCloseHandler();
            view.CloseHandler += Close;
            var newState = new DisplayVO(view, mode);
            view.Setup(mode);
            return newState;
        }

        /// <summary>
        /// Matches are copied to a list first because Close removes nodes, and changing a
        /// LinkedList while enumerating it throws.
        /// </summary>
        protected void CloseInStack(Func<DisplayVO, bool> predicate)
        {
            var views = new List<DisplayVO>(from item in _guiStack where predicate(item) select item);

            foreach (var view in views)
            {
                Close(view.View);
            }
        }

        /// <summary>
        /// Returns the first match from the bottom, accepting the exact type, a subclass or an
        /// implemented interface; null when nothing matches.
        /// </summary>
        private IGuiView GetFromStack(Type t)
        {
            foreach (var item in _guiStack)
            {
                Type type = item.View.GetType();
                if ((type == t) || (type.IsSubclassOf(t)) || (type.GetInterfaces().Contains(t)))
                {
                    return item.View;
                }
            }

            return null;
        }

        private T GetFromStack<T>() where T : class, IGuiView
        {
            foreach (var item in _guiStack)
            {
                if (item.View is T) return (T) item.View;
            }

            return null;
        }

        /// <summary>
        /// Passes null when the stack is empty.
        /// </summary>
        private void OnTopChanged()
        {
            if (TopChanged != null)TopChanged(_guiStack.Last != null ? _guiStack.Last.Value.View : null);
        }

        #endregion

        #region modal

        /// <summary>
        /// Only one modal exists at a time; later dialogs reuse it until DestroyModal clears the
        /// field.
        /// </summary>
        private void CreateModal()
        {
            if (_modal != null)
            {
                return;
            }
            _modal = Use<IViewFactory>().CreateView<Modal>().gameObject;
			if (_modal != null)
				ResetRectTransform(_modal.transform);
        }

        /// <summary>
        /// Every show is logged and reported to statistics with the current Time.time; map
        /// selection is cleared only on request.
        /// </summary>
        private void PrepareShow(string uiName, DisplayMode mode, bool clearSelection)
        {
            Tracer.Log(string.Format("Show GUI: {0} with mode {1}", uiName, mode), TagType.GUI);

            Statistic.StatisticSystem.ShowGuiEvent(uiName, Time.time);

            if (clearSelection)
            {
                Views.Common.MapItemBase.ClearSelection();
            }
        }

        /// <summary>
        /// Returns an existing instance if one is on the stack, otherwise shows a new one with no
        /// view model.
        /// </summary>
        public T TryGetOrCreate<T>(DisplayMode mode, bool clearSelection, Enum condition, Transform parent) where T : class, IGuiView
        {
            var gui = TryGet<T>();
            if (gui == null)
                gui = (T)Show(typeof(T), null, mode, clearSelection, condition, parent);

            return gui;
        }

		private void InitModal(IGuiView dialog)
		{
		   _modal.transform.localRotation = Quaternion.identity;

			var modal = _modal.GetComponent<Modal>();
			modal.Init(this, dialog);
		}

        /// <summary>
        /// Moves the modal to the end, then places it at the highest sibling index held by a
        /// dialog, which pushes that dialog one step above it. E.g. [screen, dialogA, dialogB,
        /// modal] gives index 2, so the result is [screen, dialogA, modal, dialogB]. The comparison
        /// is strict, so when no dialog is above index 0, top stays null.
        /// </summary>
        private void UpdateModal()
        {
            if (_modal == null)
            {
                return;
            }

            _modal.transform.SetAsLastSibling();

            var maxIndex = 0;
            var top = (IGuiView)null;

            foreach (DisplayVO gui in _guiStack)
            {
                if (!gui.IsDialog())
                {
                    continue;
                }

                var index = ((Component)gui.View).transform.GetSiblingIndex();

                if (index > maxIndex)
                {
                    top = gui.View;
                    maxIndex = index;
                }
            }

            int modalIndex = Mathf.Max(maxIndex, 0);

            _modal.transform.SetSiblingIndex(modalIndex);
            InitModal(top);

            // The highest entry in its own canvas need not be a dialog. When it has a Canvas, the
            // modal gets an overriding canvas one order below it, so sorting order 50 gives the
            // modal 49. The raycaster lets the modal's graphics receive pointer hits.
            var topWithTopOwnCanvas = _guiStack.LastOrDefault(vo =>
            {
                var view = vo.View;
                return view != null && view.InOwnCanvas();
            });

            if (topWithTopOwnCanvas != null)
            {
                var gui = ((Component)topWithTopOwnCanvas.View).GetComponent<Canvas>();
                if (gui != null)
                {
                    var canvas = _modal.GetComponent<Canvas>();
                    if (canvas == null)
                    {
                        canvas = _modal.AddComponent<Canvas>();
                        _modal.AddComponent<GraphicRaycaster>();
                    }
                    canvas.overrideSorting = true;
                    canvas.sortingOrder = gui.sortingOrder - 1;
                }
            }
        }

        #endregion

        /// <summary>
        /// New names go to the front, and on the eleventh insert the oldest is dropped, keeping
        /// ten.
        /// </summary>
        private T ShowUi<T>(T view) where T : IGuiView
        {
            if (OpenedGui == null)
            {
                OpenedGui = new List<string>();
            }

            OpenedGui.Insert(0, view.GetType().Name);

            if (OpenedGui.Count > 10)
            {
                OpenedGui.RemoveAt(OpenedGui.Count - 1);
            }

            if (OnGuiStackChanged != null) OnGuiStackChanged(view, true);

            return view;
        }

        #region close

        /// <summary>
        /// Unknown views only log a warning. The entry is removed before its close animation
        /// finishes. After a dialog closes, the topmost remaining dialog is unhidden and animated
        /// open if it was hidden. The modal is destroyed when no dialogs remain, otherwise
        /// repositioned.
        /// </summary>
        public void Close(IView view)
        {
            Tracer.Log(string.Format("Close GUI: {0}", view.GetType().Name), TagType.GUI);

            var state = _guiStack.FirstOrDefault(vo => vo.View == view);

            if (state == null)
            {
                Tracer.LogWarning(string.Format("Cannot close screen {0}. It's not in the GUI stack", view.GetType()), TagType.GUI);
                return;
            }

            _guiStack.Remove(state);
            Destroy(state.View);

            if (state.IsDialog())
            {
                var topDialog = _guiStack.LastOrDefault(s => s.IsDialog());

                if (topDialog != null && topDialog.View.IsHidden)
                {
                    topDialog.View.Hide(false);
                    topDialog.View.AnimateOpen();
                }
            }

            OnTopChanged();

            if (state.IsDialog())
            {
                if (_guiStack.Count(gui => gui.IsDialog()) <= 0)
                {
                    DestroyModal();
                }
                else
                {
                    UpdateModal();
                }
            }
            if (OnGuiStackChanged != null) OnGuiStackChanged(view as IGuiView, false);
        }

        /// <summary>
        /// Unlike Close, this raises neither TopChanged nor OnGuiStackChanged.
        /// </summary>
        public void CloseAll()
        {
            DestroyModal();
            foreach (var vo in _guiStack)
            {
                Destroy(vo.View);
            }
            _guiStack.Clear();
        }

        /// <summary>
        /// Works on a copied array so entries can be removed while looping. Exceptions match exact
        /// runtime types only, not subclasses. The modal is destroyed even when excepted dialogs
        /// remain, and TopChanged is raised once at the end.
        /// </summary>
        public void CloseAllExcept(IEnumerable<Type> excepts, bool immidiately)
        {
            DestroyModal();
            DisplayVO[] vos = new DisplayVO[_guiStack.Count];
            _guiStack.CopyTo(vos, 0);
            for (int i = 0; i < vos.Length; i++)
            {
                var vo = vos[i];
                var isContains = excepts.Contains(vo.View.GetType());
                if (!isContains)
                {
                    // With immidiately set, the view's animation is disabled before its close
                    // animation is requested.
                    if (immidiately)
                    {
                        vo.View.DisableAnimation();
                    }

                    Destroy(vo.View);
                    _guiStack.Remove(vo);
                }
            }
            OnTopChanged();
        }

        /// <summary>
        /// Detaching first takes the modal out of the sibling order at once, since Unity destroys
        /// objects only after the current frame. Clearing the field lets CreateModal build a fresh
        /// one.
        /// </summary>
        private void DestroyModal()
        {
            if (_modal != null)
            {
                _modal.transform.SetParent(null);
                UnityEngine.Object.Destroy(_modal);
            }
            _modal = null;
        }

        /// <summary>
        /// Disposal and GameObject destruction wait for the close animation's callback.
        /// </summary>
        private void Destroy(IGuiView view)
        {
            view.AnimateClose(() =>
                                  {
                                      view.Dispose();
                                      if (view.Component != null)
                                      {
                                          UnityEngine.Object.Destroy(view.Component.gameObject);
                                      }
                                  });
        }

        /// <summary>
        /// The cast throws if the view has no RectTransform. The parent defaults to the root, and
        /// zero offsets make the rect's edges match its anchor rectangle.
        /// </summary>
        private void ResetRectTransform(Transform transform, Transform parent = null)
        {
            var rect = (RectTransform)transform;

            rect.SetParent(parent ?? _root);
            rect.localPosition = Vector3.zero;
            rect.localScale = Vector3.one;

            rect.offsetMax = Vector2.zero;
            rect.offsetMin = Vector2.zero;

            rect.localRotation = Quaternion.identity;
        }

        #endregion

        #region helpers

        public void CloseAllDialogs()
        {
            CloseInStack((gui) => gui.IsDialog());
        }

        #endregion

        #region Helpers for popups system

        /// <summary>
        /// When no ScreenMessage is on the stack, the message calls below do nothing.
        /// </summary>
        private void GetScreenMessage(Action<ScreenMessage> cb)
        {
            var screenMessage = TryGet<ScreenMessage>();
            if (cb != null && screenMessage != null)
                cb(screenMessage);
        }

        public void ShowAlert(string message)
        {
            GetScreenMessage(s => s.ShowAlert(message));
        }


        #region BackButton processing

        private BackButtonListener _backButtonListener;
        private int _priorityOfDisableBackButtonProcessing = 0;
        public void DisableBackButtonProcessing(bool disable)
        {
            _backButtonListener.DisableProcessing = disable;
        }

        /// <summary>
        /// Fallback order: close the main screen's info panels if open; otherwise return home from
        /// the global map; otherwise ask for confirmation and quit the application on OK.
        /// </summary>
        private void OnAndroidBackButtonPressedAndNobodyCares()
        {
            var ScreenMain = TryGet<ScreenMain>();
            if (ScreenMain != null && ScreenMain.IsInfoPanelsOpen())
            {
                ScreenMain.CloseInfoPanels();
                return;
            }
            
            if (GameStateTools.IsGlobalMap(GameStateManager.GameState))
            {
                GameStateManager.ReturnHome();
            }
            else
            {
                var dialog = ShowDialog<SimpleDialog>(true, false, null, null);
                dialog.InitOkDialog("exit_dialog_title", "exit_dialog_description", "exit_dialog_button", false);
                dialog.OnOkCallback += Application.Quit;
            }
        }

        public void ShowWarning(string message, float delay = -1)
        {
            GetScreenMessage(s => s.ShowWarning(message, delay));
        }

        public void ShowMessage(string message)
        {
            GetScreenMessage(s => s.ShowMessage(message));
        }

        public void ShowConnection(bool connecting)
        {
            GetScreenMessage(s => s.ShowConnection(connecting));
        }

        /// <summary>
        /// Applies only when priority is at least the stored one, and the stored priority never
        /// decreases. E.g. after (true, 5), a call with (false, 3) is ignored but (false, 5)
        /// applies.
        /// </summary>
        public void DisableBackButtonProcessing(bool value, int priority)
        {
            if (priority >= _priorityOfDisableBackButtonProcessing)
            {
                DisableBackButtonProcessing(value);
                _priorityOfDisableBackButtonProcessing = priority;
            }
        }

        #endregion
        #endregion

        #region IGuiManger methods

        /// <summary>
        /// Returns every view on the stack that is a T, bottom to top, as a new list.
        /// </summary>
        public IEnumerable<T> GetAll<T>() where T : class
        {
            List<T> res = new List<T>();

            foreach (var vo in _guiStack)
            {
                var t = vo.View as T;
                if (t != null)
                {
                    res.Add(t);
                }
            }

            return res;
        }

        public T TryGet<T>() where T : class, IGuiView
        {
            return GetFromStack<T>();
        }

        public void TryGet<T>(Action<T> callback) where T : class, IGuiView
        {
            T window = GetFromStack<T>();

            if (window != null)
            {
                callback(window);
            }
        }

        public IGuiView TryGet(Type typeToGet)
        {
            return GetFromStack(typeToGet);
        }
        
        #endregion

        /// <summary>
        /// Pairs a stacked view with the mode it was shown in; the mode drives the
        /// IsDialog/IsScreen checks.
        /// </summary>
        public class DisplayVO
        {
            public DisplayVO(IGuiView view, DisplayMode displayMode)
            {
                View = view;
                DisplayMode = displayMode;
            }

            public IGuiView View { get; internal set; }

            public DisplayMode DisplayMode { get; internal set; }
        }


        /// <summary>
        /// Closes every entry whose view is a T, not just the first.
        /// </summary>
        public void Close<T>() where T : IGuiView
        {
            CloseInStack(vo => vo.View is T);
        }

        /// <summary>
        /// True when any stacked view is a GuiController in its own canvas.
        /// </summary>
        public bool HasOpenWindows()
        {
            foreach (var window in _guiStack)
            {
                IView view = window.View;

                if (view is GuiController && ((GuiController)view).InOwnCanvas())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Hidden dialogs still count.
        /// </summary>
        public bool ModalWindowOpened()
        {
            foreach (var window in _guiStack)
            {
                if (window.IsDialog())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Shared dimming view for all open dialogs; null while no dialog needs it.
        /// </summary>
        protected GameObject _modal;

        /// <summary>
        /// Floors at 0, so an empty stack or only negative orders give 0.
        /// </summary>
        public int GetCurrentMaxSortingOrder()
        {
            var maxSortingOrder = 0;
            foreach (var item in _guiStack)
            {
                maxSortingOrder = Math.Max(maxSortingOrder, item.View.SortingOrder);
            }
            return maxSortingOrder;
        }
    }
}
