/*
 * Runs the global map steps of the tutorial. Methods tagged ActionHandler perform start actions,
 * methods tagged SkipHandler arm a wait for a player tap, and the callbacks call FireSkipAction
 * when the awaited tap arrives. A step value is either a literal cell id or the LastCapturedCell
 * or LastOpenedCell marker, which is resolved to a real id from the map model or the player's data
 * before use. Pending waits are held in _awaitingGlobalMapCellTap and _globalView, and
 * ClearSkipEvents detaches them without firing.
 */
using System.Collections.Generic;
using Elravan.Log;
using Evtedor.Common;
using Evtedor.GlobalMap;
using Evtedor.Input;
using Evtedor.SharedLogic;
using Evtedor.Services.ModelServices;
using UnityEngine;
using Evtedor.Services;

namespace Evtedor.Tutorial.Helpers
{
	public class GlobalMapHelper : BaseHelper
	{
		private ISharedLogic _logic;
		/// <summary>
		/// The map item whose Clicked event is awaited; null when no item tap is pending.
		/// </summary>
		private GlobalMapItemView _globalView;
		
		public GlobalMapHelper(IDataCenter dataCenter, ISharedLogic logic) : base(dataCenter)
		{
			_logic = logic;
		}

		/// <summary>
		/// Cell id awaited by GlobalMapViewOnCellClick; a non-null value also tells ClearSkipEvents
		/// that OnCellClick is subscribed.
		/// </summary>
		protected string _awaitingGlobalMapCellTap;

		#region Actions
		
		[ActionHandler(TutorStartActionType.GoHome)]
		protected void GoHome(string value, Dictionary<string, string> additionalParams)
		{
			GameStateManager.ReturnHome();
		}
		
		[ActionHandler(TutorStartActionType.HighlightClanGlobalEnemiesOn)]
		protected void HighlightClanGlobalEnemiesOn(string value, Dictionary<string, string> additionalParams)
		{
			// The value must parse as a bool, "true" or "false" in any case, or bool.Parse throws
			// FormatException; it is passed as the third flag.
			_dataCenter.ClanGlobalMapView.SetBuildingsHighlightState(true, false, bool.Parse(value));
		}
		
		[ActionHandler(TutorStartActionType.HighlightClanGlobalEnemiesOff)]
		protected void HighlightClanGlobalEnemiesOff(string value, Dictionary<string, string> additionalParams)
		{
			_dataCenter.ClanGlobalMapView.SetBuildingsHighlightState(false, false, bool.Parse(value));
		}
		
		[ActionHandler(TutorStartActionType.HiglightGlobalObjectOn)]
		protected void HiglightGlobalObjectOn(string value, Dictionary<string, string> additionalParams)
		{
			string id = value;
			
			// With a lastCapturedSellType parameter, the model finds the last captured cell of
			// that type; otherwise the cell captured during the tutorial is used. A null result
			// logs an error and the action stops without highlighting.
			if ( value == LastCapturedCell )
			{
				if ( additionalParams != null && additionalParams.ContainsKey( "lastCapturedSellType" ) )
				{
					id = _dataCenter.GlobalMapModel.GetLastCapturedCell( additionalParams["lastCapturedSellType"] );
					if(id == null)
					{
						Tracer.LogError("cant find LastCapturedObject with type " + additionalParams["lastCapturedSellType"], Elravan.Log.TagType.AbTestSystem);
						return;
					}
				}
				else
				{
					id = _logic.Data.self.tutorialCapturedCellId;
					if(id == null)
					{
						Tracer.LogError("cant find tutorialCapturedCellId "+_logic.Data.self.tutorialCapturedCellId, Elravan.Log.TagType.AbTestSystem);
						return;
					}
				}
				
			}
			else if ( value == LastOpenedCell)
			{
				id = _logic.Data.self.globalMap.lastOpenedCell;
				if(id == null)
				{
					Tracer.LogError("cant find last opened cell", Elravan.Log.TagType.AbTestSystem);
					return;
				}
			}
			
			// A value that is neither marker is used as the cell id unchanged.
			_dataCenter.GlobalMapView.ShowMapItemArrow(id);
			_dataCenter.GlobalMapView.HighlightMapItem(id , true);
		}
		
