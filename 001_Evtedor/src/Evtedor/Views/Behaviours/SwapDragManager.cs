/*
 * Decides, while one map item is being dragged, whether it can trade places with another item and
 * where that other item would land, and animates a preview of the move. HandleDrag runs on each
 * drag update. It reads the dragged view's position, and GetSwapModel picks one candidate that the
 * dragged footprint fully covers or is covered by. GetSwapPosition then finds a spot for that
 * candidate in the space the dragged item leaves. A SwapTransition added to the candidate's view
 * shows the move and is redirected, cancelled or finished as the candidate changes; Swap commits
 * both moves to the map model and Cancel drops the preview.
 */
namespace Evtedor.Views.Behaviours
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Elravan.Common;

    using Evtedor.Models;
    using Evtedor.Services.ModelServices;
    using Evtedor.Services.ViewServices;
    using Evtedor.Utils;
    using Evtedor.Views.Common;

    using UnityEngine;

    using lanvetor.evtedor.defData;

    public class SwapDragManager
    {
        private readonly IDataCenter _dataCenter;

        private readonly IMapItemView _draggingView;

        private readonly ObstaclesController _obstaclesController;

        /// <summary>
        /// Map item definitions keyed by DefId. Sizes, movability and slot type all come from here,
        /// so every item's DefId must be a key.
        /// </summary>
        private readonly Dictionary<string, MapItemDef> _mapItemDefs;

        private readonly IMapItemModel _draggingModel;

        /// <summary>
        /// Side length of the dragged item. Every footprint is treated as a square of size by size
        /// cells starting at its coordinates.
        /// </summary>
        private readonly int _size;

        /// <summary>
        /// Deferred LINQ query: the slot-type filter runs again on each enumeration, over the
        /// sequence GetMapItems returned at construction.
        /// </summary>
        private readonly IEnumerable<IMapItemModel> _cachedItems;

        /// <summary>
        /// Candidate from the latest HandleDrag; it is null whenever no swap is possible, together
        /// with _swapPos.
        /// </summary>
        private IMapItemModel _swapModel;

        private Vector2? _swapPos;

        /// <summary>
        /// Dragged view position truncated to whole cells by HandleDrag; Swap sends it as the
        /// dragged item's new place.
        /// </summary>
        private int _x;

        private int _y;

        private SwapTransition _swapTransition;

        public SwapDragManager(IDataCenter dataCenter, IMapItemView draggingView)
        {
            if (draggingView == null)
            {
                throw new ArgumentNullException("draggingView");
            }

            _dataCenter = dataCenter;
            _obstaclesController = _dataCenter.MapModel.GetObstaclesMap();

            _draggingView = draggingView;
            _mapItemDefs = _dataCenter.Defs.mapItems;
            _draggingModel = draggingView.Model;
            _size = _mapItemDefs[_draggingModel.DefId].size;
            // Only items whose definition has no slot type can be swapped with or block a swap.
            _cachedItems =
                _dataCenter.MapModel.GetMapItems()
                    .Where(m => _mapItemDefs[m.DefId].slotType == null);
        }

        /// <summary>
        /// The old preview is torn down before a new one is created, so at most one SwapTransition
        /// exists at a time.
        /// </summary>
        public void HandleDrag()
        {
            _x = (int)_draggingView.CurrentPosition.x;
            _y = (int)_draggingView.CurrentPosition.y;
            IMapItemModel swapModel = GetSwapModel();
            Vector2? swapPos = GetSwapPosition(swapModel);
            // A candidate with nowhere to go counts as no candidate, which cancels any running
            // preview below.
            if (swapPos == null)
            {
                swapModel = null;
            }

            // The candidate changed or vanished, so the old preview is reverted and its component
            // destroyed.
            if (_swapModel != null && swapModel != _swapModel)
            {
                if (_swapTransition != null)
                {
                    _swapTransition.Cancel();
                    UnityEngine.Object.Destroy(_swapTransition);
                }

                _swapTransition = null;
            }

            if (swapModel != null)
            {
                if (_swapTransition != null)
                {
                    // Same candidate: only the landing spot may have moved, so the running
                    // animation is retargeted instead of restarted.
                    if (swapModel == _swapModel)
                    {
                        if (_swapPos != swapPos)
                        {
                            _swapTransition.Redirect(swapPos.Value);
                        }
                    }
                }
                else
                {
                    // New candidate: the animation component is added to the swapped item's own
                    // game object.
                    IMapItemView swapView = _dataCenter.MapView.GetMapItemView(swapModel.ItemId);
                    _swapTransition = ((MonoBehaviour)swapView).gameObject.AddComponent<SwapTransition>();
                    _swapTransition.Launch(swapView, swapPos.Value);
                }
            }

            _swapModel = swapModel;
            _swapPos = swapPos;
        }

        /// <summary>
        /// Returns the single item the drag would swap with, or null. An item contained in, or
        /// containing, the dragged square becomes the candidate. Any partial overlap, an immovable
        /// contained item or a second contained item gives null. Example: dragging a size 2 item to
        /// (5,5) over size 1 items at (5,5) and (6,6) returns null, because both are contained.
        /// </summary>
        private IMapItemModel GetSwapModel()
        {
            IMapItemModel swapModel = null;
            foreach (var other in _cachedItems)
            {
                if (other.ItemId == _draggingModel.ItemId)
                {
                    continue;
                }

                int otherX = (int)other.Coords.x;
                int otherY = (int)other.Coords.y;
                int otherSize = _mapItemDefs[other.DefId].size;

                if (Contains(_x, _y, _size, otherX, otherY, otherSize))
                {
                    if (!_mapItemDefs[other.DefId].canMove || swapModel != null)
                    {
                        return null;
                    }

                    swapModel = other;
                    // Equal squares can only contain each other when they coincide, so the search
                    // stops here without checking the remaining items.
                    if (_size == otherSize)
                    {
                        return swapModel;
                    }
                }
                else if (Intersects(_x, _y, _size, otherX, otherY, otherSize))
                {
                    return null;
                }
            }

            return swapModel;
        }

        /// <summary>
        /// Finds where swapItem should move when the drag is dropped, or null when no spot works.
        /// </summary>
        private Vector2? GetSwapPosition(IMapItemModel swapItem)
        {
            if (swapItem == null)
            {
                return null;
            }

            int size = _mapItemDefs[swapItem.DefId].size;
            int diff = _size - size;

            // Same size: the swap item takes the dragged item's original coordinates.
            if (diff == 0)
            {
                return _draggingModel.Coords;
            }

            // Smaller swap item: each offset inside the dragged item's original footprint is
            // tried, i outer and j inner, and the first square clear of the drag's new square
            // wins. Example: size 3 dragged from (0,0) to (1,0) with a size 1 swap item: offset
            // (0,0) gives x 0..1, which ends where x 1..4 starts, so (0,0) is returned.
            if (diff > 0)
            {
                for (var i = 0; i <= diff; i++)
                {
                    for (var j = 0; j <= diff; j++)
                    {
                        int newX = (int)_draggingModel.Coords.x + i;
                        int newY = (int)_draggingModel.Coords.y + j;
                        if (Intersects(_x, _y, _size, newX, newY, size))
                        {
                            continue;
                        }

                        var destination = new Vector2(newX, newY);
                        return destination;
                    }
                }

                throw new Exception("Could not fit smaller object in freed up space?!");
            }

            // Larger swap item: offsets run from 0 down to diff, so every tried square still
            // covers the dragged item's original corner cell. Example: a size 1 item at (4,4) and
            // a size 3 swap item give diff -2, and x and y are tried from 4 down to 2. Each spot
            // must lie in the build bounds, stay clear of the drag's new square and other items,
            // and be accepted by the obstacles map.
            if (diff < 0)
            {
                for (var i = 0; i >= diff; i--)
                {
                    for (var j = 0; j >= diff; j--)
                    {
                        int newX = (int)_draggingModel.Coords.x + i;
                        int newY = (int)_draggingModel.Coords.y + j;
                        if (!IsInBounds(newX, newY, size))
                        {
                            continue;
                        }

                        if (Intersects(_x, _y, _size, newX, newY, size)
                            || !IsVacant(newX, newY, size, new[] { swapItem.ItemId, _draggingModel.ItemId }))
                        {
                            continue;
                        }

                        // Both swapping items packed as (x, y, size) for the obstacles check.
                        var bigStructure = new Vector3[2];
                        bigStructure[0] = new Vector3(swapItem.Coords.x, swapItem.Coords.y, swapItem.Size);
                        bigStructure[1] = new Vector3(
                            _draggingModel.Coords.x, _draggingModel.Coords.y, _draggingModel.Size);

                        if (_obstaclesController.IsVacantPlace(newX, newY, size, bigStructure))
                        {
                            Vector3 destination = new Vector3(newX, newY);
                            // Converting to Vector2 drops z, leaving (newX, newY).
                            return (Vector2)destination;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Bounds x maps to map x and bounds z to map y; the whole size by size square must fit
        /// between min and max.
        /// </summary>
        private bool IsInBounds(int x, int y, int size)
        {
            Bounds bounds = _dataCenter.MapModel.GetBuildLocationBounds();
            bool outOfBounds = bounds.max.x < x + size
                               || bounds.max.z < y + size
                               || bounds.min.x > x
                               || bounds.min.z > y;
            return !outOfBounds;
        }

        /// <summary>
        /// True when no cached item overlaps the square, except the items whose ids are listed in
        /// exceptions.
        /// </summary>
        private bool IsVacant(int x, int y, int size, int[] exceptions)
        {
            foreach (var other in _cachedItems)
            {
                if (exceptions.Contains(other.ItemId))
                {
                    continue;
                }

                if (Intersects(x, y, size, (int)other.Coords.x, (int)other.Coords.y, _mapItemDefs[other.DefId].size))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Squares are half-open, so squares that only share an edge do not intersect. Example: x1
        /// 0, s1 2 and x2 2 give 2 &lt;= 2, so the result is false.
        /// </summary>
        private bool Intersects(
            int x1,
            int y1,
            int s1,
            int x2,
            int y2,
            int s2)
        {
            // rectangles does not intersect by axis x
            if (x1 + s1 <= x2)
            {
                return false;
            }
            if (x2 + s2 <= x1)
            {
                return false;
            }

            // rectangles does not intersect by axis y
            if (y1 + s1 <= y2)
            {
                return false;
            }
            if (y2 + s2 <= y1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Inclusive in both directions: true when either square lies wholly inside the other,
        /// edges included, so two equal squares at the same spot count.
        /// </summary>
        private bool Contains(
            int x1,
            int y1,
            int s1,
            int x2,
            int y2,
            int s2)
        {
            if (x1 <= x2 && y1 <= y2 && x1 + s1 >= x2 + s2 && y1 + s1 >= y2 + s2)
            {
                return true;
            }
            if (x2 <= x1 && y2 <= y1 && x2 + s2 >= x1 + s1 && y2 + s2 >= y1 + s1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reflects the result of the latest HandleDrag.
        /// </summary>
        public bool IsSwapAvailable()
        {
            return _swapModel != null;
        }

        /// <summary>
        /// Call only when IsSwapAvailable is true, since _swapModel and _swapPos are read
        /// unchecked. Finishing the transition first leaves the swap view at its target before the
        /// model moves both items.
        /// </summary>
        public void Swap()
        {
            if (_swapTransition != null)
            {
                _swapTransition.Finish();
                UnityEngine.Object.Destroy(_swapTransition);
            }
            _swapTransition = null;

            _dataCenter.MapModel.SwapMapItems(
                _draggingModel.ItemId,
                _x,
                _y,
                _swapModel.ItemId,
                (int)_swapPos.GetValueOrDefault().x,
                (int)_swapPos.GetValueOrDefault().y);
        }

        /// <summary>
        /// Sends the swap item back to its model coordinates; the map model is left unchanged.
        /// </summary>
        public void Cancel()
        {
            if (_swapTransition != null)
            {
                _swapTransition.Cancel();
                UnityEngine.Object.Destroy(_swapTransition);
            }
            _swapTransition = null;
        }
    }
}
