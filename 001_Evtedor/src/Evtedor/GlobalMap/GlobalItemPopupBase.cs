/*
 * Positions a bubble-style popup next to a point on the global map and routes its button presses
 * to callbacks. Init records the follow point and camera, then hides the popup for a frame. After
 * that, a coroutine converts the point to canvas coordinates, picks a side with GetPivot, orients
 * the tail and offsets the back so the popup stays inside the canvas. SetCanvasSize must be called
 * before positioning, since every fit check uses it. The service container received through
 * IContainerDependent is passed on to other dependants with ShareContainer.
 */
using System.Collections;
using System.Collections.Generic;
using Elravan.Common;
using Evtedor.Common;
using Evtedor.Views.Behaviours;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


namespace Evtedor.GlobalMap
{
	public class GlobalItemPopupBase : MonoBehaviour, IContainerDependent
	{
		//-----------------------------------------------------------------------------------------
		[SerializeField] protected float _screenPadding = 18;
		[SerializeField] protected float _tailOffset = 19;

		[SerializeField] protected RectTransform _back;
		[SerializeField] protected Image _tail;
		[SerializeField] protected float _tailLocalOffsetPadding = 13;

		[SerializeField] protected ButtonEntry[] _buttons;

		[SerializeField] protected Animator _animator;

		[SerializeField] protected CanvasGroup _canvasGroup;

		[System.Serializable]
		public class ButtonEntry
		{
			public CanvasButtonType ButtonType;
			public Button Button;
		}

		//-----------------------------------------------------------------------------------------
		protected Dictionary<CanvasButtonType, UnityAction> _callbacks;
		protected Vector2 _canvasSize;
		protected IServiceContainer container;

		//-----------------------------------------------------------------------------------------
		protected Vector3 _followPoint;
		protected Vector3 _topAnchor;
		protected Vector3 _bottomAnchor;
		protected Camera _globalCamera;

		//-----------------------------------------------------------------------------------------
		public void Init(Vector3 followPoint, Vector3 topAnchor, Vector3 bottomAnchor)
		{
			_followPoint = followPoint;
			_topAnchor = topAnchor;
			_bottomAnchor = bottomAnchor;
			// The camera is read once here, so later camera changes are not picked up.
			_globalCamera = CameraManager.Instance.ActiveCamera.GetComponent<Camera>();
			HideForFrame();
		}

		//-----------------------------------------------------------------------------------------
		private void HideForFrame()
		{
			if (_canvasGroup != null)
			{
				// The popup stays invisible until SkipFrame restores alpha after the frame ends.
				_canvasGroup.alpha = 0f;
			}
			StartCoroutine(SkipFrame());
		}

		//-----------------------------------------------------------------------------------------
		private IEnumerator SkipFrame()
		{
			yield return new WaitForEndOfFrame();
			// UpdatePosition itself waits for another end of frame, so alpha returns to 1 before
			// the layout is applied.
			StartCoroutine(UpdatePosition());
			if (_canvasGroup != null)
			{
				_canvasGroup.alpha = 1f;
			}
		}

		//-----------------------------------------------------------------------------------------
		public void SetCanvasSize(Vector2 canvasSize)
		{
			_canvasSize = canvasSize;
		}

		//-----------------------------------------------------------------------------------------
		private Vector2 Size
		{
			get
			{
				// Visible size in canvas units: the back size multiplied by both the back's scale
				// and the popup's scale.
				return new Vector2(_back.sizeDelta.x * _back.localScale.x * transform.localScale.x,
					_back.sizeDelta.y * _back.localScale.y * transform.localScale.y);
			}
		}

		//-----------------------------------------------------------------------------------------

