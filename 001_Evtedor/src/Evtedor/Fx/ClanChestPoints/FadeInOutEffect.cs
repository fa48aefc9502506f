/*
 * Shows the points label at a screen position and plays two queued steps: a fade in and then a
 * fade out. When the queue empties, the base class destroys the label.
 */
using Elravan.Resources;
using Evtedor.Common;
using Evtedor.Gui.Canvases;
using UnityEngine;

namespace Evtedor.Fx.ClanChestPoints
{
    public class FadeInOutEffect : ClanChestPointsEffectBase
    {
        public FadeInOutEffect(int points) : base(points)
        {
        }

        public void Start(Vector3 startScreenPos)
        {
            CreateEffect();

            // Centred anchors make anchoredPosition relative to the middle of the parent, so the
            // converted local point can be assigned directly.
            _effect.RectTransform().anchorMax = _effect.RectTransform().anchorMin = new Vector2(0.5f, 0.5f);

            Vector2 startPos;
            // Converts the screen point into the top canvas's local space through the UI camera.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(TopCanvas.Instance.RectTransform(), startScreenPos, CameraManager.Instance.UiCamera, out startPos);

            _effect.RectTransform().anchoredPosition = startPos;

            var fadeIn = _effect.gameObject.AddComponent<FadeIn>();
            fadeIn.Init();
            _effectQueue.Enqueue(fadeIn);

            var fadeOut = _effect.gameObject.AddComponent<FadeOut>();
            fadeOut.Init();
            _effectQueue.Enqueue(fadeOut);

            PlayEffect();
        }
    }
}
