/*
 * Shows a price as an icon next to a value label, coloured for "affordable" or "not enough
 * resources". The numeric Init formats the number and picks the normal or locked colours. The
 * string Init always uses the normal colours. Both go through SetText and SetIcon, which change
 * the Outline components on the label and the icon when those components exist.
 */
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class PriceElement : MonoBehaviour {
		[SerializeField] private Image _icon;
		[SerializeField] private Text _valueLabel;
		[SerializeField] private Color _costNormalColor;
		[SerializeField] private Color _costLockedColor;
		[SerializeField] private Color _costNormalOutlineColor;
		[SerializeField] private Color _costLockedOutlineColor;
		[SerializeField] private float _iconScale = 1;

		/// <summary>
		/// When iconScale is given it overwrites the serialized scale, and the new scale stays for
		/// every later call, including calls to the string Init.
		/// </summary>
		public void Init( Sprite icon, int value, bool notEnoughResources, float? iconScale = null)
		{
			if (iconScale.HasValue)
			{
				_iconScale = iconScale.Value;
			}
			// When resources are short, the label gets the locked colour and its outline is turned
			// off.
			SetText(Formatter.SplitNumber(value), notEnoughResources ? _costLockedColor : _costNormalColor, !notEnoughResources);
			SetIcon(icon, notEnoughResources ? _costLockedOutlineColor : _costNormalOutlineColor);
		}

		public void Init(Sprite icon, string value)
		{
			SetIcon(icon, _costNormalOutlineColor);
			SetText(value, _costNormalColor, true);
		}

		private void SetText(string text, Color textColor, bool enableOutline)
		{
			_valueLabel.text = text;
			_valueLabel.color = textColor;

			var outline = _valueLabel.GetComponent<Outline>();
			if(outline != null)
			{
				outline.enabled = enableOutline;
			}
		}

		private void SetIcon(Sprite icon, Color outlineColor)
		{
			if(_icon != null)
			{
			_icon.sprite = icon;
			_icon.SetNativeSize();
			_icon.transform.localScale = Vector3.one * _iconScale;
			var iconOutline = _icon.GetComponent<Outline>();
			if(iconOutline != null)
			{
				iconOutline.effectColor = outlineColor;
						// An outline colour with zero alpha turns the icon outline off completely
						// instead of drawing it invisibly.
						iconOutline.enabled = outlineColor.a > 0;
			}
		}
	}
}
}
