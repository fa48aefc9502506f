/*
 * Keeps one global tick per headhunting member, set for the end time of the member's current
 * battle. When the tick fires it asks the server to finish that battle as incomplete. Each
 * currentBattleChanged replaces the tick, and Dispose removes both the subscription and the tick.
 */
using System;
using Evtedor.SharedLogic;
using Elravan.Common;
using lanvetor.evtedor.clanData;

namespace Evtedor.Models.Headhunting
{
  internal class ClanHeadhuntingMemberBattleTicker : IDisposable
  {
    private readonly ClanHeadhuntingMemberData _member;
    private readonly ISharedLogic _logic;
    private ITickEvent _tick;

    public ClanHeadhuntingMemberBattleTicker(ClanHeadhuntingMemberData member, ISharedLogic logic)
    {
      _member = member;
      _logic = logic;

      _member.currentBattleChanged += OnCurrentBattleEndTimeChanged;
      // Runs the handler once so that a battle already set at construction also gets a tick.
      OnCurrentBattleEndTimeChanged(_member.currentBattle);
    }

    private void OnCurrentBattleEndTimeChanged(ClanWarMemberCurrentBattleData battle)
    {
      DisposeTick();
      // A null battle only cancels the pending tick.
      if (battle != null)
        _tick = _logic.GlobalTicks.AddAt(battle.endTime, FinishBattle);
    }

    private void FinishBattle()
    {
      DisposeTick();
      _logic.ServerCommands.FinishIncompleteClanHhBattle(_member.userId, false);
    }

    private void DisposeTick()
    {
      if (_tick == null)
        return;
      _tick.Dispose();
      _tick = null;
    }

    public void Dispose()
    {
      _member.currentBattleChanged -= OnCurrentBattleEndTimeChanged;
      DisposeTick();
    }
  }
}
