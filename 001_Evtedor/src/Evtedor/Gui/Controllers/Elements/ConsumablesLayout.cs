/*
 * Lays out one RewardElement per entry of a consumable-id-to-count dictionary on top of
 * SmartLayout. Init stores the shared logic and the dictionary and passes the entry count to the
 * base Init. The overrides take the cell size from the prefab's rect and build each element from
 * the dictionary entry at that index.
 */
namespace Evtedor.Gui.Controllers.Elements
{
	using System.Linq;
	using System.Collections.Generic;

	using UnityEngine;

	using Evtedor.SharedLogic;
	using Evtedor.Locales;

	public class ConsumablesLayout : SmartLayout
	{
		[SerializeField]
		private RewardElement _elementPrefab;

		private Dictionary<string, int> _consumables;
		private ISharedLogic _logic;

		public void Init(ISharedLogic logic, Dictionary<string, int> consumables)
		{
			_logic = logic;
			_consumables = consumables;

			Init(consumables.Count);
		}

		protected override Vector2 GetSize()
		{
			return this._elementPrefab.transform.RectTransform().rect.size;
		}

		protected override GameObject CreateElement(int index)
		{
			var foundRes = _elementPrefab.gameObject.InstantiateInParent<RewardElement>(_rectTransform, false);

			// The index is a position in the dictionary's enumeration order; the key selects the
			// consumable def that supplies the icon, and the value is shown as the amount.
			foundRes.Init(_logic.Defs.heroBoostConsumables[_consumables.ElementAt(index).Key].icon, _consumables.ElementAt(index).Value, null);
			return foundRes.gameObject;
		}
	}
}
