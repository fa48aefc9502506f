/*
 * Renders one detail row: a label, a value, an optional icon, an optional hint tooltip and an
 * optional signed increase badge. The entry-based Init resolves the icon from the sprite map
 * first, then from the ability effect icons for ability icon ids, and logs an error when neither
 * yields a sprite. It then delegates to the explicit Init, which ends by configuring the badge.
 */
using Elravan.Log;
using Evtedor.Gui.Data;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class InfoDetailsElement : MonoBehaviour
	{
		[SerializeField]
		private Text _label;

		[SerializeField]
		private Image _icon;

		[SerializeField]
		private Text _value;

		[SerializeField]
		private Text _increase;

		[SerializeField]
		private AbilityEffectIcons _abilityEffectIcons;

		public void Init(ItemDetailsEntry entry, SpritesMap spritesMap)
		{
			Sprite sprite = spritesMap.GetSprite(entry.IconId);
			if (sprite == null && AbilityEffectIcons.IsAbilityEffectIconId(entry.IconId))
			{
				sprite = _abilityEffectIcons.GetSpriteForIconId(entry.IconId);
			}
			if (sprite == null)
			{
				Tracer.LogError("Sprite not found: " + entry.IconId, TagType.Gui);
			}
			Init(entry.Label, sprite, entry.Value, entry.Hint, entry.Increase);
		}

		public void Init(string label, Sprite icon, string value, string hint, InfoDetailsIncreaseData increase)
		{
			_label.text = label;
			_value.text = value;
			// The icon object is shown only when a sprite was resolved.
			_icon.gameObject.SetActive(icon != null);
			if (_icon != null)
			{
				_icon.sprite = icon;
			}
			ButtonHelpTooltip helpTooltip = GetComponent<ButtonHelpTooltip>();
			// The row's GameObject is expected to carry a ButtonHelpTooltip; a null or empty hint
			// disables it rather than leaving old text.
			if (!string.IsNullOrEmpty(hint))
			{
				helpTooltip.Text = hint;
				helpTooltip.enabled = true;
			}
			else
			{
				helpTooltip.enabled = false;
			}
			InitIncrease(increase);
		}

		private void InitIncrease(InfoDetailsIncreaseData increase)
		{
			// A null, empty or "0" increase hides the badge entirely.
			if (increase == null || string.IsNullOrEmpty(increase.Value) || increase.Value == "0")
			{
				_increase.gameObject.SetActive(false);
				return;
			}
			_increase.gameObject.SetActive(true);
			string text = increase.Value;
			// Non-negative values get a leading plus, e.g. "5" becomes "+5", while "-3" is kept as
			// is.
			if (text[0] != '-')
			{
				text = "+" + text;
			}
			_increase.text = text;
			_increase.color = increase.Color;
			string hint = increase.Hint;
			if (hint != null)
			{
				ButtonHelpTooltip helpTooltip = _increase.GetComponent<ButtonHelpTooltip>();
				helpTooltip.enabled = true;
				helpTooltip.Text = hint;
				Evtedor.Tutorial.SpecialButton specialButton = _increase.GetComponent<Evtedor.Tutorial.SpecialButton>();
				specialButton.Lock(false, this);
			}
		}

		public void SetValueColor(Color color)
		{
			_value.color = color;
		}

		public void HideTooltip()
		{
			if (!(_increase == null))
			{
				ButtonHelpTooltip helpTooltip = _increase.GetComponent<ButtonHelpTooltip>();
				if (helpTooltip != null)
				{
					helpTooltip.Hide();
				}
			}
		}
	}
}