		public IEnumerator UpdatePosition()
		{
			yield return new WaitForEndOfFrame();
			// Unity's overloaded null check skips the layout if the popup was destroyed while the
			// coroutine waited.
			if (this != null && gameObject != null)
			{
				Vector2 zeropoint = CameraManager.Instance.GetCanvasPosition(_globalCamera, _followPoint);
				Vector2 topPoint = zeropoint - zeropoint;
				Vector2 btmPoint = zeropoint - zeropoint;
				float tailScaleY = 1, tailAngle = 0, tailLocalOffsetY = 0;
				Vector2 anchor;
				Vector2 pivot = GetPivot(zeropoint, out anchor, ref tailScaleY, ref tailAngle, ref tailLocalOffsetY);
				// The tail's pivot sits at its base, so the rotation and the -1 Y scale flip it
				// around the point where it meets the back.
				_tail.rectTransform.pivot = new Vector2(0.5f, 0f);
				_tail.rectTransform.localEulerAngles = new Vector3(0, 0, tailAngle);
				_tail.rectTransform.localScale = new Vector3(1f, tailScaleY, 1f);

				_tail.rectTransform.anchorMax = _tail.rectTransform.anchorMin = pivot;
				// Maps the pivot to a direction. Pivot (0.5, 0) gives (0, -1), so with a tail
				// offset of 19 the tail hangs 19 units below the back's bottom edge.
				Vector2 tailOffset = new Vector2(pivot.x*2-1, pivot.y * 2 - 1);
				tailOffset *= _tailOffset;
				_tail.rectTransform.anchoredPosition = tailOffset + new Vector2(0, tailLocalOffsetY);

				_back.pivot = pivot;
				// The back's offset is the fit correction minus the tail offset, divided by the
				// popup scale to get local units. For a top placement with no correction, this
				// gives (0, 19).
				Vector2 backOffset = new Vector2((anchor.x - tailOffset.x) / transform.localScale.x, (anchor.y - tailOffset.y) / transform.localScale.y);
				if (Mathf.Abs(pivot.y - 1) < float.Epsilon)
				{
					backOffset += btmPoint / transform.localScale.y;
				}
				else if (Mathf.Abs(pivot.y) < float.Epsilon)
				{
					backOffset += topPoint / transform.localScale.y;
				}
				_back.anchoredPosition = backOffset;
			}
		}

		//-----------------------------------------------------------------------------------------
		public virtual void Destroy()
		{
			StopAllCoroutines();
			// Guards against a second call on an already destroyed object.
			if (this != null)
			{
				Destroy(gameObject);
			}
		}

		//-----------------------------------------------------------------------------------------
		protected Vector2 GetPivot(Vector2 zeroPoint, out Vector2 offset, ref float tailScaleY, ref float tailAngle, ref float tailLocalOffsetY)
		{
			Vector2 pivot = Vector2.one * 0.5f;
			// Free space left on each side after placing the popup plus padding and tail. For
			// example, canvas height 1080, point y 900, popup height 200, padding 18 and tail 19
			// give -57 above and 663 below.
			float topOffset = _canvasSize.y - (zeroPoint.y + Size.y + _screenPadding + _tailOffset);
			float bottomOffset = zeroPoint.y - Size.y - _screenPadding - _tailOffset;
			float rightOffset = _canvasSize.x - (zeroPoint.x + Size.x + _screenPadding + _tailOffset);
			float leftOffset = zeroPoint.x - Size.x - _screenPadding - _tailOffset;

			//cound not place popup around, trying to find the least bad
			float max = 0;
			// When no side fits, the least negative space is chosen by matching each side against
			// max.
			if (topOffset < 0 && bottomOffset < 0 && rightOffset < 0 && leftOffset < 0)
			{
				max = Mathf.Max(topOffset, bottomOffset, rightOffset, leftOffset);
			}

			//top
			if (topOffset >= 0 || Mathf.Abs(topOffset - max) < float.Epsilon)
			{
				pivot = new Vector2(0.5f, 0f);
				offset = GetOffset(zeroPoint, pivot);
				if (Mathf.Abs(offset.x) < 0.001f)
				{
					return pivot;
				}
			}

			//btm
			if (bottomOffset >= 0 || Mathf.Abs(bottomOffset - max) < float.Epsilon)
			{
				pivot = new Vector2(0.5f, 1f);
				offset = GetOffset(zeroPoint, pivot);
				if (Mathf.Abs(offset.x) < 0.001f)
				{
					tailScaleY = -1;
					return pivot;
				}
			}
			//right
			if (rightOffset >= 0 || Mathf.Abs(rightOffset - max) < float.Epsilon)
			{
				pivot = new Vector2(0, 0.5f);
				offset = GetOffset(zeroPoint, pivot);
				tailAngle = -90;
				tailLocalOffsetY = GetProperTailLocalOffset(-offset.y);
				return pivot;
			}
			//left
			if (leftOffset >= 0 || Mathf.Abs(leftOffset - max) < float.Epsilon)
			{
				pivot = new Vector2(1, 0.5f);
				offset = GetOffset(zeroPoint, pivot);
				tailAngle = -90;
				tailScaleY = -1;
				tailLocalOffsetY = GetProperTailLocalOffset(-offset.y);
				return pivot;			}
			// Reached when no side qualifies, including when top or bottom needed a horizontal
			// shift and neither side qualified. The popup is then centred with no correction.
			offset = Vector2.zero;
			return pivot;
		}

