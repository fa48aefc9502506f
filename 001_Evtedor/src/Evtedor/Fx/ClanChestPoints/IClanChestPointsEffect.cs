/*
 * Effect begun by StartEffect that raises Done when it finishes.
 */
using System;

namespace Evtedor.Fx.ClanChestPoints
{
    public interface IClanChestPointsEffect
    {
        event Action Done;
        void StartEffect();
    }
}
