/*
 * Adds SpeedUp, SpeedUpClanMapItem, Abort and disposal to the ticking-state read interface.
 */
using System;

using Elravan.Common;

using Evtedor.Gui.Data;

namespace Evtedor.Models
{
    public interface ITickingStateStrategy : ITickingStateInfo, IDisposable
    {
        void SpeedUp();
        void SpeedUpClanMapItem(long time, bool freeSpeedup);
        void Abort();
    };
}
