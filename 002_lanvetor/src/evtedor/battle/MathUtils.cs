using System;

namespace evtedor.battle {
	/// <summary>
	/// Integer geometry of the battle. Polygons are arrays of Vec2 in map units.
	/// </summary>
	public class MathUtils : global::haxe.lang.HxObject {
		
		public MathUtils(global::haxe.lang.EmptyObject empty) {
		}
		
		
		/// <summary>
		/// sin of 0..180 whole degrees in fixed point scaled by 2^20, so sinTable[90] is 1048576.
		/// </summary>
		public static int[] sinTable = global::evtedor.battle.MathUtils.makeSinTable();
		
		public static int[] makeSinTable() {
			int[] table = new int[181];
			int i = 0;
			while (( i <= 180 )) {
				table[i] = ((int) (global::System.Math.Round(( global::System.Math.Sin(( ( i * global::System.Math.PI ) / 180 )) * 1048576 ))) );
				++ i;
			}
			
			return table;
		}
		
		
		/// <summary>
		/// Even-odd rule: a point is inside when a ray from it crosses the edges an odd number of
		/// times.
		/// </summary>
		public static bool ptInPoly(int x, int y, global::haxe.root.Array verts) {
			bool inside = false;
			int n = verts.length;
			int j = ( n - 1 );
			int i = 0;
			while (( i < n )) {
				global::evtedor.battle.Vec2 a = ((global::evtedor.battle.Vec2) (verts.__get(i)) );
				global::evtedor.battle.Vec2 b = ((global::evtedor.battle.Vec2) (verts.__get(j)) );
				if (( ( ( a.y > y ) != ( b.y > y ) ) && ( x < ( a.x + ( ( ((long) (( b.x - a.x )) ) * ( y - a.y ) ) / ( b.y - a.y ) ) ) ) )) {
					inside = ! (inside) ;
				}
				
				j = i++;
			}
			
			return inside;
		}
		
		
		/// <summary>
		/// True when the rectangle and the polygon overlap: a vertex of one lies in the other, or
		/// an edge of the polygon crosses an edge of the rectangle.
		/// </summary>
		public static bool intersectRectPoly(int minX, int minY, int maxX, int maxY, global::haxe.root.Array poly) {
			int n = poly.length;
			int i = 0;
			while (( i < n )) {
				global::evtedor.battle.Vec2 p = ((global::evtedor.battle.Vec2) (poly.__get(i++)) );
				if (( ( ( ( p.x >= minX ) && ( p.x <= maxX ) ) && ( p.y >= minY ) ) && ( p.y <= maxY ) )) {
					return true;
				}
				
			}
			
			if (( ( ( global::evtedor.battle.MathUtils.ptInPoly(minX, minY, poly) || global::evtedor.battle.MathUtils.ptInPoly(maxX, minY, poly) ) || global::evtedor.battle.MathUtils.ptInPoly(maxX, maxY, poly) ) || global::evtedor.battle.MathUtils.ptInPoly(minX, maxY, poly) )) {
				return true;
			}
			
			int[] rect = new int[]{minX, minY, maxX, minY, maxX, maxY, minX, maxY};
			int j = ( n - 1 );
			i = 0;
			while (( i < n )) {
				global::evtedor.battle.Vec2 a = ((global::evtedor.battle.Vec2) (poly.__get(i)) );
				global::evtedor.battle.Vec2 b = ((global::evtedor.battle.Vec2) (poly.__get(j)) );
				int k = 0;
				while (( k < 8 )) {
					if (global::evtedor.battle.MathUtils.segmentsCross(a.x, a.y, b.x, b.y, rect[k], rect[( k + 1 )], rect[( ( k + 2 ) % 8 )], rect[( ( k + 3 ) % 8 )])) {
						return true;
					}
					
					k += 2;
				}
				
				j = i++;
			}
			
			return false;
		}
		
		
		/// <summary>
		/// Where the segment from (x0, y0) to (x1, y1) first enters the rectangle, as the fraction
		/// dt / dr of the segment: HitResult.inside when it starts in the rectangle, HitResult.failed
		/// when it misses. Running along or touching the border is no hit.
		/// </summary>
		public static global::evtedor.battle.HitResult intersectSegmentRect(int x0, int y0, int x1, int y1, int minX, int minY, int maxX, int maxY) {
			if (( ( ( ( x0 > minX ) && ( x0 < maxX ) ) && ( y0 > minY ) ) && ( y0 < maxY ) )) {
				return global::evtedor.battle.HitResult.inside;
			}
			
			double enter = 0.0;
			double exit = 1.0;
			int[] from = new int[]{x0, y0};
			int[] delta = new int[]{( x1 - x0 ), ( y1 - y0 )};
			int[] lo = new int[]{minX, minY};
			int[] hi = new int[]{maxX, maxY};
			int axis = 0;
			while (( axis < 2 )) {
				if (( delta[axis] == 0 )) {
					if (( ( from[axis] <= lo[axis] ) || ( from[axis] >= hi[axis] ) )) {
						return global::evtedor.battle.HitResult.@failed;
					}
					
				}
				else {
					double t1 = ( ((double) (( lo[axis] - from[axis] )) ) / delta[axis] );
					double t2 = ( ((double) (( hi[axis] - from[axis] )) ) / delta[axis] );
					enter = global::System.Math.Max(enter, global::System.Math.Min(t1, t2));
					exit = global::System.Math.Min(exit, global::System.Math.Max(t1, t2));
				}
				
				++ axis;
			}
			
			if (( enter >= exit )) {
				return global::evtedor.battle.HitResult.@failed;
			}
			
			return new global::evtedor.battle.HitResult(((int) (( enter * 65536 )) ), 65536, true);
		}
		
		
		/// <summary>
		/// Squared distance from a point to the nearest point of a rectangle; 0 inside it.
		/// </summary>
		public static int distSqToRect(int x, int y, int minX, int minY, int maxX, int maxY) {
			int dx = ( ( x < minX ) ? ( minX - x ) : ( ( x > maxX ) ? ( x - maxX ) : 0 ) );
			int dy = ( ( y < minY ) ? ( minY - y ) : ( ( y > maxY ) ? ( y - maxY ) : 0 ) );
			return ( ( dx * dx ) + ( dy * dy ) );
		}
		
		
		public static bool segmentsCross(int ax, int ay, int bx, int by, int cx, int cy, int dx, int dy) {
			long d1 = ( ( ((long) (( bx - ax )) ) * ( cy - ay ) ) - ( ((long) (( by - ay )) ) * ( cx - ax ) ) );
			long d2 = ( ( ((long) (( bx - ax )) ) * ( dy - ay ) ) - ( ((long) (( by - ay )) ) * ( dx - ax ) ) );
			long d3 = ( ( ((long) (( dx - cx )) ) * ( ay - cy ) ) - ( ((long) (( dy - cy )) ) * ( ax - cx ) ) );
			long d4 = ( ( ((long) (( dx - cx )) ) * ( by - cy ) ) - ( ((long) (( dy - cy )) ) * ( bx - cx ) ) );
			return ( ( ( ( d1 > 0 ) != ( d2 > 0 ) ) && ( d1 != 0 ) && ( d2 != 0 ) ) && ( ( ( d3 > 0 ) != ( d4 > 0 ) ) && ( d3 != 0 ) && ( d4 != 0 ) ) );
		}
		
		
	}
}
