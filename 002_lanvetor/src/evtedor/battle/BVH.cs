/*
 * Builds and searches a two-dimensional bounding volume hierarchy over an array of MapObject
 * entries, using integer boxes and positions. build fills ids with an index permutation and calls
 * _build, which recursively reorders ids so each node owns a contiguous slice, and stores every
 * node in the flat tree array with the root at slot 0. query and raycast then walk tree from the
 * root through _query and _raycast, passing object indexes to a caller-supplied callback whose
 * return value steers or stops the walk. build must run before either search, and the indexes a
 * callback receives refer to the array last passed to build.
 */
using haxe.lang;
using evtedor.battle.entities;
namespace evtedor.battle
{
	public class BVH_evtedor_battle_entities_MapObject : global::haxe.lang.HxObject
	{
		/// <summary>
		/// Skips the shared initializer, so leafSize stays 0 and ids and tree stay null until they
		/// are set some other way.
		/// </summary>
		public BVH_evtedor_battle_entities_MapObject(global::haxe.lang.EmptyObject empty)
		{
		}
		
		
		public BVH_evtedor_battle_entities_MapObject(object leafSize)
		{
			global::evtedor.battle.BVH_evtedor_battle_entities_MapObject.__hx_ctor_evtedor_battle_BVH_evtedor_battle_entities_MapObject(this, leafSize);
		}
		
		
		protected static void __hx_ctor_evtedor_battle_BVH_evtedor_battle_entities_MapObject(evtedor.battle.BVH_evtedor_battle_entities_MapObject __hx_this, object leafSize)
		{
			// A null leafSize falls back to 8, otherwise the runtime converts it to int. Empty ids
			// mean query returns its input range and raycast returns false until build runs.
			__hx_this.leafSize = ( (leafSize == null) ? (8) : (global::haxe.lang.Runtime.toInt(leafSize)) );
			__hx_this.ids = new int[0];
			__hx_this.tree = new global::evtedor.battle.BVHNode[]{};
		}
		
		
		/// <summary>
		/// Largest slice a node may hold and still be a leaf: _build splits only when end - begin
		/// exceeds it, and both searches treat end - begin &lt;= leafSize as a leaf.
		/// </summary>
		public int leafSize;
		
		/// <summary>
		/// Permutation of object indexes that _build reorders in place so each node's items sit in
		/// ids[begin..end). It survives a rebuild with the same count, so the previous order
		/// becomes the starting point for the next partition.
		/// </summary>
		public int[] ids;
		
		/// <summary>
		/// Flat node storage of 2n - 1 slots for n objects; children are addressed by index into
		/// this array, not by reference.
		/// </summary>
		public evtedor.battle.BVHNode[] tree;
		
