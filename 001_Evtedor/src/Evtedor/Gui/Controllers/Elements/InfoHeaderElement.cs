/*
 * Shows the text passed to Init in its single header label.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class InfoHeaderElement : MonoBehaviour
	{
		[SerializeField]
		private Text _label;

		public void Init(string label)
		{
			_label.text = label;
		}
	}
}
