/*
 * Supplies the NPC chain cell popup: its prefab path, its readiness, and a two-step setup. The
 * setup first positions the popup at the anchors and then fills it from the cell's NpcChainItem.
 */
using System.Collections.Generic;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Tutorial;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.Events;


namespace Evtedor.GlobalMap
{
	public class NpcChainGlobalMapItemPopupInitializer : IPopupInitializer
	{
		private readonly NpcChainItem _item;

		private readonly DefData _defs;

		private IDataCenter _dataCenter;

		public NpcChainGlobalMapItemPopupInitializer(NpcChainItem item, DefData defs, IDataCenter dataCenter)
		{
			_dataCenter = dataCenter;
			_item = item;
			_defs = defs;
		}

		/// <summary>
		/// Always true, so the popup can be created at once.
		/// </summary>
		public bool IsReadyToBeCreated
		{
			get { return true; }
		}

		public string PrefabId
		{
			get { return "Gui/NpcChain/NpcChainGlobalItemPopup"; }
		}

		public void Init(GameObject popupObject, Vector3 followPoint, Vector3 topAnchor, Vector3 bottomAnchor,
			Dictionary<CanvasButtonType, UnityAction> entries, double timer = 0)
		{
			var popup = popupObject.GetComponent<NpcChainGlobalItemPopup>();
			popup.Init(followPoint,topAnchor,bottomAnchor);
			// The result of CheckIfProgressAvailable becomes the popup's showResetButton flag.
			// GetActiveRestriction decides whether the blocked layout is used.
			popup.Init(_defs, _dataCenter, entries, _item.GetRewardPoints(), _item.GetStreakRewardPoints(), _item.GetStreakCount(), _item.CellName, _item.GetActiveRestriction(), _item.CheckIfProgressAvailable());
		}
	}
}
