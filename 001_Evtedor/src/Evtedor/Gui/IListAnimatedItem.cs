/*
 * List item show animation: prepare, play with a finish callback and percent, reset, stop.
 */
using System;

namespace Evtedor.Gui
{
    public interface IListAnimatedItem
    {
        void PrepareToShowAnimation();
        void ResetAnimationState();
        void PlayShowAnimation(Action onFinish, float percent);
        void StopAnimation();
    }
}
