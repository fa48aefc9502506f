/*
 * Runs the battle side of the tutorial: methods tagged ActionHandler act on the running battle at
 * once, SkipHandler methods subscribe to battle, GUI or game-state events and call FireSkipAction
 * when their condition is met, and the DefferedHandler method hooks the action-executed event to
 * hide the arrow. Most battle access goes through State.instance.eventHandler cast to
 * BattleVisualizer, and when there is no battle or it is not a BattleVisualizer the handler does
 * nothing. Each skip handler records what it waits for in an awaiting field or flag.
 * ClearSkipEvents and ClearDefferedEvents use these records to detach whatever is still
 * subscribed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Elravan.Log;
using Evtedor.Battle;
using Evtedor.Gui.Controllers;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Views.Common;
using evtedor.battle;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Elravan.Common;
using RSG;
using UnityEngine;
using Time = UnityEngine.Time;

namespace Evtedor.Tutorial.Helpers
{
    public class BattleHelper : BaseHelper
    {
        readonly ISharedLogic _logic;
        /// <summary>
        /// True while GameStateManagerOnSwitchBattleComplete is attached to SwitchComplete.
        /// ClearSkipEvents checks it to know it must detach the handler.
        /// </summary>
        bool _switchUsed;
        /// <summary>
        /// Disposed and reset to null in ClearDefferedEvents.
        /// </summary>
        ITickEvent _tick;
        private IGuiManager _guiManager;

        public BattleHelper(IDataCenter dataCenter, ISharedLogic logic, IGuiManager guiManager) : base(dataCenter)
        {
            _logic = logic;
            _guiManager = guiManager;
        }

        #region DefferedEvents

        /// <summary>
        /// Attaches OnActionExecuted so that each successful battle action hides the arrow. The
        /// handler does not detach itself; it stays attached until ClearDefferedEvents removes it.
        /// </summary>
        [DefferedHandler(TutorSkipActionType.BattleActionDone)]
        protected void DefferedBattleActionDone(string value, Dictionary<string, string> additionalParams)
        {
            if (State.instance != null)
            {
                var visualizer = State.instance.eventHandler as BattleVisualizer;
                if (visualizer != null) visualizer.BattleTool.ActionExecuted += OnActionExecuted;
            }
        }

        #endregion

        #region StartEvents

        /// <summary>
        /// value must be "true" or "false", because bool.Parse throws on anything else. The static
        /// EnableClick flag is set only while a battle State exists.
        /// </summary>
        [ActionHandler(TutorStartActionType.SetEnableActions)]
        protected void SetEnableActions(string value, Dictionary<string, string> additionalParams)
        {
            if (State.instance != null)
                ScreenBattleGroup.EnableClick = bool.Parse(value);
        }

        [ActionHandler(TutorStartActionType.TimeScale)]
        protected void TimeScale(string value, Dictionary<string, string> additionalParams)
        {
            // float.Parse uses the invariant culture and throws on text it cannot read, for example
            // "0,5" instead of "0.5".
            Time.timeScale = float.Parse(value, CultureInfo.InvariantCulture);
            // A scale of zero, or anything below float.Epsilon, also releases the current
            // visualizer's battle tool.
            if (Time.timeScale < float.Epsilon)
            {
                var visualizer = State.instance.eventHandler as BattleVisualizer;
                if (visualizer != null) visualizer.BattleTool.Release();
            }
        }

        /// <summary>
        /// Only a Success result hides the arrow. Other click results leave it shown.
        /// </summary>
        void OnActionExecuted(BattleAction battleAction, BattleActionClickResult result, int i)
        {
            if (result == BattleActionClickResult.Success)
                HideBattleArrow(string.Empty, null);
        }

        [ActionHandler(TutorStartActionType.AttackNpc)]
        protected void AttackNpc(string value, Dictionary<string, string> additionalParams)
        {
            // value is an open cell id. The battle against that cell's NPC map starts only in the
            // callback, after the tutorial battle coins command has run.
            _logic.Commands.AddTutorialBattleCoins(() => { GameStateManager.StartCellBattle(value, _dataCenter.GlobalMapModel.GetOpenCell(value).NpcMapId); });
        }

        [ActionHandler(TutorStartActionType.GotoMine)]
        protected void GotoMine(string value, Dictionary<string, string> additionalParams)
        {
            // value is either the LastCapturedCell marker or a cell id. With the marker,
            // additionalParams must hold "lastCapturedSellType", otherwise the dictionary lookup
            // throws.
            if (value == LastCapturedCell)
            {
                var playerCellId = _dataCenter.GlobalMapModel.GetLastCapturedCell(additionalParams["lastCapturedSellType"]);
                // A null cell id means no captured cell of that type exists. The error is logged
                // and no transition happens.
                if (playerCellId != null)
                    GameStateManager.GoToMine(_dataCenter.GlobalMapModel.GetOpenCell(playerCellId).PlayerMapId, playerCellId);
                else
                    Tracer.LogError("cant find LastCapturedObject with type " + additionalParams["lastCapturedSellType"], TagType.TUTORIAL);
            }
            else
                GameStateManager.GoToMine(_dataCenter.GlobalMapModel.GetOpenCell(value).PlayerMapId, value);
        }

        [ActionHandler(TutorStartActionType.LockBattleActions)]
        protected void LockBattleActions(string value, Dictionary<string, string> additionalParams)
        {
            if (State.instance != null)
            {
                var visualizer = State.instance.eventHandler as BattleVisualizer;
                // value must parse with bool.Parse. While the flag is true, the battle tool is
                // locked against battle actions.
                if (visualizer != null) visualizer.BattleTool.LockBattleActions = bool.Parse(value);
            }
        }

        [ActionHandler(TutorStartActionType.HighlightBattleMapItemOn)]
        protected void HighlightObject(string value, Dictionary<string, string> additionalParams)
        {
            if (State.instance != null)
            {
                var visualizer = State.instance.eventHandler as BattleVisualizer;
                // value is the battle map item id and must parse as an int. The same id is passed
                // with false to remove the highlight.
                if (visualizer != null) visualizer.HighlightMapItem(int.Parse(value), true);
            }
        }

        [ActionHandler(TutorStartActionType.HighlightBattleMapItemOff)]
        protected void UnHighlightObject(string value, Dictionary<string, string> additionalParams)
        {
            if (State.instance != null)
            {
                var visualizer = State.instance.eventHandler as BattleVisualizer;
                if (visualizer != null) visualizer.HighlightMapItem(int.Parse(value), false);
            }
        }

        [ActionHandler(TutorStartActionType.DoBattleAction)]
        protected void DoBattleAction(string value, Dictionary<string, string> additionalParams)
        {
            if (State.instance != null)
            {
                var visualizer = State.instance.eventHandler as BattleVisualizer;
                if (visualizer != null)
                {
                    // The current lock is saved and then cleared, so the scripted click goes
                    // through even when the player's actions are locked. It is put back right
                    // after the click.
                    var lockBattleActions = visualizer.BattleTool.LockBattleActions;
                    visualizer.BattleTool.LockBattleActions = false;
                    // centerX and centerY are parsed with the invariant culture and are required
                    // keys; if either is missing, the lookup throws.
                    visualizer.BattleTool.OnClick(new Vector2(float.Parse(additionalParams["centerX"], CultureInfo.InvariantCulture), float.Parse(additionalParams["centerY"], CultureInfo.InvariantCulture)));
                    visualizer.BattleTool.LockBattleActions = lockBattleActions;
                }
            }
        }

        [ActionHandler(TutorStartActionType.ShowBattleArrow)]
        protected void ShowBattleArrow(string value, Dictionary<string, string> additionalParams)
        {
            if (State.instance != null)
            {
                var visualizer = State.instance.eventHandler as BattleVisualizer;
                if (visualizer != null)
                {
                    Vector3 position;
                    // An "ArrowGetPositionMethod" entry names a parameterless, non-public instance
                    // method of this class that returns a Vector3, such as
                    // GetCenterOfFirstDeployZone. GetMethod returns null for an unknown name, and
                    // Invoke then throws.
                    if (additionalParams.ContainsKey("ArrowGetPositionMethod"))
                    {
                        var getArrowPositionMethodName = additionalParams["ArrowGetPositionMethod"];
                        position = (Vector3)GetType().GetMethod(getArrowPositionMethodName, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, new object[] {});
                    }
                    else
                    {
                        var z = 0f;
                        if (additionalParams.ContainsKey("arrowZ")) z = float.Parse(additionalParams["arrowZ"], CultureInfo.InvariantCulture);
                        // Map coordinates go to x and z, with arrowZ as the height. For example,
                        // arrowX=3 and arrowY=5 with no arrowZ give (3, 0, 5).
                        position = new Vector3(float.Parse(additionalParams["arrowX"], CultureInfo.InvariantCulture), z, float.Parse(additionalParams["arrowY"], CultureInfo.InvariantCulture));
                    }


                    visualizer.ShowArrow(position, -90);
                }
            }
        }

        /// <summary>
        /// Reached only by reflection from ShowBattleArrow. It returns Vector3.zero when there is
        /// no battle visualizer.
        /// </summary>
        Vector3 GetCenterOfFirstDeployZone()
        {
            if (State.instance != null)
            {
                var visualizer = State.instance.eventHandler as BattleVisualizer;
                if (visualizer != null)
                    return visualizer.GetCenterOfFirstDeployZone();
            }

            return Vector3.zero;
        }

        /// <summary>
        /// Also called from OnActionExecuted with an empty value and null parameters, which this
        /// method ignores.
        /// </summary>
        [ActionHandler(TutorStartActionType.HideBattleArrow)]
        protected void HideBattleArrow(string value, Dictionary<string, string> additionalParams)
        {
            if (State.instance != null)
            {
                var visualizer = State.instance.eventHandler as BattleVisualizer;
                if (visualizer != null) visualizer.HideArrow();
            }
        }

        #endregion


        #region SkipEvents

        [SkipHandler(TutorSkipActionType.SwitchComplete)]
        protected void SwitchComplete(string value, Dictionary<string, string> additionalParams)
        {
            // One-shot: GameStateManagerOnSwitchBattleComplete detaches itself when it fires. The
            // flag lets ClearSkipEvents detach it if it never fires.
            GameStateManager.SwitchComplete += GameStateManagerOnSwitchBattleComplete;
            _switchUsed = true;
        }

        [SkipHandler(TutorSkipActionType.ObjectDestroyed)]
        protected void ObjectDestroyed(string value, Dictionary<string, string> additionalParams)
        {
            if (State.instance != null)
            {
                var visualizer = State.instance.eventHandler as BattleVisualizer;
                if (visualizer != null)
                {
                    // value is the def id of the object to wait for. Without a visualizer nothing
                    // is subscribed, so this skip will not fire from here.
                    _awaitingObjectDestroyed = value;
                    visualizer.OnObjectDestroyed += OnObjectDestroyed;
                }
            }
        }

        protected void OnObjectDestroyed(string def, int id)
        {
            // Destructions of other defs are ignored. After a match the handler fires once and
            // then detaches itself through CleanObjectDestroyed.
            if (_awaitingObjectDestroyed == def)
            {
                FireSkipAction();
                CleanObjectDestroyed();
            }
        }

        protected void CleanObjectDestroyed()
        {
            _awaitingObjectDestroyed = null;
            if (State.instance != null)
            {
                var visualizer = State.instance.eventHandler as BattleVisualizer;
                if (visualizer != null) visualizer.OnObjectDestroyed -= OnObjectDestroyed;
            }
        }

        [SkipHandler(TutorSkipActionType.AllSquadsSelectedByGroup)]
        protected void AllSquadsSelectedByGroup(string value, Dictionary<string, string> additionalParams)
        {
            // The event comes from the battle screen. If that screen is not open, nothing is
            // subscribed and the flag stays false.
            var screenBattle = _guiManager.TryGet<ScreenBattle>();
            if(screenBattle != null)
            {
                screenBattle.OnAllSquadsSelectedByGroup += OnAllSquadsSelectedByGroup;
                _awaitingAllSquadsSelectedByGroup = true;                
            }
        }

        protected void OnAllSquadsSelectedByGroup()
        {
            FireSkipAction();
            CleanAllSquadsSelectedByGroup();
        }

        protected void CleanAllSquadsSelectedByGroup()
        {
            // The flag is reset only when the screen is still found. If the screen has already
            // closed, the flag stays true.
            var screenBattle = _guiManager.TryGet<ScreenBattle>();
            if(screenBattle != null)
            {
                screenBattle.OnAllSquadsSelectedByGroup -= OnAllSquadsSelectedByGroup;
                _awaitingAllSquadsSelectedByGroup = false;
            }
        }

        [SkipHandler(TutorSkipActionType.CurrentLocation)]
        protected void CurrentLocation(string value, Dictionary<string, string> additionalParams)
        {
            // An empty value returns without subscribing, so this skip never fires.
            if (string.IsNullOrEmpty(value)) return;
            // value lists GameState names separated by '|', for example "A|B". Enum.Parse is
            // case-sensitive, and a bad name is rethrown with that name in the message.
            var souces = value.Split('|');
            List<GameState> states = new List<GameState>();
            foreach (var state in souces)
                try
                {
                    states.Add((GameState) Enum.Parse(typeof(GameState), state));
                } 
                catch (Exception e)
                { throw new Exception("CurrentLocation skip action argument should be GameState but was " + state + " " + e); }

            // If the current state is already a target, the skip fires at once and no subscription
            // is made.
            if (states.Contains(GameStateManager.GameState))
            {
                FireSkipAction();
                return;
            }
            _targetStates = states;
            GameStateManager.GameStateChanged += GameStateManagerOnGameStateChanged;
        }

        void GameStateManagerOnGameStateChanged(GameState gameState)
        {
            // Leaves target states are ignored. On the first target state the list is cleared and
            // the handler detaches before firing, so it fires once.
            if (_targetStates.Contains(gameState))
            {
                _targetStates = null;
                GameStateManager.GameStateChanged -= GameStateManagerOnGameStateChanged;
                FireSkipAction();
            }
        }

        void GameStateManagerOnSwitchBattleComplete(BattleVisualizer visualizer)
        {
            // The handler detaches itself and clears _switchUsed before firing, so a later switch
            // will not fire the skip again.
            GameStateManager.SwitchComplete -= GameStateManagerOnSwitchBattleComplete;
            _switchUsed = false;
            FireSkipAction();
        }

        [SkipHandler(TutorSkipActionType.BattleEnd)]
        protected void BattleEnd(string value, Dictionary<string, string> additionalParams)
        {
            if (State.instance != null)
            {
                var visualizer = State.instance.eventHandler as BattleVisualizer;
                if (visualizer != null) visualizer.BattleEnded += OnBattleEnded;
            }
        }

        /// <summary>
        /// Detaches from whatever visualizer is current when the battle ends, then fires the skip.
        /// </summary>
        void OnBattleEnded()
        {
            if (State.instance != null)
            {
                var visualizer = State.instance.eventHandler as BattleVisualizer;
                if (visualizer != null) visualizer.BattleEnded -= OnBattleEnded;
            }

            FireSkipAction();
        }

        [SkipHandler(TutorSkipActionType.BattleActionDone)]
        protected void BattleActionDone(string value, Dictionary<string, string> additionalParams)
        {
            if (State.instance != null)
            {
                var visualizer = State.instance.eventHandler as BattleVisualizer;
                if (visualizer != null)
                {
                    visualizer.BattleTool.ActionExecuted += BattleToolOnActionExecuted;
                    // value is the battle action name to wait for. Null or empty accepts any
                    // successful action.
                    _awaitingBattleAction = value;
                }
            }
        }

        void BattleToolOnActionExecuted(BattleAction battleAction, BattleActionClickResult result, int i)
        {
            // Both conditions must hold. For example, with _awaitingBattleAction "X", a successful
            // action named "Y" is ignored, a failed "X" is ignored, and a successful "X" fires the
            // skip.
            if (result == BattleActionClickResult.Success
                && (string.IsNullOrEmpty(_awaitingBattleAction) || _awaitingBattleAction == battleAction.Name))
            {
                if (State.instance != null)
                {
                    var visualizer = State.instance.eventHandler as BattleVisualizer;
                    if (visualizer != null) visualizer.BattleTool.ActionExecuted -= BattleToolOnActionExecuted;
                }

                FireSkipAction();
                _awaitingBattleAction = null;
            }
        }

        #endregion

        /// <summary>
        /// Undoes DefferedBattleActionDone's subscription and disposes the tick.
        /// </summary>
        public override void ClearDefferedEvents()
        {
            if (State.instance != null)
            {
                var visualizer = State.instance.eventHandler as BattleVisualizer;
                if (visualizer != null) visualizer.BattleTool.ActionExecuted -= OnActionExecuted;
            }

            if (_tick != null)
            {
                _tick.Dispose();
                _tick = null;
            }
        }

        /// <summary>
        /// Each block undoes one kind of skip subscription and is guarded by its own pending
        /// marker. The visualizer block is the exception: it detaches both battle handlers whenever
        /// a battle visualizer exists.
        /// </summary>
        public override void ClearSkipEvents()
        {
            if (_switchUsed)
            {
                GameStateManager.SwitchComplete -= GameStateManagerOnSwitchBattleComplete;
                _switchUsed = false;
            }

            if (State.instance != null)
            {
                var visualizer = State.instance.eventHandler as BattleVisualizer;
                if (visualizer != null)
                {
                    visualizer.BattleTool.ActionExecuted -= BattleToolOnActionExecuted;
                    _awaitingBattleAction = null;
                    visualizer.BattleEnded -= OnBattleEnded;
                }
            }

            if (_targetStates != null)
            {
                _targetStates = null;
                GameStateManager.GameStateChanged -= GameStateManagerOnGameStateChanged;
            }

            if (!string.IsNullOrEmpty(_awaitingObjectDestroyed))
                CleanObjectDestroyed();

            if (_awaitingAllSquadsSelectedByGroup)
                CleanAllSquadsSelectedByGroup();
        }
        
        /// <summary>
        /// Def id awaited by OnObjectDestroyed. Null or empty means no destruction subscription is
        /// pending.
        /// </summary>
        protected string _awaitingObjectDestroyed;
        /// <summary>
        /// True while OnAllSquadsSelectedByGroup is attached to the battle screen.
        /// </summary>
        protected bool _awaitingAllSquadsSelectedByGroup;
        /// <summary>
        /// Not null exactly while GameStateManagerOnGameStateChanged is attached. ClearSkipEvents
        /// uses this to decide whether to detach it.
        /// </summary>
        List<GameState> _targetStates;
        /// <summary>
        /// Action name that BattleToolOnActionExecuted waits for. Null or empty matches any
        /// successful action.
        /// </summary>
        string _awaitingBattleAction;
    }
}
