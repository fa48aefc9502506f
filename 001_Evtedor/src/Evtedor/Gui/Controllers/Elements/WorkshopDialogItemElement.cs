/*
 * Shows one ingredient of a workshop recipe: its icon and an "available/required" count coloured
 * by whether enough is held, with its SpecialButton locked while the recipe is unavailable. Init
 * sets all of this up. UpdateAvailableCount later refreshes the count from the player's
 * consumables and reports whether the requirement is met. The special material kind given to Init
 * only drives the two flags that mark clan war and clan material elements.
 */
using System.Collections.Generic;
using Elravan.Resources;
using Evtedor.Extension;
using Evtedor.Gui.Data;
using Evtedor.Tutorial;
using UnityEngine;
using UnityEngine.UI;
using Elravan.Common.Resources;

namespace Evtedor.Gui.Controllers.Elements
{
	public class WorkshopDialogItemElement : MonoBehaviour
	{
		[SerializeField] private Image _consumableImage;
		[SerializeField] private Text _countText;
		[SerializeField] private ColorsMap _countColors;
		private IResource<Sprite> _iconLoader;

		private ConsumableEntry _data;
		HeroBoostConsumableDefExtension.SpecialMatirials _specialMatirial;

		public bool IsClanWarMaterialElement => _specialMatirial == HeroBoostConsumableDefExtension
			                                        .SpecialMatirials.ClanWarMaterial;
		
		public bool IsClanHhMaterialElement => _specialMatirial == HeroBoostConsumableDefExtension
			                                       .SpecialMatirials.ClanHhMaterial;
		
		public string ConsumableId => _data.DefId;

		public void Init(ConsumableEntry data, bool isRecipeAvailable,
			HeroBoostConsumableDefExtension.SpecialMatirials specialMatirials =
				HeroBoostConsumableDefExtension.SpecialMatirials.None)
		{
			_specialMatirial = specialMatirials;
			// This flag is true when fewer are available than required, e.g. 1/3, which selects
			// the "NotAvailable" colour.
			var isEnough = data.AvailableCount < data.RequairedCount;
			_data = data;
			_countText.text = data.AvailableCount + "/" + data.RequairedCount;
			// _countColors must hold both the "Available" and "NotAvailable" keys.
			_countText.color = isEnough ? _countColors["NotAvailable"] : _countColors["Available"];

			_iconLoader = ResourceStorage.Instance.Get<Sprite>(data.IconId);
			_iconLoader.GetAsset(OnIconLoaded);
			LockElement(!isRecipeAvailable);
		}

		private void LockElement(bool isLocked)
		{
			// Requires a SpecialButton component on the same game object.
			gameObject.GetComponent<SpecialButton>().Lock(isLocked, this);
		}
		
		private void OnIconLoaded(Sprite sprite)
		{
			_consumableImage.sprite = sprite;
			_consumableImage.SetNativeSize();
		}

		/// <summary>
		/// Always applies the lock state first; a null dictionary keeps the current count and text.
		/// A consumable missing from the dictionary counts as 0, so with 2 required it shows "0/2"
		/// and returns false. The result is true when available is at least required.
		/// </summary>
		public bool UpdateAvailableCount(Dictionary<string, int> playerConsumables, bool lockElement = false)
		{
			LockElement(lockElement);
			if (playerConsumables != null)
			{
				_data.AvailableCount = playerConsumables.ContainsKey(_data.DefId)
					                       ? playerConsumables[_data.DefId]
					                       : 0;
				_countText.text = _data.AvailableCount + "/" + _data.RequairedCount;
				_countText.color = _data.AvailableCount < _data.RequairedCount
					                   ? _countColors["NotAvailable"]
					                   : _countColors["Available"];
			}

			return _data.AvailableCount >= _data.RequairedCount;
		}

		private void OnDestroy()
		{
			// Releases the icon handle taken in Init; the null check covers an element destroyed
			// before Init ran.
			if (_iconLoader != null)
			{
				_iconLoader.Dispose();
				_iconLoader = null;
			}
		}
	}
}
