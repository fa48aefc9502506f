/*
 * Displays a caller-supplied string in its single text label.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class MapItemTooltip : MonoBehaviour
	{
		[SerializeField]
		private Text _text;

		public void SetText(string text)
		{
			_text.text = text;
		}
	}
}
