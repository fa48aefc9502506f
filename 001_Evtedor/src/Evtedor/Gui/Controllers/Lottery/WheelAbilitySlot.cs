/*
 * Shows an ability reward on a wheel slot. Show activates the slot, loads the big and small icons
 * by name, prints the level and tints the slot-type image from a colour map. An empty icon name
 * hides the matching image instead of loading one.
 */
using System;
using Elravan.Resources;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Lottery
{
	public class WheelAbilitySlot : MonoBehaviour
	{
		public enum SlotAbilityType
		{
			attack,
			defend,
			disarm,
			all,
		}

		public enum SlotState
		{
			Empty,
			Filled,
			Blocked,
		}

		[SerializeField]
		private Image _smallIcon;
		[SerializeField]
		private Image _bigIcon;
		[SerializeField]
		private ColorsMap _colorsMap;
		[SerializeField]
		protected Text _levelValue;
		[SerializeField]
		private Image _slotType;

		public void Show(int level, string slotType, string bigIconName, string smallIconName = "")
		{
			gameObject.SetActive(true);

			SetIcon(bigIconName, _bigIcon);
			SetIcon(smallIconName, _smallIcon);

			// Level is zero-based here, so level 0 is shown as ToRoman(1).
			_levelValue.text = Formatter.ToRoman(level + 1);

			// The colour key joins the ability type and Filled, so "defend" gives "defend_Filled".
			string spriteKey = string.Format("{0}_{1}", ParseSlotAbilityType(slotType), SlotState.Filled);
			Color slotColor = _colorsMap[spriteKey];
			_slotType.color = slotColor;
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}

		public static SlotAbilityType ParseSlotAbilityType(string slotAbilityType)
		{
			// Null or empty input falls back to attack; any other name must match an enum member
			// exactly, since case is not ignored, or Enum.Parse throws.
			if (!string.IsNullOrEmpty(slotAbilityType))
			{
				return (SlotAbilityType) Enum.Parse(typeof (SlotAbilityType), slotAbilityType, false);
			}

			return SlotAbilityType.attack;
		}

		public static SlotState ParseSlotState(string slotState)
		{
			if (!string.IsNullOrEmpty(slotState))
			{
				return (SlotState) Enum.Parse(typeof (SlotState), slotState, false);
			}

			return SlotState.Empty;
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
