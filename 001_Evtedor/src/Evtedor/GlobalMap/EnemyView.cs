/*
 * Base view for enemy map items that offers preview and battle buttons and, after a waiting
 * period, a button to swap the enemy. Init schedules a single tick at the model's time plus
 * ChangePeriod. When it fires, the flag is set and the menu is rebuilt, so AddMenuButtons now
 * includes ChangeEnemy. Pressing that button asks the model for a new enemy, clears the flag and
 * schedules the next tick. Subclasses supply the target map id used for battle and preview.
 */
using System;
using System.Collections.Generic;
using Evtedor.Fx;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Elravan.Common;
using Evtedor.Views.Behaviours;
using UnityEngine;
using UnityEngine.Events;

namespace Evtedor.GlobalMap {

public abstract class EnemyView : GlobalMapItemView
{
    protected ITickEvent _enemyChangedTick;
    protected bool _canChangeEnemy = false;
    
    protected abstract string EnemyMapId { get; }
       
	protected EnemyView() {}

    //-----------------------------------------------------------------------------------------
    public override void Init(ISharedLogic logic, GlobalMapItem model, IDataCenter dataCenter,
        IGuiManager guiManager, ITickScheduler tickScheduler)
    {
        base.Init( logic, model, dataCenter, guiManager, tickScheduler);
        InitChangeEnemyTimer();
    }

    //-----------------------------------------------------------------------------------------
    protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons)
    {
        // Dictionary.Add throws if the caller has already added either of these keys.
        buttons.Add(CanvasButtonType.PreviewBase, Preview);
        buttons.Add(CanvasButtonType.StartBattle, StartBattle);
        if (_canChangeEnemy)
        {
            buttons.Add(CanvasButtonType.ChangeEnemy, ChangeEnemy);
        }
    }

    /// <summary>
    /// Defaults to the NPC change period. A period of zero or less disables the change timer
    /// entirely.
    /// </summary>
    protected virtual double ChangePeriod
    {
        get { return _dataCenter.Defs.commonVariables.changeNpcPeriod;}
    }

    private void InitChangeEnemyTimer()
    {
        // A null model time makes the sum null. Zone items then fall back to time 0, and other
        // items get no tick.
        double? time = _model.Time + ChangePeriod;
        if (!time.HasValue && _model.Def.type == "zone")
        {
            time = 0;
        }
		
        if (time.HasValue && ChangePeriod>0)
        {
            CreateTick(time.Value);
        }
    }

    protected void ChangeEnemy()
    {
        _model.ChangeEnemy();
        _canChangeEnemy = false;
        InitChangeEnemyTimer();
    }

    private void CreateTick(double time)
    {
        // Only one pending tick is kept, so the previous one is disposed before a new one is
        // scheduled.
        if (_enemyChangedTick != null)
        {
            _enemyChangedTick.Dispose();
        }
        _enemyChangedTick = _tickScheduler.AddAt(time, OnTimeToChangeEnemy);
    }

    private void OnTimeToChangeEnemy()
    {
        DisposeTick();
        _canChangeEnemy = true;
        // Rebuilds the menu so that the ChangeEnemy button now appears.
        InitMenuButtons();
    }

    private void DisposeTick()
    {
        if (_enemyChangedTick != null)
        {
            _enemyChangedTick.Dispose();
        }
        _enemyChangedTick = null;
    }

    //-----------------------------------------------------------------------------------------
    protected void StartBattle()
    {
        GameStateManager.StartCellBattle(_model.CellId, EnemyMapId);
    }

    //-----------------------------------------------------------------------------------------
    protected void Preview()
    {
        GameStateManager.MapCellPreview(_model.CellId, EnemyMapId);
    }


    public override void PlayEffect(Action<GameObject> completeCallback)
    {
        if (_menuManager!=null)
        {
            _menuManager.DestroyPopup();
        }
        // The explosion plays once per queued request, because the flag is cleared before the
        // effect is created.
        if (IsQueuedToPlayEffect)
        {
            IsQueuedToPlayEffect = false;
            CreateEffect(EffectType.Explosion, completeCallback);
        }
    }
	//-----------------------------------------------------------------------------------------
	public override void OnDestroy()
	{
        // Disposes any pending change tick before the base teardown runs.
        DisposeTick();
        base.OnDestroy();
	}
}


}
