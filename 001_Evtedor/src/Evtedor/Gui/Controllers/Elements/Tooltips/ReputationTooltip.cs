/*
 * Fills a reputation tooltip: the title and description are locale keys, with the title in upper
 * case, and the value is formatted by Formatter.SplitNumber.
 */
using Elravan.Locale;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements.Tooltips
{
	public class ReputationTooltip : MonoBehaviour
	{
		[SerializeField]
		private Text _title;

		[SerializeField]
		private Text _value;

		[SerializeField]
		private Text _description;

		public void Init(string title, int value, string description)
		{
			_title.text = Locale.TryGet(title).ToUpper();
			_value.text = Formatter.SplitNumber(value);
			_description.text = Locale.TryGet(description);
		}
	}
}
