/*
 * Keeps a per-cell occupancy grid for a map bounded by a contour polygon and mirrors it in a
 * texture. Each grid byte is the side of the largest square, capped at 8, that fits with its
 * minimum corner at that cell, and 0 marks a blocked cell. The constructor sizes the grid from the
 * contour's bounds and Initialize fills it. Callers then place and remove items with
 * AddItemToWorldMap and RemoveItemFromWorldMap, and query placement with IsVacantPlace or
 * GetNearestFreeRect. A world coordinate becomes a grid index by adding the zero offset.
 */
using lanvetor.evtedor.vector;
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Log;
using UnityEngine;
using Evtedor.Utils;

namespace Evtedor.Models
{
    public class ObstaclesController
    {
        public static readonly Color AvailableColor = Converter.HexToColor(0xFF3F03);

        public static readonly Color UnavailableColor = Color.black;
        private readonly Color _colorStep;

        /// <summary>
        /// This is the largest square size the grid tracks: stored values never exceed it, and
        /// neither does the margin an item affects below and left of itself.
        /// </summary>
        private const int _maxItemSize = 8;

        public Texture2D Bitmap { get; private set; }
        public Bounds Bounds { get; private set; }

        private int _mapWidth;
        private int _mapHeight;

        /// <summary>
        /// These offsets turn a world coordinate into a grid index (index = world + zero). For
        /// example, a contour whose min x is -40 gives _zeroX 40, so world x -40 maps to column 0.
        /// </summary>
        private int _zeroX;
        private int _zeroY;

        private Vector[] _contour;

        /// <summary>
        /// The grid is indexed [x, y] in cells and spans the width and height of the contour
        /// bounds.
        /// </summary>
        private byte[,] _worldMap;

        public ObstaclesController(Vector[] contour)
        {
            // With the step set to one eighth of the colour range, a cell value v paints
            // AvailableColor - (8 - v) * step: 8 gives AvailableColor and 0 gives
            // UnavailableColor, with a linear gradient between.
            _colorStep = (AvailableColor - UnavailableColor) / _maxItemSize;
            // Contour y maps onto Vector3 z, so Bounds lies in the XZ plane.
            var min = new UnityEngine.Vector3(contour.SelectMin(vertex => vertex.x), 0, contour.SelectMin(vertex => vertex.y));
            var max = new UnityEngine.Vector3(contour.SelectMax(vertex => vertex.x), 0, contour.SelectMax(vertex => vertex.y));

            Bounds = new Bounds((max + min) / 2, max - min);

            _contour = contour;
            _mapWidth = Mathf.RoundToInt(Bounds.size.x);
            _mapHeight = Mathf.RoundToInt(Bounds.size.z);

            _zeroX = -(int)min.x;
            _zeroY = -(int)min.z;

            _worldMap = new byte[_mapWidth, _mapHeight];

            // Texture sides are rounded up to powers of two, so a width of 100 gives 128. Pixels
            // beyond the grid are painted UnavailableColor in Initialize.
            int worldMapWidth = GetNearestPOT(_mapWidth);
            int worldMapHeight = GetNearestPOT(_mapHeight);

            Bitmap = new Texture2D(worldMapWidth, worldMapHeight, TextureFormat.RGB24, false);
            Bitmap.wrapMode = TextureWrapMode.Clamp;
            Bitmap.filterMode = FilterMode.Point;

            Initialize();
        }

        public Vector2 GetZeroPoint()
        {
            return new Vector2(_zeroX, _zeroY);
        }

        /// <summary>
        /// Returns the smallest power of two not below value, which is 1 for any value of 1 or
        /// less.
        /// </summary>
        private int GetNearestPOT(int value)
        {
            int result = 1;
            while (result < value)
            {
                result *= 2;
            }
            return result;
        }

        /// <summary>
        /// Writes a grid value and, when applyBitmap is set, the matching pixel. The texture is not
        /// uploaded here; callers call Bitmap.Apply once after a batch.
        /// </summary>
        private void SetPoint(byte[,] map, int x, int y, byte value, bool applyBitmap = true)
        {
			try
			{
				map[x, y] = value;
				if (applyBitmap) {
					Bitmap.SetPixel(x, y, AvailableColor - (_maxItemSize - value) * _colorStep);
				}
			}
			catch (Exception e)
			{
				Tracer.LogError(e.ToString() + " " + map.Length + " " + x + " " + y);
			}

        }