		/// <summary>
		/// Writes a new node at slot node for ids[begin..end). The slice must be non-empty because
		/// its first item seeds the box, and the loop below grows that box to the union of all item
		/// bounds in the slice.
		/// </summary>
		public virtual void _build(global::evtedor.battle.entities.MapObject[] objects, int begin, int end, int node)
		{
			global::evtedor.battle.BVHNode objNode = ( this.tree[node] = new global::evtedor.battle.BVHNode() );
			objNode.begin = begin;
			objNode.end = end;
			global::evtedor.battle.entities.MapObject firstObj = objects[this.ids[begin]];
			objNode.minX = firstObj.minX;
			objNode.maxX = firstObj.maxX;
			objNode.minY = firstObj.minY;
			objNode.maxY = firstObj.maxY;
			int id = begin + 1;
			while (( id < end )) 
			{
				global::evtedor.battle.entities.MapObject item = objects[( this.ids[id++] )];
				if (( item.maxX > objNode.maxX )) 
				{
					objNode.maxX = item.maxX;
				}
				
				if (( item.minX < objNode.minX )) 
				{
					objNode.minX = item.minX;
				}
				
				if (( item.maxY > objNode.maxY )) 
				{
					objNode.maxY = item.maxY;
				}
				
				if (( item.minY < objNode.minY )) 
				{
					objNode.minY = item.minY;
				}
				
			}
			
			
			// Only slices larger than leafSize are split; smaller ones stay leaves, and their left
			// and right stay 0.
			if (( ( end - begin ) > this.leafSize )) 
			{
				// Cuts across the wider side of the node box. When width equals height, Y is
				// chosen because the comparison is strict. The cut is at the box midpoint, but
				// items are sorted by posX or posY, not by their own boxes. Example: x 0..30 and y
				// 0..10 give splitX true and middle 15.
				bool splitX = ( ( objNode.maxX - objNode.minX ) > ( objNode.maxY - objNode.minY ) );
				double middle = ( ( ( splitX ) ? ( ( objNode.maxX + objNode.minX ) ) : ( ( objNode.maxY + objNode.minY ) ) ) / ((double) (2) ) );
				int left = begin;
				int right = ( end - 1 );
				// Two-pointer partition: left advances past items below middle, right retreats
				// past items at or above it, and a stuck pair is swapped. When the pointers cross,
				// ids[begin..left) are below middle and ids[left..end) are not.
				while (true) 
				{
					if (splitX) 
					{
						while (( ( left <= right ) && ( objects[this.ids[left]].posX < middle ) )) 
						{
							left++;
						}
						
						while (( ( right >= left ) && ( objects[this.ids[right]].posX >= middle ) )) 
						{
							right--;
						}
						
					}
					else
					{
						while (( ( left <= right ) && ( objects[this.ids[left]].posY < middle ) )) 
						{
							left++;
						}
						
						while (( ( right >= left ) && ( objects[this.ids[right]].posY >= middle ) )) 
						{
							right--;
						}
						
					}
					
					if (( left > right )) 
					{
						break;
					}
					
					{
						int tmp = this.ids[left];
						this.ids[left] = this.ids[right];
						this.ids[right] = tmp;
						left++;
						right--;
					}
					
				}
				
				// If every item fell on one side, the cut moves by one so both children get an
				// item, because an empty slice would have no first item to seed its box. Example:
				// 10 items all with posX >= middle give idsBefore 0, so the first item becomes the
				// left child on its own.
				int idsBefore = ( left - begin );
				if (( idsBefore == 0 )) 
				{
					idsBefore++;
					left++;
				}
				else
				{
					if (( idsBefore == ( end - begin ) )) 
					{
						idsBefore--;
						left--;
					}
					
				}
				
				// Preorder layout: the left child follows this node, and a left subtree of
				// idsBefore items fills at most 2 * idsBefore - 1 slots, so the right child comes
				// after them. Example: node 0 with 20 items cut 12/8 puts the left child at 1 and
				// the right child at 24.
				objNode.left = ( node + 1 );
				objNode.right = ( node + 1 + ( ( ( 2 * idsBefore ) ) - 1 ) );
				this._build(objects, begin, left, objNode.left);
				this._build(objects, left, end, objNode.right);
			}
			
		}
		
		
		/// <summary>
		/// Returns the range as it stands after this subtree. A negative value means a callback
		/// asked to stop, and every level above hands it straight up.
		/// </summary>
		public virtual int _query(int posX, int posY, int rangeSq, global::evtedor.battle.BVHNode objNode, global::haxe.lang.Function callback, global::haxe.lang.Function nodeTest)
		{
			// At a leaf, each id goes to callback as a double, and the result, truncated to int,
			// replaces rangeSq. A callback can therefore shrink the radius as it finds closer
			// items, or return a negative value to end the whole search.
			if (( ( objNode.end - objNode.begin ) <= this.leafSize )) 
			{
				int i = objNode.begin;
				int e = objNode.end;
				while (( i < e )) 
				{
					rangeSq = ((int) (callback.__hx_invoke1_f(((double) (this.ids[i++]) ), global::haxe.lang.Runtime.undefined)) );
					if (( rangeSq < 0 )) 
					{
						return rangeSq;
					}
					
				}
				
			}
			else
			{
				global::evtedor.battle.BVHNode A = this.tree[objNode.left];
				global::evtedor.battle.BVHNode B = this.tree[objNode.right];
				// Squared distance from the point to each child box, counted on each axis only
				// where the point lies outside that axis's span, so a point inside or on an edge
				// gives 0. Example: point (0, 0) and box x 3..8, y -1..5 give 3 * 3 + 0 = 9.
				int aDistSq = 0;
				int bDistSq = 0;
				if (( posX < A.minX )) 
				{
					int dx = ( A.minX - posX );
					aDistSq = ( dx * dx );
				}
				else
				{
					if (( posX > A.maxX )) 
					{
						int dx1 = ( posX - A.maxX );
						aDistSq = ( dx1 * dx1 );
					}
					
				}
				
				if (( posY < A.minY )) 
				{
					int dy = ( A.minY - posY );
					aDistSq += ( dy * dy );
				}
				else
				{
					if (( posY > A.maxY )) 
					{
						int dy1 = ( posY - A.maxY );
						aDistSq += ( dy1 * dy1 );
					}
					
				}
				
				if (( posX < B.minX )) 
				{
					int dx2 = ( B.minX - posX );
					bDistSq = ( dx2 * dx2 );
				}
				else
				{
					if (( posX > B.maxX )) 
					{
						int dx3 = ( posX - B.maxX );
						bDistSq = ( dx3 * dx3 );
					}
					
				}
				
				if (( posY < B.minY )) 
				{
					int dy2 = ( B.minY - posY );
					bDistSq += ( dy2 * dy2 );
				}
				else
				{
					if (( posY > B.maxY )) 
					{
						int dy3 = ( posY - B.maxY );
						bDistSq += ( dy3 * dy3 );
					}
					
				}
				
				// The nearer child is visited first so its callbacks can shrink rangeSq before the
				// farther child is checked; equal distances take the else branch and visit B
				// first. If the nearer child is out of range, the farther one is skipped too,
				// since its distance is no smaller.
				if (( aDistSq < bDistSq )) 
				{
					if (( aDistSq <= rangeSq )) 
					{
						// nodeTest can reject a child before descent; it receives 0 as its first
						// argument and the node as its second.
						if (( (bool) (global::haxe.lang.Runtime.toBool(nodeTest.__hx_invoke1_o(((double) (0) ), A))) )) 
						{
							rangeSq = this._query(posX, posY, rangeSq, A, callback, nodeTest);
						}
						
						// The farther child is tested against the range left by the first descent,
						// and is skipped once that descent returned a negative stop value.
						if (( ( ( bDistSq <= rangeSq ) && ( rangeSq >= 0 ) ) && ( (bool) (global::haxe.lang.Runtime.toBool(nodeTest.__hx_invoke1_o(((double) (0) ), B))) ) )) 
						{
							rangeSq = this._query(posX, posY, rangeSq, B, callback, nodeTest);
						}
						
					}
					
				}
				else
				{
					if (( bDistSq <= rangeSq )) 
					{
						if (( (bool) (global::haxe.lang.Runtime.toBool(nodeTest.__hx_invoke1_o(((double) (0) ), B))) )) 
						{
							rangeSq = this._query(posX, posY, rangeSq, B, callback, nodeTest);
						}
						
						if (( ( ( aDistSq <= rangeSq ) && ( rangeSq >= 0 ) ) && ( (bool) (global::haxe.lang.Runtime.toBool(nodeTest.__hx_invoke1_o(((double) (0) ), A))) ) )) 
						{
							rangeSq = this._query(posX, posY, rangeSq, A, callback, nodeTest);
						}
						
					}
					
				}
				
			}
			
			return rangeSq;
		}
		
		
		/// <summary>
		/// Checks this node's own box before anything else, so each recursive call prunes the
		/// subtrees the segment misses, and the first true from a child ends the whole walk.
		/// </summary>
		public virtual bool _raycast(int q1X, int q1Y, int q2X, int q2Y, global::evtedor.battle.BVHNode objNode, global::haxe.lang.Function callback)
		{
			int l = objNode.minX;
			int t = objNode.minY;
			int r = objNode.maxX;
			int b = objNode.maxY;
			int dx = ( q2X - q1X );
			int dy = ( q2Y - q1Y );
			int w = ( r - l );
			int h = ( b - t );
			// Works in doubled coordinates so nothing needs halving: cx and cy are twice the
			// offset from the box centre to the segment midpoint, w and h are the full box sizes,
			// and adx and ady are the full segment extents.
			int cx = ( ( ( ( q1X * 2 ) + dx ) ) - ( l + r ) );
			int cy = ( ( ( ( q1Y * 2 ) + dy ) ) - ( t + b ) );
			double adx = global::System.Math.Abs(((double) (dx) ));
			double ady = global::System.Math.Abs(((double) (dy) ));
			// Separating-axis test on the two box axes and the segment normal, using strict
			// comparisons. Example: box 0..10 by 0..10 and segment (-5, 5) to (5, 5) give dx 10,
			// dy 0, cx -10 and cy 0. Then 10 < 20, 0 < 10, and |10 * 0 - 0| = 0 < 100, so the box
			// is crossed.
			bool s = ( ( ( global::System.Math.Abs(((double) (cx) )) < ( w + adx ) ) && ( global::System.Math.Abs(((double) (cy) )) < ( h + ady ) ) ) && ( global::System.Math.Abs(((double) (( ( dx * cy ) - ( dy * cx ) )) )) < ( ( w * ady ) + ( h * adx ) ) ) );
			if (( s == false )) 
			{
				return false;
			}
			
			// A leaf calls callback for each id in slice order and stops at the first one that
			// returns true.
			if (( ( objNode.end - objNode.begin ) <= this.leafSize )) 
			{
				int i = objNode.begin;
				int e = objNode.end;
				while (( i < e )) 
				{
					if (( global::haxe.lang.Runtime.toBool(callback.__hx_invoke1_o(((double) (this.ids[i++]) ), global::haxe.lang.Runtime.undefined)) )) 
					{
						return true;
					}
					
				}
				
				return false;
			}
			
			global::evtedor.battle.BVHNode A = this.tree[objNode.left];
			global::evtedor.battle.BVHNode B = this.tree[objNode.right];
			// Children are ordered by squared distance from the segment start alone, ignoring
			// direction, with ties visiting B first. The hit reported is therefore the first one
			// accepted in visiting order, not necessarily the nearest along the segment.
			int aDistSq = 0;
			int bDistSq = 0;
			if (( q1X < A.minX )) 
			{
				int dx1 = ( A.minX - q1X );
				aDistSq = ( dx1 * dx1 );
			}
			else
			{
				if (( q1X > A.maxX )) 
				{
					int dx2 = ( q1X - A.maxX );
					aDistSq = ( dx2 * dx2 );
				}
				
			}
			
			if (( q1Y < A.minY )) 
			{
				int dy1 = ( A.minY - q1Y );
				aDistSq += ( dy1 * dy1 );
			}
			else
			{
				if (( q1Y > A.maxY )) 
				{
					int dy2 = ( q1Y - A.maxY );
					aDistSq += ( dy2 * dy2 );
				}
				
			}
			
			if (( q1X < B.minX )) 
			{
				int dx3 = ( B.minX - q1X );
				bDistSq = ( dx3 * dx3 );
			}
			else
			{
				if (( q1X > B.maxX )) 
				{
					int dx4 = ( q1X - B.maxX );
					bDistSq = ( dx4 * dx4 );
				}
				
			}
			
			if (( q1Y < B.minY )) 
			{
				int dy3 = ( B.minY - q1Y );
				bDistSq += ( dy3 * dy3 );
			}
			else
			{
				if (( q1Y > B.maxY )) 
				{
					int dy4 = ( q1Y - B.maxY );
					bDistSq += ( dy4 * dy4 );
				}
				
			}
			
			if (( aDistSq < bDistSq )) 
			{
				if (( (bool) (this._raycast(q1X, q1Y, q2X, q2Y, A, callback)) )) 
				{
					return true;
				}
				
				return this._raycast(q1X, q1Y, q2X, q2Y, B, callback);
			}
			
			if (( (bool) (this._raycast(q1X, q1Y, q2X, q2Y, B, callback)) )) 
			{
				return true;
			}
			
			return this._raycast(q1X, q1Y, q2X, q2Y, A, callback);
		}
		
		
		/// <summary>
		/// ids and tree are reallocated only when the count changes; ids then restarts as 0, 1,
		/// ..., n - 1 and tree gets 2n - 1 slots. With an unchanged count both are reused, and
		/// _build replaces every node it reaches, starting from the last order of ids.
		/// </summary>
		public virtual void build(global::evtedor.battle.entities.MapObject[] objects)
		{
			if (( objects.Length != this.ids.Length )) 
			{
				this.ids = new int[objects.Length];
				if (( objects.Length > 0 )) 
				{
					int i = 0;
					int n = objects.Length;
					while (( i < n )) 
					{
						int j = i++;
						this.ids[j] = j;
					}
					
					this.tree = new global::evtedor.battle.BVHNode[((2 * this.ids.Length) - 1)];
				}
				
			}
			
			// An empty array skips _build, whose first step needs at least one item. ids is then
			// empty, and both searches check for that before touching tree.
			if (( this.ids.Length > 0 )) 
			{
				this._build(objects, 0, this.ids.Length, 0);
			}
			
		}
		
		
		/// <summary>
		/// rangeSq is the starting squared search radius. The return value is what the callbacks
		/// left it as, or the input unchanged when the tree is empty.
		/// </summary>
		public virtual int query(int posX, int posY, int rangeSq, global::haxe.lang.Function callback, global::haxe.lang.Function nodeTest)
		{
			if (( this.ids.Length <= 0 )) 
			{
				return rangeSq;
			}
			
			// A null nodeTest is replaced by a single shared accept-all function, created on first
			// use and cached in its static __hx_current.
			if (( nodeTest == default(global::haxe.lang.Function) )) 
			{
				BVH_evtedor_battle_entities_MapObject_query_226__Fun __fn = ( (global::evtedor.battle.BVH_evtedor_battle_entities_MapObject_query_226__Fun.__hx_current != default(global::evtedor.battle.BVH_evtedor_battle_entities_MapObject_query_226__Fun)) ? (global::evtedor.battle.BVH_evtedor_battle_entities_MapObject_query_226__Fun.__hx_current) : (global::evtedor.battle.BVH_evtedor_battle_entities_MapObject_query_226__Fun.__hx_current = ((global::evtedor.battle.BVH_evtedor_battle_entities_MapObject_query_226__Fun) (new global::evtedor.battle.BVH_evtedor_battle_entities_MapObject_query_226__Fun())) ) );
				nodeTest = ((global::haxe.lang.Function) (__fn) );
			}
			
			return this._query(posX, posY, rangeSq, this.tree[0], callback, nodeTest);
		}
		
		
		/// <summary>
		/// Tests the segment from (pos0X, pos0Y) to (pos1X, pos1Y); true means some callback
		/// accepted an id in a leaf whose box the segment crosses.
		/// </summary>
		public virtual bool raycast(int pos0X, int pos0Y, int pos1X, int pos1Y, global::haxe.lang.Function callback)
		{
			// An empty tree reports false here, the same as a box miss.
			if (( this.ids.Length <= 0 )) 
			{
				return false;
			}
			
			return this._raycast(pos0X, pos0Y, pos1X, pos1Y, this.tree[0], callback);
		}
		
		
		/// <summary>
		/// Numeric setter by hash; only leafSize has a numeric form, while ids and tree can be set
		/// only through the object setter below.
		/// </summary>
		public override double __hx_setField_f(string field, int hash, double @value, bool handleProperties)
		{
			switch (hash)
			{
				case 1139406719:
				{
					this.leafSize = ((int) (@value) );
					return @value;
				}
				
				
				default:
				{
					return base.__hx_setField_f(field, hash, @value, handleProperties);
				}
				
			}
			
		}
		
		
		public override object __hx_setField(string field, int hash, object @value, bool handleProperties)
		{
			switch (hash)
			{
				case 1139406719:
				{
					this.leafSize = ((int) (global::haxe.lang.Runtime.toInt(@value)) );
					return @value;
				}
				
				
				case 5243960:
				{
					this.ids = ((int[]) (@value) );
					return @value;
				}
				
				
				case 1292081502:
				{
					this.tree = ((global::evtedor.battle.BVHNode[]) (@value) );
					return @value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, @value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Method hashes yield a Closure bound to this instance, field hashes yield the current
		/// value, and anything else goes to the base class.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			switch (hash)
			{
				case 919741039:
				{
					return new global::haxe.lang.Closure(this, "_build", 919741039);
				}
				
				
				case 1506923081:
				{
					return new global::haxe.lang.Closure(this, "_query", 1506923081);
				}
				
				
				case 1947962154:
				{
					return new global::haxe.lang.Closure(this, "_raycast", 1947962154);
				}
				
				
				case 988470062:
				{
					return new global::haxe.lang.Closure(this, "build", 988470062);
				}
				
				
				case 1575652104:
				{
					return new global::haxe.lang.Closure(this, "query", 1575652104);
				}
				
				
				case 979579305:
				{
					return new global::haxe.lang.Closure(this, "raycast", 979579305);
				}
				
				
				case 1139406719:
				{
					return this.leafSize;
				}
				
				
				case 5243960:
				{
					return this.ids;
				}
				
				
				case 1292081502:
				{
					return this.tree;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties)
		{
			switch (hash)
			{
				case 1139406719:
				{
					return ((double) (this.leafSize) );
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Calls a method by hash, converting dynargs in parameter order. build and _build return
		/// nothing, so they break out and yield null.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs)
		{
			switch (hash)
			{
				case 919741039:
				{
					this._build(((global::evtedor.battle.entities.MapObject[]) (dynargs[0]) ), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]), global::haxe.lang.Runtime.toInt(dynargs[3]));
					break;
				}
				
				
				case 1506923081:
				{
					return this._query(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]), ((global::evtedor.battle.BVHNode) (dynargs[3]) ), ((global::haxe.lang.Function) (dynargs[4]) ), ((global::haxe.lang.Function) (dynargs[5]) ));
				}
				
				
				case 1947962154:
				{
					return this._raycast(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]), global::haxe.lang.Runtime.toInt(dynargs[3]), ((global::evtedor.battle.BVHNode) (dynargs[4]) ), ((global::haxe.lang.Function) (dynargs[5]) ));
				}
				
				
				case 988470062:
				{
					this.build(((global::evtedor.battle.entities.MapObject[]) (dynargs[0]) ));
					break;
				}
				
				
				case 1575652104:
				{
					return this.query(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]), ((global::haxe.lang.Function) (dynargs[3]) ), ((global::haxe.lang.Function) (dynargs[4]) ));
				}
				
				
				case 979579305:
				{
					return this.raycast(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]), global::haxe.lang.Runtime.toInt(dynargs[3]), ((global::haxe.lang.Function) (dynargs[4]) ));
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return default(object);
		}
		
		
		/// <summary>
		/// Adds this class's field names ahead of the names the base class adds.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr)
		{
			baseArr.push("tree");
			baseArr.push("ids");
			baseArr.push("leafSize");
			base.__hx_getFields(baseArr);
		}
		
	}
}


namespace evtedor.battle
{
	/// <summary>
	/// Default nodeTest for query, which returns true for any node so that distance alone decides
	/// descent.
	/// </summary>
	public class BVH_evtedor_battle_entities_MapObject_query_226__Fun : global::haxe.lang.Function
	{
		/// <summary>
		/// Shared instance, filled lazily by query on first use.
		/// </summary>
		public static global::evtedor.battle.BVH_evtedor_battle_entities_MapObject_query_226__Fun __hx_current;
		
		public BVH_evtedor_battle_entities_MapObject_query_226__Fun() : base(1, 0)
		{
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			global::evtedor.battle.BVHNode node = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? (((global::evtedor.battle.BVHNode) (((object) (__fn_float1) )) )) : (((global::evtedor.battle.BVHNode) (__fn_dyn1) )) );
			return true;
		}
		
	}
}