		[ActionHandler(TutorStartActionType.HiglightGlobalObjectOff)]
		protected void HiglightGlobalObjectOff(string value, Dictionary<string, string> additionalParams)
		{
			string id = value;
			
			// Resolves the value as HiglightGlobalObjectOn does, so an Off step with the same
			// value and parameters reaches the same cell while the underlying data is unchanged.
			if ( value == LastCapturedCell )
			{
				if ( additionalParams != null && additionalParams.ContainsKey( "lastCapturedSellType" ) )
				{
					id = _dataCenter.GlobalMapModel.GetLastCapturedCell( additionalParams["lastCapturedSellType"] );
					if(id == null)
					{
						Tracer.LogError("cant find LastCapturedObject with type " + additionalParams["lastCapturedSellType"], Elravan.Log.TagType.AbTestSystem);
						return;
					}
				}
				else
				{
					id = _logic.Data.self.tutorialCapturedCellId;
					if(id == null)
					{
						Tracer.LogError("cant find tutorialCapturedCellId "+_logic.Data.self.tutorialCapturedCellId, Elravan.Log.TagType.AbTestSystem);
						return;
					}
				}
				
			}
			else if ( value == LastOpenedCell)
			{
				id = _logic.Data.self.globalMap.lastOpenedCell;
				if(id == null)
				{
					Tracer.LogError("cant find last opened cell", Elravan.Log.TagType.AbTestSystem);
					return;
				}
			}
			
			_dataCenter.GlobalMapView.HideMapItemArrow(id);
			_dataCenter.GlobalMapView.HighlightMapItem(id , false);
		}
		
		[ActionHandler(TutorStartActionType.HighlightPlayerEnemyBase)]
		protected void HighlightPlayerEnemyBase(string value, Dictionary<string, string> additionalParams)
		{
			// The value parses as a bool: true shows arrow and highlight, points the camera at the
			// base and makes its bubble interactable; false only hides arrow and highlight.
			var cellId = _dataCenter.GlobalMapModel.GetFirstPlayerEnemyBaseCellId();
			
			if ( cellId != null)
			{
				if ( bool.Parse( value ) )
				{
					_dataCenter.GlobalMapView.ShowMapItemArrow(cellId);
					_dataCenter.GlobalMapView.HighlightMapItem(cellId , true);
					Vector3 point = _dataCenter.GlobalMapView.GetItemPosition( cellId );
					CameraManager.Instance.SetLookPoint(point);
					_dataCenter.GlobalMapView.SetBubbleInteractable(cellId);
				}
				else
				{
					_dataCenter.GlobalMapView.HideMapItemArrow(cellId);
					_dataCenter.GlobalMapView.HighlightMapItem(cellId , false);					
				}				
			}
			else
			{
				Tracer.LogError("cant find cell with player as enemy", Elravan.Log.TagType.AbTestSystem);
			}
		}
		
		[ActionHandler(TutorStartActionType.UnlockGlobalMapCellTap)]
		protected void UnlockGlobalMapCellTap(string value, Dictionary<string, string> additionalParams)
		{
			// The value is stored as is as the clickable cell of the map view.
			_dataCenter.GlobalMapView.ClickableCell = value;
		}
		#endregion
		
		
		
		#region Skips
		
		[SkipHandler(TutorSkipActionType.GlobalMapCellTap)]
		protected void GlobalMapCellTap(string value, Dictionary<string, string> additionalParams)
		{
			// Only a click on this exact cell completes the step; GlobalMapViewOnCellClick ignores
			// other cells and keeps waiting.
			_awaitingGlobalMapCellTap = value;
			_dataCenter.GlobalMapView.OnCellClick += GlobalMapViewOnCellClick;
		}
		
