/*
 * Maps tutorial step actions onto the game's GUI: handlers tagged with ActionHandler change
 * screens, buttons, dialogs and map bubbles, and handlers tagged with SkipHandler wait for a GUI
 * condition and then call FireSkipAction. Every handler takes a string value, often a boolean or a
 * type name, and an optional dictionary of extra parameters. Each skip handler either fires at
 * once when its condition already holds or subscribes to an event or starts a coroutine and fires
 * later. The fields record which subscriptions are pending, so that the handlers and
 * ClearSkipEvents can remove them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Elravan.Gui;
using Elravan.Log;
using Evtedor.Fx.Chest;
using Evtedor.Gui;
using Evtedor.Gui.Canvases;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.Heroes.Select;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Tutorial.Utilites;
using Evtedor.Views.Common;
using UnityEngine;
using UnityEngine.Events;
using Evtedor.Common;

namespace Evtedor.Tutorial.Helpers
{
    public class GuiHelper : BaseHelper
    {
        private readonly ISharedLogic _sharedLogic;
        private readonly IGuiManager _guiManager;
        /// <summary>
        /// Button names from the last ButtonTap skip, kept unprocessed so that removal can map them
        /// through the name processor again; null when no skip listeners are registered.
        /// </summary>
        private string[] _skipButtonNames;
        private ButtonNameProcessor _buttonNameProcessor;
        /// <summary>
        /// Modal watched by CloseChest; non-null only while its Disposed event still carries
        /// OnUiEffectModalDisposed.
        /// </summary>
        private UiEffectModal _modal;
        /// <summary>
        /// True only while OnGuiStackChanged is subscribed on behalf of AllWindowsClosed;
        /// ClearSkipEvents uses it to decide whether to unsubscribe.
        /// </summary>
        private bool _awatingAllWindowClosed;
        /// <summary>
        /// Mode awaited by the LocationMode skip; null means no LocationModeChanged subscription is
        /// pending.
        /// </summary>
        private LocationMode? _awatingLocationMode;

        public GuiHelper(IGuiManager guiManager, IDataCenter dataCenter, ISharedLogic sharedLogic, ButtonNameProcessor buttonNameProcessor) : base(dataCenter)
        {
            _guiManager = guiManager;
            _sharedLogic = sharedLogic;
            _buttonNameProcessor = buttonNameProcessor;
        }

        [ActionHandler(TutorStartActionType.LockAllButtons)]
        protected void LockAllButtons(string value, Dictionary<string, string> additionalParams)
        {
            // bool.Parse accepts only "true" or "false" in any letter case and throws
            // FormatException otherwise; "true" locks, so the enable flags below get the inverted
            // value.
            bool isLock = bool.Parse(value);
            ButtonsController.Instance.SetAllButtonsEnabled(!isLock);
            ButtonsController.Instance.SetNewButtonEnableStatus(!isLock);
            _guiManager.DisableBackButtonProcessing(isLock, 1);
        }

        [ActionHandler(TutorStartActionType.LockSwipe)]
        protected void LockSwipe(string value, Dictionary<string, string> additionalParams)
        {
            // TryGet with a callback runs the lambda against the battle screen; "true" disables
            // squad swiping.
            _guiManager.TryGet<ScreenBattle>((heroes) =>
            {
                heroes.SquadSwipeEnabled = !bool.Parse(value);
            });
        }
        
        [ActionHandler(TutorStartActionType.ClearBattleSelection)]
        protected void ClearBattleSelection(string value, Dictionary<string, string> additionalParams)
        {
            _guiManager.TryGet<ScreenBattle>((heroes) =>
            {
                heroes.DeselectGroup();
            });
        }

        [ActionHandler(TutorStartActionType.SetHeroToBoost)]
        protected void SetHeroToBoost(string value, Dictionary<string, string> additionalParams)
        {
            // The value and extra parameters are ignored; the dialog is always initialised on the
            // Boost tab with the same fixed arguments.
            _guiManager.TryGet<BoostHeroDialog>((heroesDialog) =>
            {
                heroesDialog.Init(0, BoostHeroDialog.DialogTab.Boost, null);
            });
        }

        [ActionHandler(TutorStartActionType.HighlightAdvice)]
        protected void HighlightAdvice(string value, Dictionary<string, string> additionalParams)
        {
            _guiManager.TryGet<ScreenMain>((main) =>
            {
                main.TaskList.HiglightAdvice(bool.Parse(value));
            });
        }

        [ActionHandler(TutorStartActionType.CloseChect)]
        protected void CloseChect(string value, Dictionary<string, string> additionalParams)
        {
            // FindObjectOfType returns one active ChestController, if any; destroying its whole
            // GameObject removes the chest view, and Unity performs the destruction after the
            // current frame's update.
            var controller = UnityEngine.Object.FindObjectOfType<ChestController>();
            if (controller != null)
            {
                UnityEngine.Object.Destroy(controller.gameObject);
            }
        }

        [ActionHandler(TutorStartActionType.CloseGui)]
        protected void CloseGui(string value, Dictionary<string, string> additionalParams)
        {
            // The value must be a type name that Type.GetType can resolve, usually
            // assembly-qualified unless the type is in the calling assembly or mscorlib; otherwise
            // it returns null.
            System.Type type = System.Type.GetType(value);
            var gui = _guiManager.TryGet(type);
            if (gui != null)
            {
                _guiManager.Close(gui);
            }
        }

        [ActionHandler(TutorStartActionType.CloseGuiExcept)]
        protected void CloseGuiExcept(string value, Dictionary<string, string> additionalParams)
        {
            // Value is a comma-separated list of type names, e.g. "A,B" yields two types; each
            // piece is resolved as given, so spaces after commas stay part of the name.
            var valArr = value.Split(',');
            var result = new List<System.Type>();
            foreach (var typeName in valArr)
            {
                result.Add(System.Type.GetType(typeName));
            }

            _guiManager.CloseAllExcept(result, false);
        }

        [ActionHandler(TutorStartActionType.SureGui)]
        protected void SureGui(string value, Dictionary<string, string> additionalParams)
        {
            System.Type type = System.Type.GetType(value);
            var gui = _guiManager.TryGet(type);
            // Only shows the GUI when it is not already open; an existing instance is left as is
            // and its Method is not invoked.
            if (gui == null)
            {
                DisplayMode displayMode = DisplayMode.DialogAddFront;
                string stringDisplayMode;
                if (additionalParams != null && additionalParams.TryGetValue("DisplayMode", out stringDisplayMode))
                {
                    // The optional DisplayMode parameter is parsed case-insensitively; without it
                    // the GUI is added in front as a dialog.
                    displayMode = (DisplayMode)System.Enum.Parse(typeof(DisplayMode), stringDisplayMode, true);
                }

                gui = _guiManager.Show(type, null, displayMode, true);
                if (gui != null)
                {
                    string methodName;
                    if (additionalParams != null && additionalParams.TryGetValue("Method", out methodName))
                    {
                        // Looks up a public, parameterless instance method by the name given in
                        // the Method parameter; overloads taking arguments are not matched.
                        MethodInfo method = gui.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance, null, System.Type.EmptyTypes, null);
                        if (method != null)
                        {
                            try
                            {
                                // Reflection wraps exceptions thrown by the target in
                                // TargetInvocationException; the catch turns it into a plain
                                // Exception whose message includes the full inner text.
                                method.Invoke(gui, null);
                            }
                            catch (Exception ex)
                            {
                                throw new Exception("Can't call " + methodName + " " + ex.ToString());
                            }
                        }
                        else
                        {
                            Tracer.LogWarning(string.Format("Can't find method {0} in object {1}", methodName, value), TagType.Tutorial);
                        }
                    }
                }
                else
                {
                    // Copies the parameter values only to build the error message, e.g. values
                    // "DialogAddFront" and "Init" give "DialogAddFront,Init".
                    string[] dict = new string[additionalParams != null ? additionalParams.Values.Count : 0];
                    if (additionalParams != null)
                    {
                        additionalParams.Values.CopyTo(dict, 0);
                    }
                    Tracer.LogError(string.Format("Can't show Gui: {0} with params {1}", value, string.Join(",", dict)), TagType.Tutorial);
                }
            }
        }

        [ActionHandler(TutorStartActionType.LockScroll)]
        protected void LockScroll(string value, Dictionary<string, string> additionalParams)
        {
            IEnumerable<IScrollLockable> guis = _guiManager.GetAll<IScrollLockable>();
            foreach (IScrollLockable gui in guis)
            {
                // The value is parsed inside the loop, so when no IScrollLockable GUI is open a
                // malformed value is never parsed and no exception occurs.
                bool lockScroll = bool.Parse(value);
                gui.LockScroll(lockScroll);
            }
        }

        [ActionHandler(TutorStartActionType.LockToggles)]
        protected void LockToggles(string value, Dictionary<string, string> additionalParams)
        {
            // Asks the manager for a GUI by the interface type and casts it; when nothing matches,
            // an error is logged instead of throwing.
            var topGui = _guiManager.TryGet(typeof(ITogglesLockable)) as ITogglesLockable;
            if (topGui != null)
            {
                bool lockToggles = bool.Parse(value);
                topGui.LockToggles(lockToggles);
            }
            else
            {
                Tracer.LogError("Can't lock any toggles at any screen of the gui stack", TagType.Tutorial);
            }
        }

        [ActionHandler(TutorStartActionType.ShowCarouselItem)]
        protected void ShowCarouselItem(string value, Dictionary<string, string> additionalParams)
        {
            // Does nothing when the hero select screen is not open; the value is passed through as
            // the item identifier.
            ScreenHeroSelect heroSelect = _guiManager.TryGet<ScreenHeroSelect>();
            if (heroSelect != null)
            {
                heroSelect.ShowItem(value);
            }
        }

        [ActionHandler(TutorStartActionType.ShowMarketItem)]
        protected void ShowMarketItem(string value, Dictionary<string, string> additionalParams)
        {
            ScreenMarket market = _guiManager.TryGet<ScreenMarket>();
            if (market != null)
            {
                market.ShowItem(value);
            }
        }

        [ActionHandler(TutorStartActionType.ShowMarketTab)]
        protected void ShowMarketTab(string value, Dictionary<string, string> additionalParams)
        {
            // The value is handed to the market's Init, so the tab is chosen by whatever string
            // the step supplies.
            ScreenMarket market = _guiManager.TryGet<ScreenMarket>();
            if (market != null)
            {
                market.Init(value);
            }
        }

        [ActionHandler(TutorStartActionType.DisableSkipChestAnimation)]
        protected void DisableSkipChestAnimation(string value, Dictionary<string, string> additionalParams)
        {
            // Set on the type rather than on an instance, so it stays in effect for later chests
            // until a step sets it again.
            ChestController.DisableSkipAnimation = bool.Parse(value);
        }

        [ActionHandler(TutorStartActionType.DisableBadges)]
        protected void DisableBadges(string value, Dictionary<string, string> additionalParams)
        {
            // Unlike the battle setters below, a missing screen is logged as a warning here.
            ScreenLocal screenMain = _guiManager.TryGet<ScreenLocal>();
            if (screenMain != null)
            {
                screenMain.SetDisableBadges(bool.Parse(value));
            }
            else
            {
                Tracer.LogWarning("tutorial DisableBadges: ScreenMain not found!", TagType.Tutorial);
            }
        }

        [ActionHandler(TutorStartActionType.SetScreenBattleRetreatButtonVisible)]
        protected void SetScreenBattleRetreatButtonVisible(string value, Dictionary<string, string> additionalParams)
        {
            // Each of these battle screen setters silently does nothing when the battle screen is
            // not open.
            ScreenBattle screenBattle = _guiManager.TryGet<ScreenBattle>();
            if (screenBattle != null)
            {
                screenBattle.SetRetreatButtonVisible(bool.Parse(value));
            }
        }

        [ActionHandler(TutorStartActionType.SetScreenBattleTimerBlockVisible)]
        protected void SetScreenBattleTimerBlockVisible(string value, Dictionary<string, string> additionalParams)
        {
            ScreenBattle screenBattle = _guiManager.TryGet<ScreenBattle>();
            if (screenBattle != null)
            {
                screenBattle.SetTimerBlockVisible(bool.Parse(value));
            }
        }

        [ActionHandler(TutorStartActionType.SetScreenBattleHelpTextVisible)]
        protected void SetScreenBattleHelpTextVisible(string value, Dictionary<string, string> additionalParams)
        {
            ScreenBattle screenBattle = _guiManager.TryGet<ScreenBattle>();
            if (screenBattle != null)
            {
                screenBattle.SetHelpTextVisible(bool.Parse(value));
            }
        }

        [ActionHandler(TutorStartActionType.SetForceHideSpeedUpButton)]
        protected void SetForceHideSpeedUpButton(string value, Dictionary<string, string> additionalParams)
        {
            ScreenBattle screenBattle = _guiManager.TryGet<ScreenBattle>();
            if (screenBattle != null)
            {
                screenBattle.SetForceHideSpeedUpButton(bool.Parse(value));
            }
        }

        [ActionHandler(TutorStartActionType.BeforeButtonTap)]
        protected void BeforeButtonTap(string value, Dictionary<string, string> additionalParams)
        {
            // The extra parameters must contain BeforeButtonTapMethod, or the indexer throws
            // KeyNotFoundException; the named method is looked up among this helper's non-public
            // instance methods.
            string method = additionalParams["BeforeButtonTapMethod"];
            var methodInfo = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic);
            // CreateDelegate requires the method to be parameterless and return void to fit
            // Action; it throws if the method was not found or its signature differs.
            var action = (Action)Delegate.CreateDelegate(typeof(Action), this, methodInfo);
            var addParams = new AdditionalParams(additionalParams);
            // The value is a tutorial button name translated by the name processor, the same
            // translation the skip handlers use.
            ButtonsController.Instance.AddBeforeClickButtonListener(_buttonNameProcessor.GetName(value), action, addParams);
        }

        [ActionHandler(TutorStartActionType.SetBubblesInteractable)]
        protected void SetBubblesInteractable(string value, Dictionary<string, string> additionalParams)
        {
            // Applies the same flag to both the global map view and the clan global map view.
            _dataCenter.GlobalMapView.SetBubblesInteractable(bool.Parse(value));
            _dataCenter.ClanGlobalMapView.SetBubblesInteractable(bool.Parse(value));
        }

        [ActionHandler(TutorStartActionType.ForbidToCloseTooltips)]
        protected void ForbidToCloseTooltips(string value, Dictionary<string, string> additionalParams)
        {
            // Only tooltips returned at this moment are changed; tooltips opened later keep their
            // own setting.
            List<HelpTooltip> helpTooltips = ButtonsController.Instance.TryGetHelpTooltips();
            foreach (HelpTooltip helpTooltip in helpTooltips)
            {
                helpTooltip.CloseForbidden = bool.Parse(value);
            }
        }
        
        [ActionHandler(TutorStartActionType.SetBubbleInteractable)]
        protected void SetBubbleInteractable(string value, Dictionary<string, string> additionalParams)
        {
            // The raw value is passed on unparsed, unlike the boolean bubble setter above.
            _dataCenter.GlobalMapView.SetBubbleInteractable(value);
        }
        
        [ActionHandler(TutorStartActionType.SetSquadsSwipeTipActive)]
        protected void SetSquadsSwipeTipActive(string value, Dictionary<string, string> additionalParams)
        {
            ScreenBattle screenBattle = _guiManager.TryGet<ScreenBattle>();
            if (screenBattle != null)
            {
                screenBattle.SetSquadsSwipeTipActive(bool.Parse(value));
            }
        }
        
        [ActionHandler(TutorStartActionType.BattleEndDialogHideAdditionalInfos)]
        protected void BattleEndDialogHideAdditionalInfos(string value, Dictionary<string, string> additionalParams)
        {
            // Static flags like this one and ForceDisable below persist beyond any single dialog
            // or button instance.
            BattleEndDialog.HideAdditionalInfos = bool.Parse(value);
        }

        [ActionHandler(TutorStartActionType.FacebookButtonDisable)]
        protected void FacebookButtonDisable(string value, Dictionary<string, string> additionalParams)
        {
            FacebookButton.ForceDisable = bool.Parse(value);
        }

        [SkipHandler(TutorSkipActionType.ButtonTap)]
        protected void ButtonTap(string value, Dictionary<string, string> additionalParams)
        {
            var addParams = new AdditionalParams(additionalParams);
            // Value is a '|'-separated list; e.g. "Play|Close" registers OnSkipButtonClick on both
            // processed names, and whichever is clicked first ends the wait.
            _skipButtonNames = value.Split('|');
            foreach (var name in _skipButtonNames)
            {
                var buttonName = _buttonNameProcessor.GetName(name);
                ButtonsController.Instance.AddButtonListener(buttonName, OnSkipButtonClick, addParams);
            }
        }

        [SkipHandler(TutorSkipActionType.WaitForAllTooltipsToClose)]
        protected void WaitForAllTooltipsToClose(string value, Dictionary<string, string> additionalParams)
        {
            var tooltips = ButtonsController.Instance.TryGetHelpTooltips();
            // If tooltips are open, the wait moves to a coroutine on the top canvas and the skip
            // fires later; otherwise it fires right away.
            if (tooltips.Count > 0)
            {
                TopCanvas.Instance.StartCoroutine(CheckTooltips());
                return;
            }

            FireSkipAction();
        }

        [SkipHandler(TutorSkipActionType.WaitForOpenChestQueueEnds)]
        protected void WaitForOpenChestQueueEnds(string value, Dictionary<string, string> additionalParams)
        {
            if (_dataCenter.OpenChestQueue.IsRunning)
            {
                TopCanvas.Instance.StartCoroutine(CheckOpenChestQueue());
                return;
            }

            FireSkipAction();
        }

        private IEnumerator CheckTooltips()
        {
            // WaitUntil checks its predicate once per frame, so the skip fires in the first frame
            // in which no tooltip is open.
            yield return new WaitUntil(() => !ButtonsController.Instance.FastCheckIfAnyTooltipOpened());

            FireSkipAction();
        }

        private IEnumerator CheckOpenChestQueue()
        {
            // Polls the open chest queue each frame until it stops running, the same pattern as
            // CheckTooltips.
            yield return new WaitUntil(() => !_dataCenter.OpenChestQueue.IsRunning);

            FireSkipAction();
        }

        [SkipHandler(TutorSkipActionType.CloseChest)]
        protected void CloseChest(string value, Dictionary<string, string> additionalParams)
        {
            // The found modal is stored so the Disposed subscription can be removed later by
            // DisposeUiEffectModal.
            _modal = _guiManager.TryGet<UiEffectModal>();
            if (_modal == null)
            {
                FireSkipAction();
                return;
            }

            _modal.Disposed += OnUiEffectModalDisposed;
        }

        [SkipHandler(TutorSkipActionType.AllWindowsClosed)]
        protected void AllWindowsClosed(string value, Dictionary<string, string> additionalParams)
        {
            // When windows are open, the flag is set before subscribing so that ClearSkipEvents
            // can undo the subscription if the step is cleared first.
            if (_guiManager.HasOpenWindows())
            {
                _awatingAllWindowClosed = true;
                _guiManager.OnGuiStackChanged += OnGuiStackChanged;
            }
            else
            {
                FireSkipAction();
            }
        }

        private void OnGuiStackChanged(IGuiView view, bool added)
        {
            // Runs after every stack change, whether a view was added or removed, and ignores the
            // flag; it reacts only once the stack has no open windows.
            if (!_guiManager.HasOpenWindows())
            {
                FireSkipAction();
                // Unsubscribing here means the skip fires once, even if the stack changes again
                // later.
                _awatingAllWindowClosed = false;
                _guiManager.OnGuiStackChanged -= OnGuiStackChanged;
            }
        }

        [SkipHandler(TutorSkipActionType.NotAPresentationMode)]
        protected void NotAPresentationMode(string value, Dictionary<string, string> additionalParams)
        {
            // If presentation mode is already off, the skip fires immediately; otherwise it waits
            // for the change event.
            if (_guiManager.IsPresentation)
            {
                Tracer.Log("_guiManager.IsPresentation, Sbsqr", TagType.Tutorial);
                _guiManager.PresentationModeChanged += OnGuiPresentationModeChanged;
            }
            else
            {
                Tracer.Log("!_guiManager.IsPresentation, Fire", TagType.Tutorial);
                FireSkipAction();
            }
        }

        private void OnGuiPresentationModeChanged(bool isPresentationMode)
        {
            // Events that switch presentation mode on are ignored; only leaving presentation mode
            // unsubscribes and fires.
            if (isPresentationMode)
                return;

            _guiManager.PresentationModeChanged -= OnGuiPresentationModeChanged;
            FireSkipAction();
        }

        [SkipHandler(TutorSkipActionType.LocationMode)]
        protected void LocationMode(string value, Dictionary<string, string> additionalParams)
        {
            // Enum.Parse here is case-sensitive and throws ArgumentException for a name that is
            // not a LocationMode member.
            var mode = (LocationMode)Enum.Parse(typeof(LocationMode), value);
            // The mode is compared first, so a location view already in the target mode skips at
            // once without subscribing.
            if (_dataCenter.LocationView.LocationMode != mode)
            {
                _awatingLocationMode = mode;
                _dataCenter.LocationView.LocationModeChanged += OnLocationModeChanged;
            }
            else
            {
                FireSkipAction();
            }
        }

        /// <summary>
        /// The mode passed to the event is compared with the awaited mode, so only a change to that
        /// mode ends the wait.
        /// </summary>
        protected void OnLocationModeChanged(LocationMode mode, Vector3 a)
        {
            // Comparing the nullable field with the mode is false when the field is null, so a
            // stale call after clearing does nothing.
            if (_awatingLocationMode == mode)
            {
                _awatingLocationMode = null;
                _dataCenter.LocationView.LocationModeChanged -= OnLocationModeChanged;
                FireSkipAction();
            }
        }

        private void OnUiEffectModalDisposed()
        {
            // Unsubscribes and forgets the modal before firing, so a second Disposed notification
            // cannot reach this handler.
            DisposeUiEffectModal();
            FireSkipAction();
        }

        private void OnSkipButtonClick()
        {
            // Guards against a second click after the names were cleared, so only the first click
            // fires the skip.
            if (_skipButtonNames == null || _skipButtonNames.Length == 0)
                return;

            foreach (var name in _skipButtonNames)
            {
                // Removal uses the names returned by the name processor, the same names ButtonTap
                // registered, so the listeners are removed.
                ButtonsController.Instance.RemoveButtonListener(_buttonNameProcessor.GetName(name), OnSkipButtonClick);
            }

            // Clearing the names also tells ClearSkipEvents that nothing is left to remove.
            _skipButtonNames = null;
            FireSkipAction();
        }

        /// <summary>
        /// Undoes each pending skip subscription recorded in the fields: button listeners, the
        /// modal's Disposed handler, the GUI stack wait and the location mode wait, and resets each
        /// record so a later call does nothing.
        /// </summary>
        public override void ClearSkipEvents()
        {
            if (_skipButtonNames != null)
            {
                foreach (var name in _skipButtonNames)
                {
                    ButtonsController.Instance.RemoveButtonListener(_buttonNameProcessor.GetName(name), OnSkipButtonClick);
                }
                _skipButtonNames = null;
            }

            DisposeUiEffectModal();

            if (_awatingAllWindowClosed)
            {
                _awatingAllWindowClosed = false;
                _guiManager.OnGuiStackChanged -= OnGuiStackChanged;
            }

            if (_awatingLocationMode != null)
            {
                _awatingLocationMode = null;
                _dataCenter.LocationView.LocationModeChanged -= OnLocationModeChanged;
            }
        }

        private void DisposeUiEffectModal()
        {
            // Null-checked so it can be called both from the Disposed handler and from
            // ClearSkipEvents in any order.
            if (_modal != null)
            {
                _modal.Disposed -= OnUiEffectModalDisposed;
                _modal = null;
            }
        }

        /// <summary>
        /// Private and parameterless, so it matches the non-public, instance and Action signature
        /// lookup that BeforeButtonTap performs.
        /// </summary>
        private void BeforeOpenCellAction()
        {
            // Sends a tutorial command through the shared logic; the null argument is passed as
            // is.
            _sharedLogic.Commands.AddTutorialOpenCellCoins(null);
        }

        //Я знаю, что это не совсем проходит по правилам TutorialHelper, но мне лень создавать новый хелпер для одного метода
        protected void BuildDockAction()
        {
            // Protected and parameterless, so BeforeButtonTap's non-public lookup can also bind it
            // as an Action.
            _sharedLogic.Commands.AddTutorialDockWoods(null);
        }

        /// <summary>
        /// Static helper that picks a button by tutorial name from a given list; a null list throws
        /// NullReferenceException.
        /// </summary>
        public static SpecialButton FindLastButtonWithName(string name, List<SpecialButton> buttonsList)
        {
            // Contains is an ordinal, case-sensitive substring match, so "Play" matches tutorial
            // names "Play" and "PlayBig"; buttons whose GameObject is inactive in the hierarchy
            // are left out.
            var list = buttonsList.FindAll(x => x.TutorialName.Contains(name) && x.gameObject.activeInHierarchy);
            if(list.Count>0)
            {
                //сортируем по имени этих кнопок для достижения стабильного результата на всех устройствах
                list.Sort((x,y) => string.Compare(x.name, y.name));
                // After sorting by GameObject name, the last entry is returned; e.g. matches named
                // "BtnA" and "BtnB" give "BtnB". No match returns null.
                return list.Last();
            }
            return null;
        }
    }
}
