/*
 * The title is a locale key shown in upper case, while the label is shown as given.
 */
using Elravan.Locale;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements.Tooltips
{
	public class BlackMarketItemTooltip : MonoBehaviour
	{
		[SerializeField]
		private Text _title;

		[SerializeField]
		private Text _label;

		public void Init(string title, string label)
		{
			_title.text = Locale.TryGet(title).ToUpper();
			_label.text = label;
		}
	}
}
