/*
 * Switches the npc chain screen between the hire-and-start block and the refill block, depending
 * on whether the last opened event has started. Init passes the controller's logic and data center
 * to both blocks before the first state update. OnDispose disposes both blocks so they drop their
 * subscriptions.
 */
using UnityEngine;
using UnityEngine.UI;
using Elravan.SharedLogic;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.defData;
using lanvetor;
using Evtedor.Tutorial;
using Evtedor.Models;
using Evtedor.Locales;
using Elravan.Locale;
using Evtedor.Services.ModelServices;
using Evtedor.Services;
using Evtedor.SharedLogic;
using Elravan.Gui;

namespace Evtedor.Gui.Controllers.NpcChain
{
    public class NpcChainButtonsController : GuiController {
		
		[SerializeField] NpcChainRefillBlock _refill;
		[SerializeField] NpcChainHireAndStartBlock _hireAndStart;


		public NpcChainHireAndStartBlock GetHireAndStartBlock () {
			return _hireAndStart;
		}

		public void Init () {
			_refill.Init (_logic, _dataCenter);
			_hireAndStart.Init (_logic, _dataCenter);

			UpdateState ();
		}

		public void UpdateState () {
			var isStarted = _logic.Queries.NpcChain.IsEventStarted(_dataCenter.NpcChainsModel.LastOpenedNpcChainEventId);

			// Exactly one block is active: hire and start before the event starts, refill
			// afterwards.
			_hireAndStart.gameObject.SetActive (!isStarted);
			_refill.gameObject.SetActive (isStarted);
		}

		protected override void OnDispose()
		{
			base.OnDispose();

			_hireAndStart.Dispose();
			_refill.Dispose();
		}
	}
}
