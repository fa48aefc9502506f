/*
 * Chest view with indexed containers and an animation-end event.
 */
using System;
using UnityEngine;

namespace Evtedor.Fx.Chest
{
    public interface IChest
    {
        event Action AnimationEnded;
        RectTransform GetContainer(int i);
        void ClearCallbacks();
    }
}