        private void Initialize()
        {
            var timeStamp = DateTime.Now;

            var colors = new Color32[Bitmap.width * Bitmap.height];
            for (int i = 0; i < colors.Length; i++)
            {
                // Here i % width is the pixel column and i / width the row, so only the grid area
                // starts as available.
                colors[i] = (i % Bitmap.width < _mapWidth) && (i / Bitmap.width < _mapHeight) ? AvailableColor : UnavailableColor;
            }
            Bitmap.SetPixels32(colors);

            var freePoints = new List<UnityEngine.Vector2>();

            for (int i = 0; i < _mapWidth; i++)
            {
                for (int j = 0; j < _mapHeight; j++)
                {
                    // Cells inside the contour start at the largest square that fits before the
                    // grid's far edges, capped at 8. In a 100-wide grid, for example, column 97
                    // gets 3.
                    if (IsInContour(i - _zeroX, j - _zeroY, _contour))
                    {
                        SetPoint(_worldMap, i, j, (byte) Mathf.Min(_mapWidth - i, _mapHeight - j, _maxItemSize));
                    }
                    else
                    {
                        // Cells outside the contour are kept in world coordinates so they can be
                        // passed to AddItemToWorldMap. That call marks each one as a size-1
                        // blocker and shrinks the values of cells below and left of it.
                        freePoints.Add(new UnityEngine.Vector2(i - _zeroX, j - _zeroY));
                        SetPoint(_worldMap, i, j, 0);
                    }
                }
            }

            foreach (var point in freePoints) {
                // Passing applyBitmap false skips per-cell painting and uploads. The pass below
                // paints every final value once, and a single Apply then uploads the texture.
                AddItemToWorldMap(point, 1, false);
            }

            for (int i = 0; i < _mapWidth; i++)
            {
                for (int j = 0; j < _mapHeight; j++)
                {
                    SetPoint(_worldMap, i, j, _worldMap[i, j]);
                }
            }

            Bitmap.Apply();

            Tracer.Log("Obstacles inited in " + (DateTime.Now - timeStamp).TotalMilliseconds + " ms");
        }

        /// <summary>
        /// Tests the whole unit cell at (x, y). For each edge prev→i it picks the cell corner
        /// furthest along the edge normal (-edgeY, edgeX), by adding 1 on each axis where that
        /// normal is positive. The cell is rejected when the cross product of that corner's offset
        /// with the edge is negative. A cell therefore counts as inside only if it lies on the
        /// non-negative side of every edge line, which is the intersection of their half-planes.
        /// </summary>
        private bool IsInContour(int x, int y, Vector[] contour)
        {
            int length = contour.Length;

            for (int i = 0; i < length; i++)
            {
                // The index wraps so the first vertex pairs with the last, closing the polygon.
                int prev = (i + length - 1) % length;

                var edgeX = contour[i].x - contour[prev].x;
                var edgeY = contour[i].y - contour[prev].y;

                var normalX = -edgeY > 0 ? 1 : 0;
                var normalY = edgeX > 0 ? 1 : 0;

                var tempX = x + normalX - contour[prev].x;
                var tempY = y + normalY - contour[prev].y;

                var res = tempX * edgeY - tempY * edgeX;
                if (res < 0)
                {
                    return false;
                }
            }

            return true;
        }
        
        /// <summary>
        /// This is the public form of the vacancy check against the live grid; the private overload
        /// explains how originalCoords is used.
        /// </summary>
        public bool IsVacantPlace(int x, int y, int size, UnityEngine.Vector2? originalCoords)
        {
            return IsVacantPlace(_worldMap, x, y, size, originalCoords);
        }

