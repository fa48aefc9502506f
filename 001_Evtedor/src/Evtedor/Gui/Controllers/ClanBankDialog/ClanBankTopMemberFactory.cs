/*
 * Creates top-list row elements for the clan bank carousel. Each new row gets the data center, the
 * GUI manager and the shared logic, plus two callbacks: one supplied by the owner to reload the
 * parent content, and one that closes the clan bank dialog.
 */
using System;
using Elravan.Log;
using Elravan.Network;
using Evtedor.Clans.Data;
using Evtedor.Gui.Carousel;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Social;
using Evtedor.Utils;
using Evtedor.SharedLogic;
using UnityEngine;
using lanvetor.evtedor.clanData;

namespace Evtedor.Gui.Controllers.ClanBankDialog
{
	public class ClanBankTopMemberFactory : ICarouselFactory<ClanBankTopMemberData>
	{
		public ClanBankTopMemberFactory(ClanBankTopElement prefab, IGuiManager guiManager, ISharedLogic sharedLogic, IDataCenter dataCenter, Action updateParentCallback)
		{
			_prefab = prefab;
			_guiManager = guiManager;
			_logic = sharedLogic;
            _dataCenter = dataCenter;
            _updateParentContent = updateParentCallback;
		}


		public ICarouselItem<ClanBankTopMemberData> Create(RectTransform parent)
		{
			// The row is created as a child of the carousel's parent transform.
			var element = _prefab.gameObject.InstantiateInParent<ClanBankTopElement>(parent, false);
			element.SetEnvironment(_dataCenter, _guiManager, _logic);
			element.SetCallBacks(_updateParentContent, CloseParentDialog);

            return element;
		}


		/// <summary>
		/// Passes a close action to the GUI manager's TryGet for the ClanBankDialog.
		/// </summary>
		private void CloseParentDialog()
		{
			_guiManager.TryGet<ClanBankDialog>(d => d.Close());
		}


		/// <summary>
		/// Calls UpdateActiveContent on the ClanBankDialog through the GUI manager.
		/// </summary>
		private void UpdateParentContent()
		{
			_guiManager.TryGet<ClanBankDialog>(d => d.UpdateActiveContent());
		}


		private readonly ClanBankTopElement _prefab;
        private string _observerId;
        private Services.ViewServices.IGuiManager _guiManager;
        private ISharedLogic _logic;
        private Action _updateParentContent;
        private Services.ModelServices.IDataCenter _dataCenter;
	}
}
