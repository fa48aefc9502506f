using System;

namespace evtedor.modules {
	/// <summary>
	/// Grid of a location's build contour that holds, for each cell, the largest square item
	/// (up to 8) that can start there; MapStorage marks the placed items on it and asks for the
	/// free spot nearest to a point. Same rules as the client's ObstaclesController.
	/// </summary>
	public class MapObstaclesController : global::haxe.lang.HxObject {
		
		public MapObstaclesController(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public MapObstaclesController(global::haxe.root.Array<object> contour) {
			global::evtedor.modules.MapObstaclesController.__hx_ctor_evtedor_modules_MapObstaclesController(this, contour);
		}
		
		
		/// <summary>
		/// Cells outside the contour start at 0 and are marked as size-1 items, so values inside
		/// shrink next to the border; inside cells start at their distance to the far edges.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_MapObstaclesController(global::evtedor.modules.MapObstaclesController __hx_this, global::haxe.root.Array<object> contour) {
			int length = contour.length;
			__hx_this.contourX = new int[length];
			__hx_this.contourY = new int[length];
			int minX = int.MaxValue, minY = int.MaxValue, maxX = int.MinValue, maxY = int.MinValue;
			for (int i = 0; i < length; i++) {
				int x = ((int) (global::haxe.lang.Runtime.getField_f(contour.__get(i), "x", 120, true)) );
				int y = ((int) (global::haxe.lang.Runtime.getField_f(contour.__get(i), "y", 121, true)) );
				__hx_this.contourX[i] = x;
				__hx_this.contourY[i] = y;
				minX = Math.Min(minX, x);
				minY = Math.Min(minY, y);
				maxX = Math.Max(maxX, x);
				maxY = Math.Max(maxY, y);
			}
			
			__hx_this.zeroX = -minX;
			__hx_this.zeroY = -minY;
			__hx_this.mapWidth = maxX - minX;
			__hx_this.mapHeight = maxY - minY;
			__hx_this.worldMap = new int[__hx_this.mapWidth, __hx_this.mapHeight];
			global::System.Collections.Generic.List<int[]> outside = new global::System.Collections.Generic.List<int[]>();
			for (int i = 0; i < __hx_this.mapWidth; i++) {
				for (int j = 0; j < __hx_this.mapHeight; j++) {
					if (__hx_this.isInContour(i - __hx_this.zeroX, j - __hx_this.zeroY)) {
						__hx_this.worldMap[i, j] = Math.Min(Math.Min(__hx_this.mapWidth - i, __hx_this.mapHeight - j), MAX_ITEM_SIZE);
					}
					else {
						outside.Add(new int[]{i - __hx_this.zeroX, j - __hx_this.zeroY});
					}
				}
			}
			
			foreach (int[] point in outside) {
				__hx_this.addItemToWorldMap(point[0], point[1], 1);
			}
			
		}
		
		
		public const int MAX_ITEM_SIZE = 8;
		
		public int[] contourX;
		
		public int[] contourY;
		
		public int zeroX;
		
		public int zeroY;
		
		public int mapWidth;
		
		public int mapHeight;
		
		public int[,] worldMap;
		
		/// <summary>
		/// Half-plane test against every edge (a convex contour wound one way); a cell touching an
		/// edge is judged by its far corner.
		/// </summary>
		public virtual bool isInContour(int x, int y) {
			int length = this.contourX.Length;
			for (int i = 0; i < length; i++) {
				int prev = ( i + length - 1 ) % length;
				int edgeX = this.contourX[i] - this.contourX[prev];
				int edgeY = this.contourY[i] - this.contourY[prev];
				int tempX = x + (( -edgeY > 0 ) ? 1 : 0) - this.contourX[prev];
				int tempY = y + (( edgeX > 0 ) ? 1 : 0) - this.contourY[prev];
				if (( tempX * edgeY - tempY * edgeX ) < 0) {
					return false;
				}
				
			}
			
			return true;
		}
		
		
		/// <summary>
		/// The item's own cells become 0, and each cell up to 8 to the left and below is capped at
		/// its distance to the item, so no square starting there reaches it.
		/// </summary>
		public virtual void addItemToWorldMap(int x, int y, int size) {
			int cellX = x + this.zeroX;
			int cellY = y + this.zeroY;
			for (int i = size - 1; i >= -MAX_ITEM_SIZE; i--) {
				for (int j = size - 1; j >= -MAX_ITEM_SIZE; j--) {
					int curI = i + cellX;
					int curJ = j + cellY;
					if (curI < 0 || curJ < 0 || curI >= this.mapWidth || curJ >= this.mapHeight) {
						continue;
					}
					
					if (i >= 0 && j >= 0) {
						this.worldMap[curI, curJ] = 0;
					}
					else if (this.worldMap[curI, curJ] > 0) {
						int val = Math.Min(this.worldMap[curI, curJ], Math.Max(-i, -j));
						this.worldMap[curI, curJ] = Math.Min(Math.Min(this.mapWidth - curI, this.mapHeight - curJ), val);
					}
					
				}
			}
			
		}
		
		
		/// <summary>
		/// Coordinates {x, y} of the free square of the given size whose corner lies nearest to the
		/// point (the first one found in column order on a tie), or null when none is free.
		/// </summary>
		public virtual object getNearestFreeRect(int pointX, int pointY, int size) {
			int bestX = 0, bestY = 0;
			long bestDist = long.MaxValue;
			for (int i = 0; i < this.mapWidth; i++) {
				for (int j = 0; j < this.mapHeight; j++) {
					if (this.worldMap[i, j] < size) {
						continue;
					}
					
					long dx = i - this.zeroX - pointX;
					long dy = j - this.zeroY - pointY;
					long dist = dx * dx + dy * dy;
					if (dist < bestDist) {
						bestDist = dist;
						bestX = i - this.zeroX;
						bestY = j - this.zeroY;
					}
					
				}
			}
			
			if (bestDist == long.MaxValue) {
				return null;
			}
			
			return new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{120, 121}, new double[]{((double) (bestX) ), ((double) (bestY) )});
		}
		
		
	}
}
