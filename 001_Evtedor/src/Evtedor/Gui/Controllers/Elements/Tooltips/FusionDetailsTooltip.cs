/*
 * Builds a fusion-details tooltip under its own transform: a localized top text, then one fusion
 * row for each count, then a localized bottom text. The elements are created in that order.
 */
using Elravan.Locale;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements.Tooltips
{
	public class FusionDetailsTooltip : MonoBehaviour
	{
		[SerializeField]
		private GameObject _textPrefab;

		[SerializeField]
		private GameObject _fusionItemPrefab;

		public void Init(int count)
		{
			GameObject gameObject = _textPrefab.InstantiateInParent(base.transform);
			Text componentInChildren = gameObject.GetComponentInChildren<Text>();
			componentInChildren.text = Locale.TryGet("tooltip_hero_fusion_top");
			for (int i = 0; i < count; i++)
			{
				FusionDetailsElement fusionDetailsElement = _fusionItemPrefab.InstantiateInParent<FusionDetailsElement>(base.transform);
				fusionDetailsElement.Init(Locale.TryGet("fusion") + " " + Formatter.ToRoman(i + 1), i, count);
			}
			gameObject = _textPrefab.InstantiateInParent(base.transform);
			componentInChildren = gameObject.GetComponentInChildren<Text>();
			componentInChildren.text = Locale.TryGet("tooltip_hero_fusion_bottom");
		}
	}
}
