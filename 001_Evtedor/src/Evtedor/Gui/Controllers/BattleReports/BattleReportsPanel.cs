/*
 * Drives a vertically scrolling list of battle reports and tracks which report cell is selected.
 * Init must run first: it stores the services, adds a TouchOutsideHandler, and builds a Carousel
 * that calls back into Create for each cell it needs. Every created cell gets this panel and the
 * shared outside-touch handler, so cells can call Select and FitCellToScreen. At most one cell is
 * selected at a time, and the selection is cleared when a new cell is selected, a drag begins or
 * the panel is destroyed.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using Evtedor;
using Evtedor.Gui;
using Evtedor.Gui.Carousel;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Views.Behaviours;

using lanvetor.evtedor.battleReport;

namespace Evtedor.Gui.Controllers.BattleReports
{
	public class BattleReportsPanel : MonoBehaviour, IBeginDragHandler, ICarouselFactory<BattleReport>
	{
		[SerializeField]
		private GameObject  _cellPrefab;
		[SerializeField]
		private Text        _emptyText;
		[SerializeField]
		private CarouselVerticalScroller    _scroller;

		private Carousel<BattleReport>      _carousel;
		private IGuiManager                 _guiManager;
		private ISharedLogic                _sharedLogic;
		private IDataCenter                 _dataCenter;
		private GameObject                  _battleReportInfoContainer;
		private Action                      _onPointerOutside;
		private TouchOutsideHandler         _touchOutsideHandler;

		protected BattleReportCell _selectedCell;

		/// <summary>
		/// Clears any selection before unsubscribing, so the selected cell is reset while the
		/// handler it was given still exists.
		/// </summary>
		private void OnDestroy()
		{
			Unselect ();

			if (_touchOutsideHandler != null)
			{
				_touchOutsideHandler.OnPointerOutsideClick  -= OnPointerOutside;
			}
		}

		public void Init( IGuiManager guiManager, ISharedLogic sharedLogic, IDataCenter dataCenter, GameObject battleReportInfoContainer
		                , Action onPointerOutside 
		                )
		{
			_guiManager                 = guiManager;
			_sharedLogic                = sharedLogic;
			_dataCenter                 = dataCenter;
			_battleReportInfoContainer  = battleReportInfoContainer;
			_onPointerOutside           = onPointerOutside;

			// A new handler is added on every call, with this panel's object as its host.
			_touchOutsideHandler        = gameObject.AddComponent<TouchOutsideHandler>();
			_touchOutsideHandler.OnPointerOutsideClick  += OnPointerOutside;
			_touchOutsideHandler.AddHost(gameObject);

			var battleReports           = _dataCenter.BattleReportsManager.GetBattleReports();

			_scroller.Clear();
			_carousel                   = new Carousel<BattleReport>( _scroller, this );
			// The empty-state text shows only when the manager returns zero reports.
			_carousel.Init(battleReports);

			_emptyText.enabled          = battleReports.Count == 0;

			gameObject.transform.SetAsFirstSibling ();
		}

		public ICarouselItem<BattleReport> Create(RectTransform parent)
		{
			// Each cell receives this panel and the shared outside-touch handler, so all cells
			// report selection and outside taps to one place.
			var result = _cellPrefab.InstantiateInParent<BattleReportCell>(parent, false);
			result.SetEnvironment( _guiManager, _sharedLogic, _dataCenter, _battleReportInfoContainer
			                     , this, _touchOutsideHandler );
			return result;
		}

		public void Select( BattleReportCell cell )
		{
			// Unselecting first keeps at most one selected cell. Selecting the already selected
			// cell also unselects it before storing it again.
			Unselect ();
			_selectedCell = cell;
		}

		public void Unselect()
		{
			if (_selectedCell != null)
			{
				_selectedCell.Unselect (false);
				_selectedCell = null;
			}
		}

		/// <summary>
		/// Starting a drag clears the selection.
		/// </summary>
		public void OnBeginDrag(PointerEventData eventData)
		{
			Unselect ();
		}

		public void FitCellToScreen( BattleReportCell battleReportCell )
		{
			// Finding cell index.
			int cellIndex = -1;
			// Linear search of the content's children. If the cell is not found, the index stays
			// -1 and is still passed on.
			for ( int i = 0; i < _scroller.Content.transform.childCount; i++ )
			{
				Transform child = _scroller.Content.transform.GetChild( i );
				if ( battleReportCell.transform == child )
				{
					cellIndex	= i;
					break;
				}
			}

			FitCellToScreen(cellIndex);
		}

		public void FitCellToScreen( int index )
		{
			RectTransform scrollerTransform   = (RectTransform)_scroller.transform;
			RectTransform containerTransform  = (RectTransform)_scroller.Content.transform;
			
			float cellHeight          = ((RectTransform)_cellPrefab.transform).sizeDelta.y;
			float scrollerHeight      = scrollerTransform.rect.height;
			float containerHeight     = containerTransform.sizeDelta.y;
			float containerYPosition  = containerTransform.anchoredPosition.y;
			
			// Cells are stacked in reverse child order, with the last child at the top. With 5
			// children, a cell height of 100 and index 4, the top is 0 and the bottom is 100.
			float cellTopPos		  = ( _scroller.Content.transform.childCount - index - 1 ) * cellHeight;
			float cellBottomPos		  = cellTopPos + cellHeight;
			
			// Converts the cell edges into the scroller's visible frame. With a container height
			// of 500, a scroller height of 300 and y 0, both edges move down by 200, so the top
			// becomes -200.
			float cellTopPosAmended   = cellTopPos - ( containerHeight - scrollerHeight - containerYPosition );
			float cellBottomPosAmended= cellBottomPos - ( containerHeight - scrollerHeight - containerYPosition );
			
			float offsetY			  = 0;
			// A cell below the view scrolls up by its overflow, and a cell above the view scrolls
			// by its negative top. In the example, offsetY is -200, so y becomes 200.
			if ( cellBottomPosAmended > scrollerHeight )
			{
				offsetY				= cellBottomPosAmended - scrollerHeight;
			}
			else if ( cellTopPosAmended < 0 )
			{
				offsetY				= cellTopPosAmended;
			}
			
			if ( offsetY != 0 )
			{
				containerTransform.anchoredPosition	= new Vector2( containerTransform.anchoredPosition.x, containerTransform.anchoredPosition.y - offsetY );
			}
		}

		public void OnPointerOutside(GameObject data)
		{
			// Forwards every outside tap to the callback given to Init and ignores the touched
			// object.
			_onPointerOutside();
		}
	}
}
