/*
 * Grid item showing a unit icon and a count. The string overload loads the sprite by name
 * asynchronously and then calls the sprite overload.
 */
using UnityEngine;
using UnityEngine.UI;
using Elravan.Resources;
using Elravan.Common.Resources;
namespace Evtedor.Gui.Controllers
{
	public class StrengthenSquadsDialogUnitItem : MonoBehaviour
	{
		[SerializeField] private Text _textCount;
		[SerializeField] private Image _icon;

		public void Init(string iconName, int count)
		{
			var resource = ResourceStorage.Instance.Get<Sprite>(iconName);
			resource.GetAsset(sprite => { Init(sprite, count); });
		}

		public void Init(Sprite icon, int count)
		{
			_icon.sprite = icon;
			_textCount.text = count.ToString();
		}
	}
}
