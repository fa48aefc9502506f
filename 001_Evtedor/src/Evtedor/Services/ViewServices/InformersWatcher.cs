/*
 * Once shared data is initialized, this watches game state and informer changes. On the first
 * entry to the global map it shows the informers event dialog, waiting until any active tutorial
 * ends. While the player previews the map of the informers' base cell, an informers change
 * switches to the global map. Reset unsubscribes all three handlers.
 */
using System;
using Elravan.Common;
using Elravan.SharedLogic;
using Evtedor.Gui;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using Evtedor.Tutorial;
using lanvetor.evtedor.gameData;

namespace Evtedor.Services.ViewServices
{
	[InstantiateAtRegister]
	public class InformersWatcher : ServiceBase, IInformersWatcher 
	{
		private ISharedLogic SharedLogic
		{
			get
			{
				return Use<ISharedLogic>();
			}
		}

		public override void OnContainerSet()
		{
			SharedLogic.DataInited += Init;
		}

		public void Init(GameData data)
		{
			// Unsubscribing first keeps repeated DataInited calls from adding duplicate handlers.
			// The direct call handles the state that is already current.
			GameStateManager.GameStateChanged -= GameStateManagerOnGameStateChanged;
			GameStateManager.GameStateChanged += GameStateManagerOnGameStateChanged;
			GameStateManagerOnGameStateChanged(GameStateManager.GameState);
			
			Use<IDataCenter>().InformersModel.InformersChanged -= InformersModelOnInformersChanged;
			Use<IDataCenter>().InformersModel.InformersChanged += InformersModelOnInformersChanged;
		}

		private void InformersModelOnInformersChanged()
		{
			if (GameStateManager.GameState == GameState.MapPreview && IsInformersMap())
			{
				GameStateManager.OpenGlobalMap();
			}
		}

		private bool IsInformersMap()
		{
			string generalModeInformersCellId = SharedLogic.Data.self.informers.baseCellId;
			var gameData = SharedLogic.Data;
			// A null base cell id means there is no informers map. Otherwise the current map's
			// npcId must equal the npcMapId of that open cell.
			return generalModeInformersCellId != null && gameData.map.npcId==gameData.self.globalMap.openCells[generalModeInformersCellId].npcMapId;
		}

		private void GameStateManagerOnGameStateChanged(GameState gameState)
		{
			if (GameStateManager.GameState == GameState.GlobalMap)
			{
				// Stops when there is no informers data.
				if (SharedLogic.Data.self.informers==null==true)
					return;
				if (SharedLogic.Data.self.informers.eventFirstShown == false)
				{
					ShowEventStart();
				}
			}
		}

		private void ShowEventStart()
		{
			TutorialModel tutorialModel = Use<IDataCenter>().Tutorial;
			// The handler is always detached first, so it is attached at most once. While a
			// tutorial is active, it retries when the tutorial ends.
			tutorialModel.TutorEnded -= ShowEventStart;
			if (tutorialModel.IsTutorActive)
			{
				tutorialModel.TutorEnded += ShowEventStart;
				return;
			}

			// The flag is set before the activity check, so the dialog is tried only once even if
			// the event is inactive.
			SharedLogic.Commands.SetInformersEventFirstShown();
			
			if (SharedLogic.Queries.IsInformersEventActive(SharedLogic.TimeProvider.GetTime()))
			{
				Use<IGuiManager>().ShowDialog<InformersView>();
			}
		}
				

		public void Reset()
		{
			GameStateManager.GameStateChanged -= GameStateManagerOnGameStateChanged;
			Use<IDataCenter>().InformersModel.InformersChanged -= InformersModelOnInformersChanged;
			Use<IDataCenter>().Tutorial.TutorEnded -= ShowEventStart;
		}
	}
}
