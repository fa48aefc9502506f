/*
 * Shows an item or resource reward on a wheel slot with an amount label. Resource names are looked
 * up synchronously in the sprites map, other names load asynchronously through ResourceStorage,
 * and an empty name hides the icon.
 */
using Elravan.Resources;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Lottery
{
	public class WheelItemSlot : MonoBehaviour
	{
		[SerializeField]
		private Image _itemIcon;
		[SerializeField]
		private Text _amount;
		[SerializeField]
		private SpritesMap _spritesMap;

		public void Show(string name, bool isResource, string amount = "")
		{
			gameObject.SetActive(true);
			
			if (isResource)
			{
				_itemIcon.sprite = _spritesMap.GetSprite(name);
			}
			else
			{
				SetIcon(name, _itemIcon);
			}

			// The default empty amount clears any earlier text.
			_amount.text = amount;
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}

		private void SetIcon(string iconName, Image img)
		{
			if (iconName != string.Empty)
			{
				ResourceStorage.Instance.Get<Sprite>(iconName).GetAsset((sprite) =>
					{
						img.sprite = sprite;
						img.gameObject.SetActive(true);
					});
			}
			else
			{
				img.gameObject.SetActive(false);
			}
		}
	}
}
