/*
 * Plays the points label as three queued steps: fade in, move to an end screen position, and fade
 * out.
 */
using Elravan.Resources;
using Evtedor.Common;
using Evtedor.Gui;
using UnityEngine;

namespace Evtedor.Fx.ClanChestPoints
{
    public class MoveToScreenPosEffect : ClanChestPointsEffectBase
    {
        public MoveToScreenPosEffect(int points) : base(points){}

        public void Start(Vector3 startScreenPos, Vector3 endScreenPos)
        {
            CreateEffect();

            // The start position is assigned as anchoredPosition without conversion, so it is read
            // in the label's anchor space rather than as raw screen pixels.
            _effect.RectTransform().anchoredPosition = startScreenPos;
            var fadeIn = _effect.gameObject.AddComponent<FadeIn>();
            fadeIn.Init();
            _effectQueue.Enqueue(fadeIn);

            var moveToScreenPos = _effect.gameObject.AddComponent<MoveToScreenPos>();
            // Calling Init after Enqueue is fine, because no queued step runs until PlayEffect.
            _effectQueue.Enqueue(moveToScreenPos);
            moveToScreenPos.Init(endScreenPos);

            var fadeOut = _effect.gameObject.AddComponent<FadeOut>();
            fadeOut.Init();
            _effectQueue.Enqueue(fadeOut);

            PlayEffect();
        }

    }
}
