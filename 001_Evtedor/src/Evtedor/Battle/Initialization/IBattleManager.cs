/*
 * Battle manager that raises End or Error and can be uninitialized.
 */
using System;

namespace Evtedor.Battle.Initialization
{
    public interface IBattleManager
    {
        event Action End;
        event Action<BattleManagerErrorArgs> Error;

        void Uninit();
    }
}
