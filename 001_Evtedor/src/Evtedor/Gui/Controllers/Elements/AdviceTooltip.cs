/*
 * Shows an advice text with an optional button that takes the player to the part of the game the
 * advice is about. SetAdviceData picks the localized text and, through InitGoto, stores a
 * navigation action chosen by the advice definition's condition; GotoClick closes the main
 * screen's info panels and runs that action. The Find helpers gather candidate global map cells
 * from the shared logic data or the data center model and pick one at random, avoiding the
 * previous pick. Each navigation first switches game state, to home or to the global map, and then
 * opens a dialog or moves the camera.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common.Resources;
using Elravan.Evtedor.Resources;
using Elravan.Resources;
using Evtedor;
using Evtedor.Common;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.Upgrade;
using Evtedor.Gui.Data;
using Evtedor.Utils;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;
using Formatter = Evtedor.Utils.Formatter;

namespace Evtedor.Gui.Controllers.Elements
{
	public class AdviceTooltip : MonoBehaviour
	{
		[SerializeField]
		private Text _text;

		[SerializeField]
		private GameObject _gotoButton;

		[SerializeField]
		private GameObject _replaceButton;


		private Evtedor.SharedLogic.ISharedLogic _logic;
		private Action _gotoAction;
		private RectTransform _anchor;
		private Services.ModelServices.IDataCenter _dataCenter;
		private Services.ViewServices.IGuiManager _guiManager;
		/// <summary>
		/// Cell returned by the previous random pick, so repeated clicks go to a different cell
		/// when more than one qualifies.
		/// </summary>
		private string _lastCellId;


		public void Init(Services.ModelServices.IDataCenter dataCenter, Services.ViewServices.IGuiManager guiManager, Evtedor.SharedLogic.ISharedLogic logic, RectTransform anchor)
		{

			// Init takes effect once; while _logic is set, later calls return here and the
			// services and anchor from the first call stay in use.
			if (_logic != null)
			{
				return;
			}
			_logic = logic;
			_dataCenter = dataCenter;
			_guiManager = guiManager;
			_anchor = anchor;

		}
		public void SetAdviceData(AdviceData adviceData, string dataDesc)
		{
			string text;
			if (adviceData == null)	// Means we show default advice
			{
				text = Elravan.Locale.Locale.TryGet("advice_default_desc");
				_replaceButton.SetActive(false);
			}
			else // Means we show dynamic advice
			{
				// A dynamic advice uses its definition's long description, with dataDesc passed
				// into the locale lookup.
				AdviceDef adviceDef = _logic.Defs.advices[adviceData.id];
				text = Elravan.Locale.Locale.TryGet(adviceDef.longDesc, dataDesc);
				_replaceButton.SetActive(true);	// For now assume every advice has replacement icon

			}
			_text.text = text;

			InitGoto(adviceData);
		}
		public void Show()
		{
			this.gameObject.SetActive(true);
			// Places the tooltip at the anchor's left edge (rect.xMin in the anchor's local space,
			// y 0), turned into a world position, each time it is shown.
			transform.position = _anchor.TransformPoint(new Vector3(_anchor.rect.xMin, 0)); 
		}
		public void Hide()
		{
		
			this.gameObject.SetActive(false);}

		private string ChooseRandomCell(string []cellIds)
		{
			// An empty list throws, so any Find helper that matches no cell ends here.
			if (cellIds.Length == 0)
			{
				throw new Exception ("No cells to choose from. This should NOT happen");
			}
			if (cellIds.Length == 1)
				return cellIds[0];

			string cell;
			// Draws again until the pick differs from the previous one; with a single cell the
			// early return skips this and leaves _lastCellId unchanged.
			do {
				// random, but not the last item
				cell =  cellIds[ UnityEngine.Random.Range(0, cellIds.Length )];
			} while(cell == _lastCellId);

			_lastCellId = cell;
			return cell;
				
		}

		private void InitGoto(AdviceData adviceData)
		{
			// Cleared first so no action from an earlier advice survives; the button is shown only
			// when a branch below sets a new one.
			_gotoAction = null;
			if (adviceData == null)
			{
				_gotoButton.SetActive(false);
				return;
			}
			// The first matching condition in this order decides the action; the lambdas capture
			// adviceData, so cell searches and data reads inside them run at click time.
			var condition = _logic.Defs.advices[adviceData.id].condition;
			if (condition.captureStoryCell != null)
			{
				_gotoAction = () => GotoCellItem(adviceData.data);
			}
			else if (condition.openCell != null)
			{
				_gotoAction = () => GotoOpenCell(FindOpenableCell());
			}
			else if (condition.upgradeHq != null || condition.upgradeMapItem != null)
			{
				// Only the second colon-separated field is read: data "a:42" gives map item id 42,
				// and it is parsed now rather than on click.
				var ids = adviceData.data.Split(':');
				var mapItemId = int.Parse(ids[1]);
				_gotoAction = () => GotoMapItemUpgrade(mapItemId);
			}
			else if (condition.buildMapItem != null)
			{
				_gotoAction = () => GotoMapItemMarket(adviceData.data);
			}
			else if (condition.upgradeUnits != null)
			{
				// Research tab 0 is used for unit upgrades and tab 1 for action upgrades.
				_gotoAction = () => GotoResearch(0);
			}
			else if (condition.upgradeActions != null)
			{
				_gotoAction = () => GotoResearch(1);
			}
			else if (condition.enemyLimit != null)
			{
				_gotoAction = () => GotoCellItem(FindEnemyCell());
			}
			else if (condition.recaptureMines != null)
			{
				_gotoAction = () => GotoCellItem(FindMineToRecapture());
			}

			_gotoButton.SetActive(_gotoAction != null);
		}

		private string FindOpenableCell()
		{
			List<string> cellIds = new List<string>();
			foreach (string cellId in _logic.Defs.globalMap.cells.Keys)
			{
				var model = _dataCenter.GlobalMapModel;
				bool isOpen = model.IsCellOpen(cellId);
				bool isLocked = model.IsCellLocked(cellId);
				bool buyable = model.IsCellBuyable(cellId);

				// A cell qualifies when the global map model reports it closed, not locked and
				// buyable.
				if (!isOpen && !isLocked && buyable)
				{
					cellIds.Add(cellId);
				}
			}
			
			return ChooseRandomCell(cellIds.ToArray());
		}

		private string FindEnemyCell()
		{
			List<string> cellIds = new List<string>();
			foreach (var cellIt in _logic.Data.self.globalMap.openCells)
			{
				// An open cell counts as an enemy when an NPC map holds it or another player's id
				// is set on it.
				if (cellIt.Value.npcMapId != null ||
				    (cellIt.Value.playerId != null && cellIt.Value.playerId != _logic.Data.self.userId))
				{
					cellIds.Add(cellIt.Key);
				}
			}
			return ChooseRandomCell(cellIds.ToArray());

		}

		private string FindMineToRecapture()
		{
			List<string> cellIds = new List<string>();
			foreach (var cellIt in _logic.Data.self.globalMap.openCells)
			{
				// Only mines held by another player count; open cells with no playerId are
				// skipped.
				if (cellIt.Value.playerId != null && cellIt.Value.playerId != _logic.Data.self.userId &&
				    _logic.Defs.globalMap.cells[cellIt.Key].IsMine())
				{ 
					cellIds.Add(cellIt.Key);
				}
			}
			return ChooseRandomCell(cellIds.ToArray());
		}

		private void GotoResearch(int tabIndex)
		{
			// Outside a location state the game returns home first, so the dialog opens over the
			// home base.
			if (!GameStateTools.IsLocation(GameStateManager.GameState))
				GameStateManager.ReturnHome();

			_guiManager.ShowDialog<ResearchDialog>(true,false,null,null).Init(tabIndex);
		}

		private void GotoMapItemMarket(String defId)
		{
			if (!GameStateTools.IsLocation(GameStateManager.GameState))
				GameStateManager.ReturnHome();

			MapItemDef mapDef = _logic.Defs.mapItems[defId];
			// The map item definition's market type selects the market, and defId is passed so the
			// screen opens on that item.
			_guiManager.TryGetOrCreate<ScreenPlayerMarket>(global::Elravan.Gui.DisplayMode.Screen, true, null, null).Init(Models.MarketManager.GetType(mapDef.marketType), defId);
		}

		private void GotoMapItemUpgrade(int itemId)
		{
			if (!GameStateTools.IsLocation(GameStateManager.GameState))
				GameStateManager.ReturnHome();

			// The camera is centred on the item's map position before its upgrade dialog opens
			// with the map model's item for the same id.
			CameraManager.Instance.SetLookPoint( _dataCenter.MapView.GetMapItemPosition(itemId));
			_guiManager.ShowDialog<UpgradeDialog>(true,false,null,null).Init(_dataCenter.MapModel.GetMapItem(itemId));
		}

		private void GotoOpenCell(string cellId)
		{
			GotoGlobalMapItem(cellId, _dataCenter.GlobalMapView.SelectCell);
		}
		private void GotoCellItem(string cellId)
		{
			GotoGlobalMapItem(cellId , _dataCenter.GlobalMapView.SelectItem);
		}
		private void GotoGlobalMapItem(string cellId, Action<string, bool> gotoHandler)
		{
			// The state is read before OpenGlobalMap, so the handler learns whether the map was
			// already showing or has just been opened.
			var isAlreadyGlobalmap = GameStateTools.IsGlobalMap(GameStateManager.GameState);
			if (!isAlreadyGlobalmap)
				GameStateManager.OpenGlobalMap();

			gotoHandler(cellId, isAlreadyGlobalmap);
			CameraManager.Instance.SetLookPoint( _dataCenter.GlobalMapView.GetCellPosition(cellId));
		}

		public void GotoClick()
		{
			// Runs the action that InitGoto chose for the current advice, after the main screen,
			// if present, closes its info panels.
			_guiManager.TryGet<ScreenMain>(mainScreen => mainScreen.CloseInfoPanels());
			_gotoAction();
		}
	}
}
