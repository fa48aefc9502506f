/*
 * Holds three general tutorial start actions, each driven by the action's value string. One skips
 * the current tutor stage through the shared logic. One opens the chest named by the value through
 * the open-chest queue. One activates the buff named by the value and then refreshes the main
 * screen's shield display.
 */
using Elravan.Log;
using Evtedor.Fx.Chest;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using Evtedor.Views;
using Evtedor.Gui.Controllers;
using Evtedor.Views.Common;
using Evtedor.Gui;
using lanvetor;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.defData;
using System.Collections.Generic;
using UnityEngine;

namespace Evtedor.Tutorial.Helpers
{
	public class SlHelper : BaseHelper
	{
		ISharedLogic _logic;
		IGuiManager _guiManager;

		public SlHelper(
			IDataCenter dataCenter,
			ISharedLogic logic,
			IGuiManager guiManager
		) : base(dataCenter)
		{
			_logic = logic;
			_guiManager = guiManager;
		}
		
		[ActionHandler(TutorStartActionType.SkipStage)]
		protected void SkipStage(string value, Dictionary<string, string> additionalParams)
		{
			// Passes null as the callback, so nothing runs here after the stage is skipped.
			_logic.Commands.SkipTutorStage(null);
		}
		
		[ActionHandler(TutorStartActionType.OpenChest)]
		protected void OpenChest(string value, Dictionary<string, string> additionalParams)
		{
			OpenChestTask task = new OpenChestTask(_logic, _guiManager, _dataCenter);
			task.InitOpenChest(value);
			// Starts the queue with a list holding only this task, which was set up for the chest
			// id in value.
			_dataCenter.OpenChestQueue.Start(new List<OpenChestTask>(){task});
		}
		
		[ActionHandler(TutorStartActionType.ActivateBuff)]
		protected void ActivateBuff(string value, Dictionary<string, string> additionalParams)
		{
			// Refreshes the shield status only from the completion callback, so the main screen is
			// updated after the command finishes.
			_logic.Commands.ActivateBuff(value, true, () =>
			{
				_guiManager.TryGet<ScreenMain>(screen => screen.InitShieldStatus());
			});
		}
	}
}
