/*
 * Links map slots to the tutorial. It turns highlight and arrow on or off for a slot found by id,
 * and it skips the stage when a dock already exists on the map. As a skip action, it waits for one
 * tap on a slot. It keeps the tapped slot view in a field and subscribes to its click. The first
 * click unsubscribes, clears the field and fires the skip action through the base helper.
 */
using System.Collections.Generic;
using Evtedor.Views.Common;
using Elravan.Log;
using Evtedor.SharedLogic;
using Evtedor.Services.ModelServices;
using lanvetor.evtedor.gameData;
using UnityEngine;
using Evtedor.Models;

namespace Evtedor.Tutorial.Helpers
{
	public class SlotHelper : BaseHelper
	{
		private readonly TapProvider _tapProvider;
		private MapSlotView _view;
		private ISharedLogic _logic;

		public SlotHelper(IDataCenter dataCenter, ISharedLogic logic) : base(dataCenter)
		{
			_logic = logic;
		}
		
		[SkipHandler(TutorSkipActionType.SlotTap)]
		protected void SlotTap(string value, Dictionary<string, string> additionalParams)
		{
			// Logs an error and subscribes nothing when the slot id is unknown, so this skip
			// action never completes for that value.
			var slot = _dataCenter.MapView.GetSlot(value);
			if (slot == null)
			{
				Tracer.LogError("MoveCameraToSlot helper :: can't find slot " + value + ".", TagType.Tutorial);
			}
			else
			{
				_view = slot;
				_view.OnClick += ViewOnSlotTap;
			}
		}

		/// <summary>
		/// Unsubscribes first, so the handler runs once per SlotTap registration even if the slot
		/// is clicked again.
		/// </summary>
		private void ViewOnSlotTap()
		{
			_view.OnClick -= ViewOnSlotTap;
			_view = null;
			FireSkipAction();
		}
		
		[ActionHandler(TutorStartActionType.HiglightSlotOn)]
		protected void HiglightObjectOn(string value, Dictionary<string, string> additionalParams)
		{
			var slot = _dataCenter.MapView.GetSlot(value);
			// The arrow is shown at -90 together with the highlight. HiglightObjectOff hides both
			// for the same slot id.
			slot.ShowArrow(-90);
			slot.Highlight(true);
		}
		
		[ActionHandler(TutorStartActionType.HiglightSlotOff)]
		protected void HiglightObjectOff(string value, Dictionary<string, string> additionalParams)
		{
			var slot = _dataCenter.MapView.GetSlot(value);
			slot.HideArrow();
			slot.Highlight(false);
		}
		
		[ActionHandler(TutorStartActionType.CheckIfDockBuilt)]
		protected void CheckIfDockBuilt(string value, Dictionary<string, string> additionalParams)
		{
			// Skips the stage only when a DockModel is already on the map; otherwise the stage
			// goes on as normal.
			if (_dataCenter.MapModel.IsMapItemExist<DockModel>())
			{
				Tracer.Log("Dock exists, skipping stage", TagType.Tutorial);
				_logic.Commands.SkipTutorStage(null);
			}
		}
	}
}
