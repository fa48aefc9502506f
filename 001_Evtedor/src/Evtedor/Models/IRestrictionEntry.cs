/*
 * A disposable restriction entry that signals through the parameterless Satisfied event.
 */
using System;

namespace Evtedor.Models
{
    public interface IRestrictionEntry : IDisposable
    {
        event Action Satisfied;
    }
}
