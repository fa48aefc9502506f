/*
 * Horizontal carousel of chest item views that is also its own item factory, and that auto-scrolls
 * between groups of items. Init applies the layout, measures the scroller in world space, rebuilds
 * the Carousel and starts Autoscroll. The carousel calls Create back, and each new item is
 * recorded in VisibleItems, which autoscroll and sizing search. _center is the world x that item
 * sizes are measured against: edge moves push it and DeoffsetCenter eases it back to the scroller
 * centre.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Evtedor.Gui.Carousel;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.ChestInfo {
	public class ChestInfoCarousel : MonoBehaviour, ICarouselFactory<ChestItemData> {
		/// <summary>
		/// Both values are in seconds: the pause between moves, and the time one MoveLayout pass
		/// aims to take.
		/// </summary>
		private const float AutoScrollDelay = 2f;
		private const float AutoScrollDuration = 1f;

		[SerializeField]
		private CarouselHorizontalScroller _scroller;
		[SerializeField]
		private GridLayoutGroup _layout;

		private Carousel<ChestItemData> _carousel;
		private ISharedLogic _sharedLogic;
		private IGuiManager _guiManager;

		private GameObject _prefab;

		private List<ChestItemData> _items;

		private float _center;

		/// <summary>
		/// How close _center must be to WorldCenter to count as centred.
		/// </summary>
		private const float ScrollPrecision = 0.01f;

		public List<ChestInfoCarouselItem> VisibleItems { get; private set; }

		public float ScrollerWidth { get; private set; }
		public Vector2 WorldCenter { get; private set; }

		public void Init(ISharedLogic sharedLogic, IGuiManager guiManager, List<ChestItemData> items,
			GameObject prefab, GridLayoutSettings layoutSettings) {
			_prefab = prefab;
			layoutSettings.Apply( _layout );

			// Measured before the carousel is built, since Create passes ScrollerWidth to each
			// item.
			CalculateGeometry();

			if (VisibleItems == null) {
				VisibleItems = new List<ChestInfoCarouselItem>();
			}

			_sharedLogic = sharedLogic;
			_guiManager = guiManager;
			_items = items;

			// A later Init rebuilds the carousel so it shows the new _items.
			if (_carousel != null) {
				_carousel.Clear();
				VisibleItems.Clear();
			}
			_carousel = new Carousel<ChestItemData>( _scroller, this );
			_carousel.Init( _items );

			_center = WorldCenter.x;
			// Stopping first keeps a single Autoscroll running after repeated Init calls.
			StopAllCoroutines();
			StartAutoscroll();
		}

		public void Clear() {
			if (_carousel != null) {
				_carousel.Clear();
				_carousel = null;
			}

			if (VisibleItems != null) {
				VisibleItems.Clear();
				VisibleItems = null;
			}

			StopAllCoroutines();
		}

		public void StartAutoscroll() {
			StartCoroutine( Autoscroll() );
		}

		public void StopAutoscroll() {
			_center = WorldCenter.x;

			StopAllCoroutines();

			StartCoroutine( DeoffsetCenter() );
		}

		private IEnumerator Autoscroll() {
			// No autoscroll when all items fit in one group of constraintCount.
			if (_items.Count <= _layout.constraintCount) {
				yield break;
			}

			yield return new WaitForSeconds( AutoScrollDelay );

			_scroller.StopMovement();

			var nearestItem = VisibleItems.SelectMinArg( x => Mathf.Abs( x.View.position.x - _center ) );

			// Mathf.Sign gives 1 for zero, so an item exactly at the centre starts the scroll
			// rightwards.
			int direction = (int) Mathf.Sign( nearestItem.View.position.x - _center );

			var target = nearestItem;
			int targetIdx = _items.IndexOf( target.Data );

			while(true) {
				// Edge means the first or last constraintCount items, e.g. indices 0–2 and 7–9 of
				// 10 items with constraintCount 3.
				bool isEdge = targetIdx <= _layout.constraintCount - 1 ||
				              targetIdx >= _items.Count - _layout.constraintCount;
				bool isCenterOffsetted = Mathf.Abs( _center - WorldCenter.x ) > ScrollPrecision;

				if(!isEdge && isCenterOffsetted) {
					yield return StartCoroutine( DeoffsetCenter() );
				}

				yield return StartCoroutine( MoveLayout( target.View, isEdge ) );

				yield return new WaitForSeconds( AutoScrollDelay );

				int itemIdx = _items.IndexOf( target.Data );
				if (itemIdx <= _layout.constraintCount - 1) {
					direction = 1;
				}
				if (itemIdx >= _items.Count - _layout.constraintCount) {
					direction = -1;
				}

				// Bounces at the ends: with 10 items and constraintCount 3, item 7 sets direction
				// to -1, so the next target is 4.
				targetIdx = Mathf.Clamp( itemIdx + direction*_layout.constraintCount, 0, _items.Count - 1 );
				var nextItem = _items[targetIdx];
				// Can be null if the next item has no view yet; then the created item nearest to it
				// is used.
				target = VisibleItems.FirstOrDefault( x => x.Data == nextItem );
				if (target == null) {
					target = VisibleItems.SelectMinArg( x => Mathf.Abs( _items.IndexOf( x.Data ) - targetIdx ) );
					targetIdx = _items.IndexOf( target.Data );
				}
			}
		}

		/// <summary>
		/// The step is fixed by the starting gap, so motion is linear. On an edge, the layout moves
		/// half a step and _center moves half a step the other way, so the gap still closes by one
		/// step per frame. The loop stops once the remaining gap is smaller than one step.
		/// </summary>
		private IEnumerator MoveLayout(Transform target, bool edge) {
			float coeff = 1f;
			if( edge ) {
				coeff = 0.5f;
			}

			float offset = _center - target.position.x;
			while (true) {
				float step = Time.deltaTime*offset/AutoScrollDuration;

				if (Mathf.Abs( _center - target.position.x ) < Mathf.Abs( step*coeff )) {
					break;
				}

				_layout.transform.Translate( step*coeff, 0, 0 );

				if (edge) {
					_center -= step*coeff;
				}

				yield return 0;
			}
		}

		/// <summary>
		/// Only _center moves here and the layout stays still, so item sizes are refreshed after
		/// each frame.
		/// </summary>
		private IEnumerator DeoffsetCenter() {
			float offset = WorldCenter.x - _center;
			if(Mathf.Abs( offset ) < ScrollPrecision)
				yield break;

			while(true) {
				float step = Time.deltaTime*offset/AutoScrollDuration;

				if(Mathf.Abs( WorldCenter.x - _center ) < Mathf.Abs( step )) {
					break;
				}

				_center += step;

				yield return 0;

				UpdateItemsSize();
			}
		}

		#region ICarouselFactory implementation

		/// <summary>
		/// Needs _prefab and VisibleItems from Init; Clear sets VisibleItems to null.
		/// </summary>
		public ICarouselItem<ChestItemData> Create(RectTransform parent) {
			var viewInstance = _prefab.InstantiateInParent( parent ).GetComponent<IChestInfoItem>();

			var item = new ChestInfoCarouselItem( viewInstance, _sharedLogic, _guiManager, ScrollerWidth,
				_layout.constraintCount );

			VisibleItems.Add( item );

			return item;
		}

		#endregion

		public void OnScrollValueChanged(Vector2 position) {
			UpdateItemsSize();
		}

		private void UpdateItemsSize() {
			foreach(ChestInfoCarouselItem item in VisibleItems) {
				item.UpdateSize( _center );
			}
		}

		private void CalculateGeometry() {
			var corners = new Vector3[4];
			((RectTransform) _scroller.transform).GetWorldCorners( corners );

			ScrollerWidth = corners[3].x - corners[0].x;
			// GetWorldCorners lists bottom-left first and bottom-right fourth, so the width and
			// centre are taken along the bottom edge.
			WorldCenter = (corners[3] + corners[0])/2;
		}

		private void ClearDisposedItems() {
			for(int i = 0; i < VisibleItems.Count; i++) {
				var item = VisibleItems[i];
				if( item.IsDisposed ) {
					VisibleItems.RemoveAt( i );
					// Steps back after a removal so the item that shifted into this index is not
					// skipped.
					i--;
				}
			}
		}
	}
}
