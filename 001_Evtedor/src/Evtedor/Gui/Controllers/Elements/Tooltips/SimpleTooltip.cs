/*
 * A tooltip with an optional title and a label, both given as locale keys, whose background height
 * follows the layout's preferred height plus padding.
 */
using Elravan.Locale;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements.Tooltips
{
	public class SimpleTooltip : Tooltip
	{
		[SerializeField]
		private float _padding;

		[SerializeField]
		private Text _title;

		[SerializeField]
		private Text _label;

		[SerializeField]
		private RectTransform _back;

		[SerializeField]
		private VerticalLayoutGroup _layout;

		private bool _layoutInited;

		public virtual void Init(string title, string text)
		{
			_layoutInited = false;
			// Deactivating first makes Show mark the tooltip as closable on the next mouse release
			// outside it.
			base.gameObject.SetActive(value: false);
			if (_title != null)
			{
				_title.gameObject.SetActive(!string.IsNullOrEmpty(title));
				_title.text = Locale.TryGet(title);
			}
			_label.text = Locale.TryGet(text);
			Show();
			// This holds back the fade: alpha stays at 0 from Show until Update has run once and
			// sized the background.
			_fading = AnimationState.None;
		}

		protected override void Update()
		{
			if (Mathf.Abs(_back.sizeDelta.y - _layout.preferredHeight - _padding) > float.Epsilon)
			{
				_back.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, _layout.preferredHeight + _padding);
			}
			// The fade-in starts on the second Update after Init, except at quality level 0, where
			// no fade runs.
			if (_layoutInited && _fading == AnimationState.None)
			{
				if (QualitySettings.GetQualityLevel() != 0)
				{
					_fading = AnimationState.FadeIn;
				}
				else
				{
					_fading = AnimationState.None;
				}
			}
			base.Update();
			_layoutInited = true;
		}
	}
}
