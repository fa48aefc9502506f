/*
 * Dock view that adds a clan button outside the building state when fewer than three buttons
 * exist. The button goes to the carrier, offers to restore a missing carrier, or opens the clan
 * dialog when the player has no clan.
 */
using UnityEngine.Events;
using Evtedor.Models;
using Evtedor.Services.ViewServices;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;
using System.Collections.Generic;
namespace Evtedor.Views
{
	public class DockView : MapItemView<DockModel>
	{
		protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons)
		{
			base.AddMenuButtons(buttons);
			if (_model.State.stateId != "building" && buttons.Count<3)
				buttons.Add(CanvasButtonType.Clan, OnClan);
		}

		public void OnClan()
		{
			if (_model.IsInClan())
			{
				if (_model.HasCarrier())
				{
					_model.GoToCarrier();
				}
				else
				{
					_guiManager.ShowDialog<RestoreCarrierDialog>().Init();
					return;
				}
			}
			else 
			{
				_guiManager.ShowDialog<ClanDialog>().Init(0, true, true);
				return;
			}
		}
	}
}
