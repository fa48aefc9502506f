using Evtedor.Common;
using UnityEngine;

namespace Evtedor.Gui.Controllers.Elements
{
	public class TooltipRepositioner
	{
		private RectTransform _tail;

		public TooltipRepositioner()
		{
		}

		public void Init(RectTransform tail)
		{
			_tail = tail;
		}

		public void Reposition(Transform transform, RectTransform tailTarget = null)
		{
			RectTransform rectTransform = (RectTransform)transform;
			// Only vertical overflow is handled: the lowest corner in canvas space decides whether
			// the tooltip is shifted up.
			Vector3[] corners = new Vector3[4];
			rectTransform.GetWorldCorners(corners);
			// Start far above any canvas coordinate so the first corner always replaces it.
			float lowestY = 10000f;
			foreach (Vector3 position in corners)
			{
				float y = CameraManager.Instance.GetCanvasPosition(CameraManager.Instance.UiCamera, position).y;
				if (lowestY > y)
				{
					lowestY = y;
				}
			}
			// A negative lowest y means the bottom edge sits below the canvas origin; shifting up
			// by -lowestY puts it exactly at 0, e.g. lowestY = -35 moves it up 35.
			if (!(lowestY >= 0f))
			{
				rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, rectTransform.anchoredPosition.y - lowestY);
				if (_tail != null && tailTarget != null)
				{
					// Once the body has moved, the tail is pinned to the target's left edge, half
					// its width further left.
					_tail.transform.position = tailTarget.TransformPoint(new Vector3(tailTarget.rect.xMin - _tail.rect.width / 2f, tailTarget.localPosition.y));
					// Raise the tail by half its width times the sine of its z rotation, so a
					// rotated tail still meets the body.
					_tail.anchoredPosition = new Vector2(_tail.anchoredPosition.x, _tail.anchoredPosition.y + _tail.rect.width * Mathf.Sin(_tail.transform.rotation.eulerAngles.z * Mathf.PI / 180f) / 2f);
				}
			}
		}
	}
}