		//-----------------------------------------------------------------------------------------
		protected Vector2 GetOffset(Vector2 point, Vector2 pivot)
		{
			float xoffset = 0, yOffset = 0;
			// Returns the shift that keeps the popup inside the canvas with padding. Canvas width
			// 1920, point x 1800, width 300 and pivot x 0.5 give a right edge of 1968 and a shift
			// of -48.
			if (point.x + Size.x*(1-pivot.x) + _screenPadding > _canvasSize.x)
			{
				xoffset = _canvasSize.x - (point.x + Size.x *(1-pivot.x) + _screenPadding);
			}
			else if (point.x - Size.x * pivot.x < _screenPadding)
			{
				xoffset = Size.x * pivot.x + _screenPadding - point.x;
			}
			if (point.y + Size.y*(1-pivot.y)  + _screenPadding > _canvasSize.y)
			{

				yOffset = _canvasSize.y - (point.y + Size.y * (1 - pivot.y) + _screenPadding);
			}
			else if (point.y - Size.y * pivot.y < _screenPadding)
			{
				yOffset = Size.y*pivot.y + _screenPadding - point.y;
			}
			return new Vector2(xoffset, yOffset);
		}
				
		//-----------------------------------------------------------------------------------------
		protected float GetProperTailLocalOffset(float offset)
		{
			float localOffsetY = offset;
			// Clamps the tail's position along the back. With back height 200, padding 13 and a
			// 40-wide tail pivoted at 0.5, the limit is ±67, so 90 becomes 67.
			if (localOffsetY + _tail.rectTransform.sizeDelta.x * _tail.rectTransform.pivot.x >
					_back.sizeDelta.y / 2 - _tailLocalOffsetPadding)
			{
				localOffsetY = _back.sizeDelta.y / 2 - _tail.rectTransform.sizeDelta.x * _tail.rectTransform.pivot.x -
						_tailLocalOffsetPadding;
			}
			else if (localOffsetY - _tail.rectTransform.sizeDelta.x * _tail.rectTransform.pivot.x <
					-_back.sizeDelta.y / 2 + _tailLocalOffsetPadding)
			{
				localOffsetY = -_back.sizeDelta.y / 2 + _tail.rectTransform.sizeDelta.x * _tail.rectTransform.pivot.x +
						_tailLocalOffsetPadding;
			}
			return localOffsetY;
		}

		//-----------------------------------------------------------------------------------------
		protected void InvokeCallback(CanvasButtonType type)
		{
			// A missing callback map or an unknown button type is ignored.
			if (_callbacks == null)
			{
				return;
			}
			if (_callbacks.ContainsKey(type))
			{
				_callbacks[type].Invoke();
			}
		}

		//-----------------------------------------------------------------------------------------
		protected virtual void OnEnable()
		{
			// Quality level 0 skips the show animation.
			if (QualitySettings.GetQualityLevel() != 0)
			{
				_animator.Play("Show");
			}
		}

		//-----------------------------------------------------------------------------------------
		private void OnDestroy()
		{
			StopAllCoroutines();
		}

		//-----------------------------------------------------------------------------------------
		protected virtual void Update()
		{
		}

		//-----------------------------------------------------------------------------------------
		public void SetContainer(IServiceContainer container)
		{
			this.container = container;
		}

		//-----------------------------------------------------------------------------------------
		public virtual void OnContainerSet()
		{
		}

		//-----------------------------------------------------------------------------------------
		public void ShareContainer(IContainerDependent to)
		{
			to.SetContainer(container);
		}
	}
}
