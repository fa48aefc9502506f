/*
 * Shows a resource tooltip with the total rate, an optional base/other split, the capacity and a
 * protected amount, then fades in through the base Show. Init uses -1 to mark an absent rate or
 * saved value and hides that row's parent object. Awake swaps the label/value order and alignment
 * once per instance for right-to-left locales.
 */
using System;
using Elravan.Locale;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements.Tooltips
{
	public class ResourceTooltip : Tooltip
	{
		[SerializeField]
		private Text _title;

		[SerializeField]
		private Text _rateLabel;

		[SerializeField]
		private Text _rateField;

		[SerializeField]
		private Text _rateBaseSublabel;

		[SerializeField]
		private Text _rateBaseSubfield;

		[SerializeField]
		private Text _rateOtherSublabel;

		[SerializeField]
		private Text _rateOtherSubfield;

		[SerializeField]
		private Text _capacityLabel;

		[SerializeField]
		private Text _capacityField;

		[SerializeField]
		private Text _safeLabel;

		[SerializeField]
		private Text _safeField;

		[SerializeField]
		private GameObject _subrateObject;

		public void Init(string resource, int rateBase, int rateOther, long current, long capacity, int saved)
		{
			_title.text = Locale.TryGet(resource);
			// A rateBase of -1 hides the whole rate row, and the total shown is base plus other.
			bool hasRate = rateBase != -1;
			_rateLabel.transform.parent.gameObject.SetActive(hasRate);
			if (hasRate)
			{
				_rateLabel.text = Locale.TryGet("resource_tooltip_rate");
				_rateField.text = Formatter.ClipThousands(rateBase + rateOther);
			}
			// The split appears only when other income is positive. For example, base 100 and
			// other 20 shows 120, 100 and 20.
			bool hasOtherRate = rateOther > 0;
			_subrateObject.SetActive(hasOtherRate);
			if (hasOtherRate)
			{
				_rateBaseSublabel.text = Locale.TryGet("resource_tooltip_rate_base");
				_rateBaseSubfield.text = Formatter.ClipThousands(rateBase);
				// The bucks resource uses its own locale key for the extra income label.
				_rateOtherSublabel.text = Locale.TryGet(resource == "bucks" ? "resource_tooltip_rate_villages" : "resource_tooltip_rate_other");
				_rateOtherSubfield.text = Formatter.ClipThousands(rateOther);
			}
			_capacityLabel.text = Locale.TryGet("resource_tooltip_capacity");
			_capacityField.text = Formatter.ClipThousands(capacity);
			bool hasSaved = saved != -1;
			_safeLabel.transform.parent.gameObject.SetActive(hasSaved);
			if (hasSaved)
			{
				_safeLabel.text = Locale.TryGet("resource_tooltip_safe");
				// The safe amount is capped by what is held. For example, current 300 and saved
				// 500 shows 300.
				_safeField.text = Formatter.ClipThousands(Math.Min(current, saved));
			}
			Show();
		}

		private void Awake()
		{
			if (Locale.Current.RTL)
			{
				RtlRevert(_rateLabel, _rateField);
				RtlRevert(_capacityLabel, _capacityField);
				RtlRevert(_rateBaseSublabel, _rateBaseSubfield);
				RtlRevert(_rateOtherSublabel, _rateOtherSubfield);
				RtlRevert(_safeLabel, _safeField);
			}
		}

		private void RtlRevert(Text label, Text value)
		{
			// Puts the value before its label among its siblings, mirroring the row.
			value.transform.SetAsFirstSibling();
			value.alignment = TextAnchor.MiddleLeft;
			label.alignment = TextAnchor.MiddleRight;
		}
	}
}
