/*
 * Specializes the enemy map item for another player's base. Battle and preview target the model's
 * player map id, the change timer uses the enemy period instead of the NPC one, and a player level
 * change refreshes the bubble. The level subscription is added after base initialization and
 * removed on destroy while the model is still set.
 */
using Elravan.Common;
using Evtedor.Common;
using Evtedor.SharedLogic;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;

namespace Evtedor.GlobalMap {


public class EnemyPlayerView : EnemyView
{
    public EnemyPlayerView() {}

    //-----------------------------------------------------------------------------------------
    public override void Init(ISharedLogic logic, GlobalMapItem model, IDataCenter dataCenter,
        IGuiManager guiManager, ITickScheduler tickScheduler)
    {
        base.Init(logic, model, dataCenter, guiManager, tickScheduler);
        _model.LevelChanged += OnLevelChanged;
    }

    //-----------------------------------------------------------------------------------------
    

    protected override double ChangePeriod
    {
        // ChangePeriod is virtual, so the timer that base Init starts already uses this enemy
        // period.
        get {  return _dataCenter.Defs.commonVariables.changeEnemyPeriod;}
    }

    protected override string EnemyMapId
    {
        get
        {
            if (_model.PlayerMapId != null) return _model.PlayerMapId;
            // With no player map id, StartBattle and Preview in the base class throw here.
            throw new System.Exception("no id to switch");
        }
    }

    private void OnLevelChanged(int? level)
    {
        UpdateBubble();
    }

    //-----------------------------------------------------------------------------------------
    public override void OnDestroy()
    {
        if (_model != null)
        {
            _model.LevelChanged -= OnLevelChanged;
        }
        base.OnDestroy();
    }
}


}
