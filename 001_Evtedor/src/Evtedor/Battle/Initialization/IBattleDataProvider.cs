/*
 * Supplies a battle's defs and initial state; the replay variant adds recorded actions and a
 * duration.
 */
using System.Collections.Generic;
using evtedor.battle;

namespace Evtedor.Battle.Initialization
{
    public interface IBattleDataProvider
    {
        Defs Defs { get; }
        InitState InitState { get; }
    }

    public interface IReplayDataProvider : IBattleDataProvider
    {
        List<ActionEntry> ReplayActions { get; }
        int BattleDuration { get; } 
    }
}
