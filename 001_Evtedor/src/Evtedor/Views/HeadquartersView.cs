/*
 * Headquarters view with no behaviour of its own; menus, state and effects all come from the
 * generic map item view.
 */
using UnityEngine.Events;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Models;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Upgrade;
using Elravan.Gui;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;
namespace Evtedor.Views
{
	public class HeadquartersView : MapItemView<HeadquartersModel>
	{
	}
}
