/*
 * Base for tooltips. Show activates the object and starts a fade-in unless the quality level is 0.
 * Update closes the tooltip when the mouse is released outside its rectangle, either by fading out
 * or by hiding at once. Subclasses call Show from their Init and must call base.Update.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements.Tooltips
{
	public abstract class Tooltip : MonoBehaviour
	{
		[SerializeField]
		private float _fadeSpeed = 10f;

		[SerializeField]
		private CanvasGroup _canvasGroup;

		protected RectTransform _rectTransform;

		private bool _canDisable;

		protected AnimationState _fading;

		protected void Show()
		{
			_rectTransform = base.transform as RectTransform;
			// If the tooltip was inactive, the next outside release may close it. If it was
			// already active, that first release is ignored.
			_canDisable = !base.gameObject.activeSelf;
			base.gameObject.SetActive(value: true);
			if (QualitySettings.GetQualityLevel() != 0)
			{
				_canvasGroup.alpha = 0f;
				_fading = AnimationState.FadeIn;
			}
			else
			{
				_fading = AnimationState.None;
			}
		}

		protected virtual void Update()
		{
			if (UnityEngine.Input.GetMouseButtonUp(0))
			{
				Vector2 vector = UnityEngine.Input.mousePosition - base.transform.localPosition;
				// The outside test takes localPosition as the pivot point and sizeDelta as the
				// size. For example, width 200 with pivot 0.5 accepts x offsets from -100 to 100.
				if (_canDisable && (vector.x < (0f - _rectTransform.sizeDelta.x) * _rectTransform.pivot.x || vector.y < (0f - _rectTransform.sizeDelta.y) * _rectTransform.pivot.y || vector.x > _rectTransform.sizeDelta.x * (1f - _rectTransform.pivot.x) || vector.y > _rectTransform.sizeDelta.y * (1f - _rectTransform.pivot.y)))
				{
					if (QualitySettings.GetQualityLevel() != 0)
					{
						_fading = AnimationState.FadeOut;
					}
					else
					{
						_fading = AnimationState.None;
						base.gameObject.SetActive(value: false);
					}
				}
				_canDisable = true;
			}
			if (_fading == AnimationState.FadeIn)
			{
				if (_canvasGroup != null && _canvasGroup.alpha < 1f)
				{
					_canvasGroup.alpha += _fadeSpeed * Time.deltaTime;
				}
			}
			else if (_fading == AnimationState.FadeOut)
			{
				if (_canvasGroup != null && _canvasGroup.alpha > 0f)
				{
					_canvasGroup.alpha -= _fadeSpeed * Time.deltaTime;
				}
				else
				{
					// The object is deactivated once alpha reaches 0, or at once if there is no
					// canvas group.
					base.gameObject.SetActive(value: false);
				}
			}
		}
	}
}
