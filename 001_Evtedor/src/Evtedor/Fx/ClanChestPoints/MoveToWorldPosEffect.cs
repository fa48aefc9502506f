/*
 * Plays the points label from a world position: it fades in, flies to another world position, and
 * fades out.
 */
using Elravan.Resources;
using Evtedor.Common;
using Evtedor.Gui;
using UnityEngine;

namespace Evtedor.Fx.ClanChestPoints
{
    public class MoveToWorldPosEffect : ClanChestPointsEffectBase
    {
        public MoveToWorldPosEffect(int points) : base(points)
        {
        }

        public void Start(Vector3 startPos, Vector3 endPos)
        {
            CreateEffect();

            // The start point is projected to the screen only once, so the label's first position
            // does not follow later camera movement.
            _effect.RectTransform().anchoredPosition = CameraManager.Instance.ActiveCamera.WorldToScreenPoint(startPos);

            var fadeIn = _effect.gameObject.AddComponent<FadeIn>();
            fadeIn.Init();
            _effectQueue.Enqueue(fadeIn);

            var moveToWorldPosition = _effect.gameObject.AddComponent<MoveToWorldPos>();
            _effectQueue.Enqueue(moveToWorldPosition);
            // Init runs after the step is queued, which is fine because nothing plays until
            // PlayEffect.
            moveToWorldPosition.Init(endPos);

            var fadeOut = _effect.gameObject.AddComponent<FadeOut>();
            fadeOut.Init();
            _effectQueue.Enqueue(fadeOut);

            PlayEffect();
        }
    }
}
