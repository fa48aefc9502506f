/*
 * Displays one battle report as a carousel row and, when the row is tapped, opens a detail panel
 * for it. SetEnvironment stores the services and containers and must come before Init. Init
 * classifies the report through the shared logic, fills in the text, elapsed time and icons, and
 * forces the unselected look. OnTap toggles the panel, placing a new one beside the row or, on the
 * global map, above the target's map item while scrolling the camera so the item sits beneath it.
 */
using System;
using Elravan.Locale;
using Elravan.Resources;
using Elravan.Utils;
using Evtedor;
using Evtedor.Common;
using Evtedor.GlobalMap;
using Evtedor.Gui;
using Evtedor.Gui.Canvases;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.BattleReports;
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Utils;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.battleReport;
using lanvetor.evtedor.clanData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.BattleReports
{
	public class BattleReportCell : MonoBehaviour, ICarouselItem<BattleReport>, IDisposable
	{
		public BattleReport Data
		{
			get
			{
				return _battleReport;
			}
		}

		public RectTransform Rect
		{
			get
			{
				return this.RectTransform();
			}
		}

		public void Clear()
		{
		}

		public void Dispose()
		{
		}

		public void SetEnvironment(IGuiManager guiManager, ISharedLogic sharedLogic, IDataCenter dataCenter, GameObject battleReportInfoContainer, BattleReportsPanel battleReportsPanel, TouchOutsideHandler touchOutsideHandler)
		{
			_guiManager = guiManager;
			_dataCenter = dataCenter;
			_sharedLogic = sharedLogic;
			_battleReportInfoContainer = battleReportInfoContainer;
			_battleReportsPanel = battleReportsPanel;
			_touchOutsideHandler = touchOutsideHandler;
		}

		public void Init(BattleReport battleReport)
		{
			_battleReport = battleReport;
			_logEventType = LogEventType.Create(battleReport, _sharedLogic);
			// A report of a type LogEventType does not know gets no type; its row stays blank.
			if (_logEventType == null)
				return;
			Unselect(true);
			_text.text = Elravan.Locale.Locale.TryGet(_logEventType.Label, new object[0]);
			// Elapsed time is the current time minus the report time, in milliseconds; a report
			// 90000 ms old is formatted from 90000.
			_timeText.text = Converter.MsToFormatedStringShort(_sharedLogic.TimeProvider.GetTime() - (long)_battleReport.time);
			_icon.sprite = _spritesMap.GetSprite(_logEventType.IconKey);
			string subIconKey = _logEventType.SubIconKey;
			// Only some event types have a sub icon, so the image is hidden rather than left
			// showing the sprite from an earlier Init.
			if (subIconKey != null)
			{
				_subIcon.sprite = _spritesMap.GetSprite(subIconKey);
				_subIcon.enabled = true;
			}
			else
			{
				_subIcon.enabled = false;
			}
		}

		public void Unselect(bool force = false)
		{
			// Without force, this acts only while a panel is open; Init passes true so a fresh row
			// gets the unselected look. It needs a non-null _logEventType for the colour lookup.
			if (!(_battleReportInfo == null) || force)
			{
				_back.sprite = _backUnselected;
				_text.color = _colorsMap[_logEventType.Color];
				_timeBack.sprite = _timeBackUnselected;
				_timeText.color = _colorsMap.GetColor("time_unselected");
				_arrow.sprite = _arrowUnselected;
				if (_battleReportInfo != null)
				{
					UnityEngine.Object.Destroy(_battleReportInfo.gameObject);
					_battleReportInfo = null;
				}
			}
		}

		private void Select()
		{
			if (!(_battleReportInfo != null))
			{
				// Reports this cell to the panel before switching to the selected sprites.
				_battleReportsPanel.Select(this);
				_back.sprite = _backSelected;
				_timeBack.sprite = _timeBackSelected;
				_timeText.color = _colorsMap.GetColor("time_selected");
				_arrow.sprite = _arrowSelected;
				CreateBattleReportInfo();
			}
		}

		private void CreateBattleReportInfo()
		{
			GameObject reference = ResourceStorage.Instance.Get<GameObject>(_logEventType.ReportInfoPrefab).Asset;
			_battleReportInfo = reference.InstantiateInParent<BattleReportInfoBase>(_battleReportInfoContainer.transform, false);
			RectTransform cellRect = (RectTransform)base.transform;
			RectTransform infoRect = (RectTransform)_battleReportInfo.transform;
			RectTransform containerRect = (RectTransform)_battleReportInfoContainer.transform;
			if (_createInfoMode == CreateInfoMode.PointAtPanel)
			{
				infoRect.pivot = new Vector2(0f, 0.5f);
				CanvasBase canvas = _battleReportInfoContainer.GetComponentInParent<CanvasBase>();
				Vector3[] cellCorners = new Vector3[4];
				// GetWorldCorners fills bottom-left, top-left, top-right, bottom-right, so index 3
				// is the row's bottom-right corner.
				cellRect.GetWorldCorners(cellCorners);
				Vector2 cellCornerOnCanvas = CameraManager.Instance.UiCamera.WorldToViewportPoint(cellCorners[3]);
				// Viewport coordinates run from 0 to 1, so scaling by the canvas size gives canvas
				// units. Viewport (0.3, 0.4) on a 1000x800 canvas becomes (300, 320), and with a
				// 60-high row the panel's left-middle pivot lands at (310, 350).
				cellCornerOnCanvas.Scale(canvas.CanvasRect.size);
				infoRect.anchoredPosition = new Vector2(cellCornerOnCanvas.x + 10f, cellCornerOnCanvas.y + cellRect.sizeDelta.y / 2f);
				_battleReportInfo.FitToScreen();
			}
			else if (_createInfoMode == CreateInfoMode.PointAtMapItem)
			{
				infoRect.pivot = new Vector2(0.5f, 0f);
				float x = containerRect.rect.width / 2f;
				float y = containerRect.rect.height - infoRect.sizeDelta.y;
				float lift = 100f;
				// This is the same as y = y / 2 + lift. A container 800 high and a panel 300 high
				// give y = 500, then 500 - (250 - 100) = 350.
				y -= y / 2f - lift;
				infoRect.anchoredPosition = new Vector2(x, y);
			}
			_battleReportInfo.Init(_guiManager, _battleReport, _sharedLogic, _dataCenter, _touchOutsideHandler, _createInfoMode);
		}

		public void OnTap()
		{
			if (_logEventType == null)
				return;
			_battleReportsPanel.FitCellToScreen(this);
			if (_battleReportInfo != null)
			{
				Unselect();
				return;
			}
			_createInfoMode = CreateInfoMode.PointAtPanel;
			GlobalMapItemView globalMapItemView = null;
			if (GameStateTools.IsGlobalMap(GameStateManager.GameState))
			{
				string cellId = _battleReport.targetCellId;
				// The target cell falls back from the report's cell id, to the cell of its target
				// map, to the player's home cell.
				if (cellId == null && (cellId = _sharedLogic.Queries.GetCellIdByMapId(_battleReport.targetMapId)) == null)
				{
					cellId = _dataCenter.GlobalMapView.GetHomeViewCellId();
				}
				globalMapItemView = _dataCenter.GlobalMapView.GetItem(cellId);
				if (globalMapItemView != null)
				{
					// Only a map item found in the global map view switches placement to above the
					// item; otherwise the panel points at the row.
					_createInfoMode = CreateInfoMode.PointAtMapItem;
				}
			}
			Select();
			if (_createInfoMode == CreateInfoMode.PointAtMapItem)
			{
				CanvasBase canvas = _battleReportInfoContainer.GetComponentInParent<CanvasBase>();
				RectTransform infoRect = (RectTransform)_battleReportInfo.transform;
				// Pushes the panel down by however far its top passes the canvas top. With y 350,
				// height 300 and a canvas 600 high, overflow is 50 and the new y is 300.
				float overflow = infoRect.anchoredPosition.y + infoRect.sizeDelta.y - canvas.CanvasRect.size.y;
				if (overflow > 0f)
				{
					RectTransform transform = (RectTransform)_battleReportInfo.transform;
					transform.anchoredPosition -= new Vector2(0f, overflow);
				}
				Vector3 cameraTarget = globalMapItemView.transform.position + globalMapItemView.ViewData.TopGuiAnchor;
				Vector2 screenCentre = new Vector2(Screen.width / 2f, Screen.height / 2f);
				Vector3 screenTarget = CameraManager.Instance.GetGroundCollision(screenCentre).Value;
				Vector3[] infoCorners = new Vector3[4];
				infoRect.GetWorldCorners(infoCorners);
				// Corners 0 and 3 are bottom-left and bottom-right, so the lerp at 0.5 is the
				// middle of the panel's bottom edge.
				Vector2 canvasPosition = CameraManager.Instance.GetCanvasPosition(CameraManager.Instance.UiCamera, Vector3.Lerp(infoCorners[0], infoCorners[3], 0.5f));
				Vector3 panelBottomTarget = CameraManager.Instance.GetGroundCollision(canvasPosition).Value;
				// Shifting the target by the ground distance between the screen centre and the
				// panel's bottom point puts the item's top anchor under the panel instead of at
				// the screen centre.
				Vector3 groundOffset = panelBottomTarget - screenTarget;
				cameraTarget -= groundOffset;
				CameraManager.Instance.MoveCameraAnimated(cameraTarget, _mapScrollDuration, false);
			}
		}

		[SerializeField]
		private Sprite _backUnselected;

		[SerializeField]
		private Sprite _backSelected;

		[SerializeField]
		private Sprite _timeBackUnselected;

		[SerializeField]
		private Sprite _timeBackSelected;

		[SerializeField]
		private Sprite _arrowUnselected;

		[SerializeField]
		private Sprite _arrowSelected;

		[SerializeField]
		private Image _back;

		[SerializeField]
		private Image _icon;

		[SerializeField]
		private Image _subIcon;

		[SerializeField]
		private Text _text;

		[SerializeField]
		private Image _timeBack;

		[SerializeField]
		private Text _timeText;

		[SerializeField]
		private Image _arrow;

		[SerializeField]
		private SpritesMap _spritesMap;

		[SerializeField]
		private ColorsMap _colorsMap;

		private IGuiManager _guiManager;

		private BattleReport _battleReport;

		private ISharedLogic _sharedLogic;

		private IDataCenter _dataCenter;

		private GameObject _battleReportInfoContainer;

		private BattleReportsPanel _battleReportsPanel;

		private TouchOutsideHandler _touchOutsideHandler;

		private BattleReportInfoBase _battleReportInfo;

		private const float _mapScrollDuration = 0.1f;

		private LogEventType _logEventType;

		private CreateInfoMode _createInfoMode;

		/// <summary>
		/// How the detail panel is placed: to the right of the row, or centred above a global map
		/// item.
		/// </summary>
		public enum CreateInfoMode
		{
			PointAtPanel, 
			PointAtMapItem
		}
	}
}
