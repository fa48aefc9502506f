/*
 * Shows a hero reward on a wheel slot, either as a whole hero with a star rating or as hero parts
 * with an amount. Show picks the mode from fusionCounter, and SetHeroState toggles the star and
 * amount widgets so that only one mode's widgets are visible.
 */
using System;
using Elravan.Resources;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Lottery
{
	public class WheelHeroSlot : MonoBehaviour
	{
		/// <summary>
		/// One entry per fusion level; ShowHero indexes the array directly by fusionCounter.
		/// </summary>
		[Serializable]
		public class StarsSpritesData
		{
			public Sprite StarSprite;
			public Color Color;
			public int StarCount;
		}

		[SerializeField]
		private Image _heroIcon;
		[SerializeField]
		private Text _amount;
		[SerializeField]
		private Image _star;
		[SerializeField]
		private Text _starsAmount;
		[SerializeField]
		private StarsSpritesData[] _starSprites;

		public void Show(string heroIconName, string amount = "", int fusionCounter = -1)
		{
			gameObject.SetActive(true);
			SetIcon(heroIconName, _heroIcon);
			// Any negative fusionCounter, including the default -1, selects the parts view; a
			// value of 0 or more must be below _starSprites.Length.
			if (fusionCounter >= 0)
			{
				ShowHero(fusionCounter);
			}
			else
			{
				ShowHeroParts(amount);
			}
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}

		private void ShowHeroParts(string amount)
		{
			SetHeroState(false);
			_amount.text = amount;
		}

		private void ShowHero(int fusionCounter)
		{
			SetHeroState(true);
			_star.sprite = _starSprites[fusionCounter].StarSprite;
			_starsAmount.color = _starSprites[fusionCounter].Color;
			_starsAmount.text = _starSprites[fusionCounter].StarCount.ToString();
		}

		private void SetHeroState(bool isHeroState)
		{
			_star.gameObject.SetActive(isHeroState);
			_starsAmount.gameObject.SetActive(isHeroState);
			_amount.gameObject.SetActive(!isHeroState);
		}

		private void SetIcon(string iconName, Image img)
		{
			// An empty name hides the image; otherwise the image is shown once the sprite arrives.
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
