/*
 * Builds the scrolling list of skins. Init destroys the previous rows, sorts every skin key from
 * the definitions, creates one row per skin and then sends a command that cleans the new-skins
 * list. Compare places skins currently marked new ahead of the others. Within each group, skins
 * are ordered by descending weight.
 */
using System.Collections.Generic;
using System.Linq;
using Elravan.SharedLogic;
using Evtedor.Data;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
	public class SkinsList : MonoBehaviour
	{
		#region Unity Editor Fields

		[SerializeField] private GameObject _itemPrefab;
		[SerializeField] private Transform _itemContainer;
		[SerializeField] private ScrollRect _scrollRect;

		#endregion

		protected ISharedLogic _logic;
		protected IGuiManager _guiManager;
		protected IDataCenter _dataCenter;
		
		private List<SkinItem> _items = new List<SkinItem>();

		#region Controller methods

		public void Init(ISharedLogic sharedLogic, IGuiManager guiManager, IDataCenter dataCenter)
		{
			_logic = sharedLogic;
			_guiManager = guiManager;
			_dataCenter = dataCenter;
			_scrollRect.verticalNormalizedPosition = 1f;

			foreach (var item in _items)
			{
				item.transform.SetParent(null);
				Destroy(item.gameObject);
			}
			
			_items.Clear();

			// Sorting runs before the CleanNewAvailableSkins command below, so Compare still sees
			// which skins are marked new.
			var skinsKeys = _logic.Defs.baseSkins.Keys.ToList();
			skinsKeys.Sort(Compare);

			foreach (var skinId in skinsKeys)
			{
				var item = _itemPrefab.InstantiateInParent<SkinItem>(_itemContainer);
				item.Init(skinId, _logic, _guiManager, _dataCenter);
				_items.Add(item);
			}

			_logic.Commands.CleanNewAvailableSkins(null);
		}

		private int Compare(string a, string b)
		{
			if (_logic.Data.self.baseSkin.newAvailableSkins != null)
			{
				var aContains = _logic.Data.self.baseSkin.newAvailableSkins.Contains(a);
				var bContains = _logic.Data.self.baseSkin.newAvailableSkins.Contains(b);

				if (aContains != bContains)
				{
					// For example, a new skin of weight 1 comes before an old skin of weight 9,
					// while two new skins fall through to the weight comparison.
					return aContains ? -1 : 1;
				}
			}

			// Operands are swapped to give descending order, so a weight of 9 sorts ahead of a
			// weight of 3.
			return _logic.Defs.baseSkins[b].weight.CompareTo(_logic.Defs.baseSkins[a].weight);
		}

		private void OnDestroy()
		{
			_items.Clear();
			_items = null;
		}
		#endregion
	}
}
