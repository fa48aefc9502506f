/*
 * A dropdown entry that marks selection by showing an image and switching its text between two
 * inspector-set colours.
 */
using UnityEngine;
using Evtedor.Gui.Controllers.Elements;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
	public class ClanTypeItem : DropdownListItem
	{
		[SerializeField]
		private Color _selectedTextColor;
		[SerializeField]
		private Color _normalTextColor;
		[SerializeField]
		private Image _image;
		
		public override void Select(bool selected)
		{
			_image.gameObject.SetActive(selected);
			_text.color = selected ? _selectedTextColor : _normalTextColor;
		}
	}
}