        /// <summary>
        /// Finds the vacant size square nearest to (x, y) on the map, searching outward ring by ring; false,
        /// with rectPos at (x, y), when the map has none.
        /// </summary>
        public bool GetNearestFreeRect(int x, int y, int size, out UnityEngine.Vector2 rectPos)
        {
            // The position starts at (x, y), so a failed search leaves the input position in
            // rectPos.
            rectPos = new UnityEngine.Vector2(x, y);
            // The ring radius is the Chebyshev distance from (x, y), and the search stops at the
            // first ring that holds any vacant spot.
            for (int radius = 0; radius < Math.Max(_mapWidth, _mapHeight); radius++)
            {
                var found = false;
                var bestDistance = float.MaxValue;
                for (int dx = -radius; dx <= radius; dx++)
                {
                    for (int dy = -radius; dy <= radius; dy++)
                    {
                        var cellX = x + dx + _zeroX;
                        var cellY = y + dy + _zeroY;
                        // Skips cells off the current ring's border, cells no closer by squared
                        // distance than the best so far, corners off the grid, and corners where
                        // the square doesn't fit. Within a ring the Euclidean-nearest cell wins:
                        // on ring 2, (2, 0) at 4 beats (2, 2) at 8, and on ties the first found is
                        // kept.
                        if (Math.Max(Math.Abs(dx), Math.Abs(dy)) != radius || dx * dx + dy * dy >= bestDistance
                            || cellX < 0 || cellY < 0 || cellX >= _mapWidth || cellY >= _mapHeight || !IsVacantPlace(x + dx, y + dy, size, (UnityEngine.Vector2?)null))
                            continue;
                        found = true;
                        bestDistance = dx * dx + dy * dy;
                        rectPos = new UnityEngine.Vector2(x + dx, y + dy);
                    }
                }
                if (found)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// When originalCoords is set, the item being moved is treated as absent. If the new square
        /// overlaps the square at originalCoords (both offsets below size), every cell of the new
        /// square is scanned, failing on any cell off the grid or any 0 cell outside the original
        /// footprint; otherwise the stored value at the corner decides. Example: a size-3 item at
        /// (5, 5) moved to (6, 5) ignores the zeros it made itself at columns 6–7, and needs column
        /// 8, rows 5–7, to be nonzero.
        /// </summary>
        private bool IsVacantPlace(byte[,] map, int x, int y, int size, UnityEngine.Vector2? originalCoords)
        {
            int cellX = x + _zeroX;
            int cellY = y + _zeroY;

            if (originalCoords != null)
            {
                var originalX = (int)originalCoords.Value.x + _zeroX;
                var originalY = (int)originalCoords.Value.y + _zeroY;

                if (cellX < originalX + size && cellX > originalX - size && cellY < originalY + size && cellY > originalY - size)
                {
                    for (int offset_x = 0; offset_x < size; offset_x++)
                    {
                        for (int offset_y = 0; offset_y < size; offset_y++)
                        {
                            int shiftX = cellX + offset_x;
                            int shiftY = cellY + offset_y;

                            if (shiftX < 0 || shiftY < 0 || shiftX >= _mapWidth || shiftY >= _mapHeight)
                            {
                                return false;
                            }

                            if (shiftX >= 0 && shiftY >= 0 && shiftX < _mapWidth && shiftY < _mapHeight)
                            {
                                if (map[shiftX, shiftY] == 0)
                                {
                                    if (shiftX < originalX || shiftX >= originalX + size || shiftY < originalY || shiftY >= originalY + size)
                                    {
                                        return false;
                                    }
                                }
                            }
                        }                        
                    }
                    return true;
                }
            }

            // The stored value already encodes the largest free square from this corner, so one
            // read answers the whole size×size check.
            return map[cellX, cellY] >= size;
        }
    
        public bool IsVacantPlace(int x, int y, int size, Vector3[] excludes)
        {
            // Works on a copy so that removing the excluded items leaves the live grid untouched.
            // Each Vector3 carries an item position in x and y and its size in z.
            var map = (byte[,])_worldMap.Clone();

            foreach (var item in excludes)
            {
                // Passing applyBitmap false keeps the scratch map from painting the shared
                // texture.
                RemoveItemFromWorldMap(map, (UnityEngine.Vector2)item, (int)item.z, false);
            }

            return IsVacantPlace(map, x, y, size, null);
        }

        /// <summary>
        /// Marks a size×size square at the world point as blocked; with applyBitmap true it also
        /// repaints and uploads the texture.
        /// </summary>
        public void AddItemToWorldMap(UnityEngine.Vector2 point, int size, bool applyBitmap)
        {
            AddItemToWorldMap(_worldMap, point, size, applyBitmap);
        }

        /// <summary>
        /// Zeroes the item's own cells and lowers the cells up to 8 below or left of it. A cell at
        /// offsets (i, j) from the item's corner can hold a square of at most max(-i, -j) before
        /// reaching the item. For example, the cell at (-3, -1) is capped at 3, because a 3-wide
        /// square from there ends just before the item's column.
        /// </summary>
        private void AddItemToWorldMap(byte[,] map, UnityEngine.Vector2 point, int size, bool applyBitmap = true)
        {
            int cellX = (int)point.x + _zeroX;
            int cellY = (int)point.y + _zeroY;

            // size + 8 is max distance cause wall width is 8
            for (int i = size - 1; i >= -_maxItemSize; i--)
            {
                for (int j = size - 1; j >= -_maxItemSize; j--)
                {
                    int cur_i = i + cellX;
                    int cur_j = j + cellY;

                    if (cur_i < 0 || cur_j < 0)
                    {
                        continue;
                    }

                    if (i >= 0 && j >= 0)
                    {
                        SetPoint(map, cur_i, cur_j, 0, applyBitmap);
                    }
                    else
                    {
                        byte val = map[cur_i, cur_j];

                        // Cells already at 0 stay blocked, and the others only ever decrease, so
                        // overlapping items combine correctly.
                        if (val > 0)
                        {
                            val = (byte)Math.Min(val, Math.Max(-i, -j));
                            // Re-applies the map-edge cap together with the new limit.
                            SetPoint(map, cur_i, cur_j, (byte)Mathf.Min(_mapWidth - cur_i, _mapHeight - cur_j, val), applyBitmap);
                        }
                    }
                }
            }

            if (applyBitmap)
            {
                Bitmap.Apply();
            }
        }

        /// <summary>
        /// This is the public form on the live grid; the byte[,] overload also serves
        /// IsVacantPlace's scratch copy.
        /// </summary>
        public void RemoveItemFromWorldMap(UnityEngine.Vector2 point, int size, bool applyBitmap = true)
        {
            RemoveItemFromWorldMap(_worldMap, point, size, applyBitmap);
        }

        /// <summary>
        /// Restores the item's cells to their edge-capped maximum, then recomputes every cell up to
        /// 8 below or left of the item from the zeros still present. The loops run from high to low
        /// indices, so every cell of the item's square that a scan reads has already been reset.
        /// </summary>
        public void RemoveItemFromWorldMap(byte[,] map, UnityEngine.Vector2 point, int size, bool applyBitmap = true)
        {
            int cellX = (int)point.x + _zeroX;
            int cellY = (int)point.y + _zeroY;

            // size + 8 is max distance cause wall width is 8
            for (int i = size - 1; i >= -_maxItemSize; i--)
            {
                for (int j = size - 1; j >= -_maxItemSize; j--)
                {
                    int cur_i = i + cellX;
                    int cur_j = j + cellY;

                    if (i >= 0 && j >= 0)
                    {
                        SetPoint(map, cur_i, cur_j, (byte)Mathf.Min(_mapWidth - cur_i, _mapHeight - cur_j, _maxItemSize), applyBitmap);
                    }

                    if (cur_i < 0 || cur_j < 0)
                    {
                        continue;
                    }

                    // check next points
                    var needMin = false;

                    byte dist;
                    // Grows a square from the cell and stops at the first size dist whose new
                    // column, new row or far corner holds a 0; dist is then the largest square
                    // that fits. If no 0 appears within 7 cells, the loop ends with dist at 8, the
                    // cap. For example, a 0 at (+2, +1) is found at dist 2, giving a value of 2.
                    for (dist = 1; dist < _maxItemSize; dist++)
                    {
                        for (byte sub = 0; sub < dist; sub++)
                        {
                            if (cur_i + dist < _mapWidth && cur_j + sub < _mapHeight && map[cur_i + dist, cur_j + sub] == 0 ||
                                cur_i + sub < _mapWidth && cur_j + dist < _mapHeight && map[cur_i + sub, cur_j + dist] == 0)
                            {
                                needMin = true;
                                break;
                            }
                        }

                        if (!needMin && cur_i + dist < _mapWidth && cur_j + dist < _mapHeight && map[cur_i + dist, cur_j + dist] == 0)
                        {
                            needMin = true;
                        }

                        if (needMin)
                        {
                            break;
                        }
                    }

                    // Cells at 0, whether from other items or from outside the contour, keep their
                    // blocked state.
                    if (map[cur_i, cur_j] != 0)
                    {
                        SetPoint(map, cur_i, cur_j, (byte)Mathf.Min(_mapWidth - cur_i, _mapHeight - cur_j, dist), applyBitmap);
                    }
                }
            }

            if (applyBitmap)
            {
                Bitmap.Apply();
            }
        }
    }
}
