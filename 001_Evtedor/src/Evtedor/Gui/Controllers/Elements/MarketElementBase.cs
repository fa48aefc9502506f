/*
 * Gives market tiles the show animation that list animators use. PrepareToShowAnimation hides the
 * tile through canvas alpha 0, ResetAnimationState makes it visible again, and PlayShowAnimation
 * starts "MarketItemShow" and calls onFinish once the given fraction has played. If no animation
 * is assigned, PlayShowAnimation returns without ever calling onFinish.
 */
using System;
using Elravan.Payments;
using Evtedor.Gui.Data;
using Evtedor.Utils;
using UnityEngine;
using Evtedor.Tutorial;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class MarketElementBase : MonoBehaviour, IListAnimatedItem 
    {
        [SerializeField]
        protected SpritesMap _icons;
        [SerializeField]
        protected GentleAnimation _animation;
        [SerializeField]
        protected CanvasGroup _canvasGroup;

        public void PrepareToShowAnimation()
        {
            if (_canvasGroup != null)
            {
                _canvasGroup.alpha = 0;
            }
        }

        public void ResetAnimationState()
        {
            if (_canvasGroup != null)
            {
                _canvasGroup.alpha = 1;
            }
        }

        public void PlayShowAnimation(Action onFinish, float percent)
        {
            if (_animation == null)
            {
                return;
            }

            // The callback is registered before Play so that it is in place when the animation
            // starts.
            _animation.SetOnPercentPlayed(s => { onFinish(); }, percent);
            _animation.Play("MarketItemShow");
        }


        public void StopAnimation()
        {
            if (_animation == null)
            {
                return;
            }

            _animation.Stop();
        }
    }
} 
