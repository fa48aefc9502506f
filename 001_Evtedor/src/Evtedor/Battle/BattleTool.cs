/*
 * Routes map clicks to the currently selected battle action and counts how often each action
 * reports an execution. The constructor hands BattleAction two static callbacks. One records
 * actions through the shared logic's commands, but only when a logic object was supplied and a
 * battle is in progress. The other is CallExecuted, which raises ActionExecuted and then bumps the
 * per-name count. Clicks do nothing until Switch selects a tool, and they stop again after Release
 * or while LockBattleActions is set. Dispose clears BattleAction's static setup, the subscribers
 * and the counts.
 */
using Elravan.SharedLogic;
using evtedor.battle;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Evtedor.Battle
{
  public class BattleTool: IClickEventListener, IDisposable
  {
    public event Action<string, object[]> ActionSelected;

    public event Action<BattleAction, BattleActionClickResult, int> ActionExecuted;

    private BattleAction _currentTool;
    private readonly State _battleLogicState;
    private ISharedLogic _logic;

    //  reset container for each battle
    private Dictionary<string, int> _usedActions = new Dictionary<string, int>();

    public bool LockBattleActions { get; set; }

    public BattleTool(ISharedLogic logic, State battleLogicState)
    {
      _logic = logic;
      // When logic is null no recorder is passed, so RecordBattleAction never runs against a null
      // _logic.
      BattleAction.Initialize(battleLogicState, logic != null ? RecordBattleAction : null,
        CallExecuted);

      _currentTool = null;
    }

    private void RecordBattleAction(string name, double x, double y, int arg, int time)
    {
      if (_logic.Data.self.currentBattle != null)
      {
        _logic.Commands.RecordBattleAction(name, x, y, arg, time, null);
      }
    }

    public int GetActionUseCount(string action)
    {
      // Names that have never executed report 0 rather than throwing.
      return _usedActions.ContainsKey(action) ? _usedActions[action] : 0;
    }
    
    public void Switch(string actionName, params object[] args)
    {
      _currentTool = BattleAction.Create(actionName);

      // Arguments are applied only when at least one is given, and the previous tool is simply
      // dropped.
      if (args != null && args.Length > 0)
      {
        _currentTool.SetArgs(args);
      }

      if (ActionSelected != null)
      {
        ActionSelected(actionName, args);
      }
    }

    public void Release()
    {
      _currentTool = null;
    }

    public void OnClick(Vector2 coords)
    {
      // Clicks made while locked are discarded, not queued for later.
      if (LockBattleActions)
      {
        return;
      }

      if (_currentTool != null)
      {
        _currentTool.Click(coords);
      }
    }

    public void Dispose()
    {
      BattleAction.Dispose();
      ActionExecuted = null;
      ActionSelected = null;
      _usedActions.Clear();
    }

    private void CallExecuted(BattleAction type, BattleActionClickResult result, int arg)
    {
      if (ActionExecuted != null)
      {
        ActionExecuted(type, result, arg);
      }
      // The count rises only after subscribers run, so on an action's first execution a handler
      // reading GetActionUseCount sees 0, and afterwards it sees 1.
      if (_usedActions.ContainsKey(type.Name))
      {
        _usedActions[type.Name]++;
      } else
      {
        _usedActions.Add(type.Name, 1);
      }
    }
  }
}