		[SkipHandler(TutorSkipActionType.PlayerEnemyBaseTap)]
		protected void PlayerEnemyBaseTap(string value, Dictionary<string, string> additionalParams)
		{
			var cellId = _dataCenter.GlobalMapModel.GetFirstPlayerEnemyBaseCellId();
			
			if ( cellId != null)
			{
				// Input is limited to this cell's object before its click is awaited.
				EventSystemManager.ExtendedInputModule.SetClickableObject(cellId);
				_globalView = _dataCenter.GlobalMapView.GetItem(cellId);
				_globalView.Clicked+=GlobalViewOnClicked;	
			}
			else
			{
				Tracer.LogError("cant find cell with player as enemy", Elravan.Log.TagType.AbTestSystem);
			}
		}
		
		[SkipHandler(TutorSkipActionType.GlobalObjectTap)]
		protected void GlobalObjectTap(string value, Dictionary<string, string> additionalParams)
		{
			// Same marker resolution as the highlight actions; on failure no click is awaited, so
			// no tap can complete the step.
			string id = value;
			
			if ( value == LastCapturedCell )
			{
				if ( additionalParams != null && additionalParams.ContainsKey( "lastCapturedSellType" ) )
				{
					id = _dataCenter.GlobalMapModel.GetLastCapturedCell( additionalParams["lastCapturedSellType"] );
					if(id == null)
					{
						Tracer.LogError("cant find LastCapturedObject with type " + additionalParams["lastCapturedSellType"], Elravan.Log.TagType.AbTestSystem);
						return;
					}
				}
				else
				{
					id = _logic.Data.self.tutorialCapturedCellId;
					if(id == null)
					{
						Tracer.LogError("cant find tutorialCapturedCellId "+_logic.Data.self.tutorialCapturedCellId, Elravan.Log.TagType.AbTestSystem);
						return;
					}
				}
				
			}
			else if ( value == LastOpenedCell)
			{
				id = _logic.Data.self.globalMap.lastOpenedCell;
				if(id == null)
				{
					Tracer.LogError("cant find last opened cell", Elravan.Log.TagType.AbTestSystem);
					return;
				}
			}
			
			_globalView = _dataCenter.GlobalMapView.GetItem(id);
			_globalView.Clicked += GlobalViewOnClicked;	
		}
		#endregion

		#region Callbacks
		
		protected void GlobalMapViewOnCellClick(string cellId)
		{
			// Ids are compared by string value; a mismatch leaves the subscription in place.
			if (_awaitingGlobalMapCellTap ==cellId)
			{
				_awaitingGlobalMapCellTap = null;
				_dataCenter.GlobalMapView.OnCellClick -= GlobalMapViewOnCellClick;
				FireSkipAction();
			}
		}
		
		private void GlobalViewOnClicked(Vector2? coords)
		{
			// Any click on the item completes the step and the coordinates are ignored;
			// unsubscribing and clearing before FireSkipAction counts the click once and leaves
			// ClearSkipEvents nothing to detach.
			_globalView.Clicked -= GlobalViewOnClicked;
			_globalView = null;
			FireSkipAction();
		}
		#endregion
		
		#region Cleanup
		
		public override void ClearSkipEvents()
		{             
			// Drops pending waits without firing a skip; each is guarded by its null check, so a
			// second call does nothing.
			if (_globalView != null)
			{
				_globalView.Clicked -=GlobalViewOnClicked;
				_globalView = null;
			}
			
			if (_awaitingGlobalMapCellTap!= null)
			{
				_dataCenter.GlobalMapView.OnCellClick -= GlobalMapViewOnCellClick;
				_awaitingGlobalMapCellTap = null;
			}
		}
		#endregion
	}
}
