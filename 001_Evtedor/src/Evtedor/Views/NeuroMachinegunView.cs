/*
 * Binds the shared defense map item view to the neuro machinegun model. It adds no members, so
 * menus, state switching and all other behaviour come from DefenseMapItemView.
 */
using Evtedor.Battle.Visualization;
using Evtedor.Fx;
using Evtedor.Gui.Controllers;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Tools;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using Elravan.Common;
using Elravan.EventSystems;
using Elravan.Gui;
using Elravan.Locale;

using lanvetor.evtedor.client;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;


namespace Evtedor.Views
{
	public class NeuroMachinegunView : DefenseMapItemView<NeuroMachinegunModel>
	{
	}
}
