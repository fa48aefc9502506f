/*
 * A tooltip with a pointer tail that is placed at a given point and then clamped horizontally
 * inside its parent. When the body is shifted, the tail slides back by the same amount so it still
 * points at the requested spot, but it stays at least the padding away from the body's edges.
 * Update adds drag detection on top of the inherited close-on-outside-release and fade handling.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements.Tooltips
{
	public class NewItemTooltip : SimpleTooltip
	{
		[SerializeField]
		private VerticalLayoutGroup _content;

		[SerializeField]
		private RectTransform _tail;

		[SerializeField]
		private float _tailPadding;

		/// <summary>
		/// A squared per-frame mouse movement above this, while the button is held, counts as a
		/// drag.
		/// </summary>
		private const int _dragPrecision = 10;

		private Vector3 _prevMousePosition;

		private bool _isDown;

		public void SetPosition(Vector3 initPos)
		{
			base._rectTransform.position = initPos;
			RectTransform rectTransform = base._rectTransform.parent as RectTransform;
			float x = base._rectTransform.anchoredPosition.x;
			// The tail's x offset: how far the body moved away from the requested point.
			float tailOffsetX = 0f;
			// Right overflow: the body's right edge would pass the parent's width, measured from
			// the anchor.
			if (base._rectTransform.anchoredPosition.x + base._rectTransform.rect.xMax > rectTransform.rect.width * (1f - base._rectTransform.anchorMin.x))
			{
				base._rectTransform.anchoredPosition = new Vector2(rectTransform.rect.width * (1f - base._rectTransform.anchorMin.x) - base._rectTransform.rect.xMax, base._rectTransform.anchoredPosition.y);
				// The tail moves opposite to the body. For example, if the body is pushed 40 left,
				// the tail offset is +40, so it stays over the original point.
				tailOffsetX = x - base._rectTransform.anchoredPosition.x;
				if (tailOffsetX + _tail.rect.xMax > base._rectTransform.rect.xMax - _tailPadding)
				{
					tailOffsetX = base._rectTransform.rect.xMax - _tailPadding - _tail.rect.xMax;
				}
			}
			else if (base._rectTransform.anchoredPosition.x + base._rectTransform.rect.xMin < 0f - rectTransform.rect.width)
			{
				base._rectTransform.anchoredPosition = new Vector2(0f - rectTransform.rect.width - base._rectTransform.rect.xMin, base._rectTransform.anchoredPosition.y);
				tailOffsetX = x - base._rectTransform.anchoredPosition.x;
				if (tailOffsetX + _tail.rect.xMin < base._rectTransform.rect.xMin + _tailPadding)
				{
					tailOffsetX = base._rectTransform.rect.xMin + _tailPadding - _tail.rect.xMin;
				}
			}
			_tail.anchoredPosition = new Vector2(tailOffsetX, _tail.anchoredPosition.y);
		}

		protected override void Update()
		{
			base.Update();
			if (UnityEngine.Input.GetMouseButtonDown(0))
			{
				_isDown = true;
			}
			if (UnityEngine.Input.GetMouseButtonUp(0))
			{
				_isDown = false;
			}
			// Dragging with the button held hides the tooltip at once, with no fade, and resets
			// the pressed state.
			if ((UnityEngine.Input.mousePosition - _prevMousePosition).sqrMagnitude > _dragPrecision && _isDown)
			{
				base.gameObject.SetActive(false);
				_isDown = false;
			}
			_prevMousePosition = UnityEngine.Input.mousePosition;
		}
	}
}
