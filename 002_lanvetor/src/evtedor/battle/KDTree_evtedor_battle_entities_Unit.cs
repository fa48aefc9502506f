/*
 * Builds and searches a spatial index over Unit positions. ids holds a permutation of unit
 * indices, and tree is a flat array of box nodes, each covering one contiguous run
 * ids[begin..end). build must run before query, raycast or refine: it sets ids to 0..count-1 when
 * the count changes, and _build then computes boxes and reorders ids by splitting runs larger than
 * leafSize. refine recomputes the boxes bottom-up for moved units and keeps the split layout.
 * query visits nodes nearest-first within a squared range and hands leaf ids to a callback that
 * can shrink the range or stop the search; raycast descends into nodes whose widened boxes a
 * segment crosses until a callback reports a hit.
 */
using System;

namespace evtedor.battle {
	public class KDTree_evtedor_battle_entities_Unit : haxe.lang.HxObject
	{
		
		public KDTree_evtedor_battle_entities_Unit(haxe.lang.EmptyObject empty)
		{
		}
		
		
		/// <summary>
		/// leafSize is typed as object so that null can select the default in the helper.
		/// </summary>
		public KDTree_evtedor_battle_entities_Unit(object leafSize)
		{
			evtedor.battle.KDTree_evtedor_battle_entities_Unit.__hx_ctor_evtedor_battle_KDTree_evtedor_battle_entities_Unit(this, leafSize);
		}
		
		
		protected static void __hx_ctor_evtedor_battle_KDTree_evtedor_battle_entities_Unit(evtedor.battle.KDTree_evtedor_battle_entities_Unit __hx_this, object leafSize)
		{
			// Null leafSize becomes 8; a node with at most leafSize ids is a leaf and is never
			// split.
			__hx_this.leafSize = ( (leafSize == null) ? (8) : ((int) (global::haxe.lang.Runtime.toInt(leafSize)) ) );
			// Both arrays start empty, so query and raycast return at once until build runs with a
			// positive count.
			__hx_this.ids = new int[]{};
			__hx_this.tree = new global::evtedor.battle.BVHNode[]{};
		}
		
		
		/// <summary>
		/// Fills tree[node] for the ids in [begin, end) and, when the run is longer than leafSize,
		/// partitions ids in place and recurses. begin must be less than end, because ids[begin]
		/// seeds the box.
		/// </summary>
		public virtual void _build(global::evtedor.battle.entities.Unit[] objects, int begin, int end, int node)
		{
			unchecked 
			{
				global::evtedor.battle.BVHNode objNode = this.tree[node] = new global::evtedor.battle.BVHNode();
				objNode.begin = begin;
				objNode.end = end;
				global::evtedor.battle.entities.Unit obj = objects[this.ids[begin]];
				// The box starts as the single point of the first unit; after that min never
				// exceeds max, so each later unit can widen only one side per axis and else-if is
				// enough.
				objNode.minX = ( objNode.maxX = obj.posX );
				objNode.minY = ( objNode.maxY = obj.posY );
				int i = ( begin + 1 );
				while (( i < end )) {
					obj = objects[this.ids[i++]];
					if (( obj.posX > objNode.maxX )) {
						objNode.maxX = obj.posX;
					}
					else if (( obj.posX < objNode.minX )) {
						objNode.minX = obj.posX;
					}
					
					if (( obj.posY > objNode.maxY )) {
						objNode.maxY = obj.posY;
					}
					else if (( obj.posY < objNode.minY )) {
						objNode.minY = obj.posY;
					}
					
				}
				
				if (( ( end - begin ) > this.leafSize )) {
					// Splits along x when the box is wider than it is tall, otherwise along y, at
					// the box midpoint; for x in [2, 9] the split value is 5.5 and units with x
					// below 5.5 go left.
					bool axis = ( ( objNode.maxX - objNode.minX ) > ( objNode.maxY - objNode.minY ) );
					double axisValue = ( ( ( axis ) ? (( objNode.maxX + objNode.minX )) : (( objNode.maxY + objNode.minY )) ) / 2.0 );
					int left = begin;
					int right = ( end - 1 );
					// Two-pointer partition: left stops at the first id on the high side, right
					// stops at the last id on the low side, and the pair is swapped until the
					// pointers cross. Afterwards ids[begin..left) are below axisValue and
					// ids[left..end) are at or above it.
					while (true) {
						if (axis) {
							while (( ( left <= right ) && ( objects[this.ids[left]].posX < axisValue ) )) {
								++left;
							}
							
							while (( ( right >= left ) && ( objects[this.ids[right]].posX >= axisValue ) )) {
								--right;
							}
							
						}
						else {
							while (( ( left <= right ) && ( objects[this.ids[left]].posY < axisValue ) )) {
								++left;
							}
							
							while (( ( right >= left ) && ( objects[this.ids[right]].posY >= axisValue ) )) {
								--right;
							}
							
						}
						
						if (( left > right )) {
							break;
						}
						
						int tmp = this.ids[left];
						this.ids[left] = this.ids[right];
						this.ids[right] = tmp;
						++left;
						--right;
					}
					
					// If every unit fell on one side, as when all of them share one coordinate,
					// one id is moved across the boundary so both children are non-empty and each
					// recursion works on a shorter run.
					int leftCount = ( left - begin );
					if (( leftCount == 0 )) {
						leftCount++;
						left++;
					}
					else if (( leftCount == ( end - begin ) )) {
						leftCount--;
						left--;
					}
					
					// Children are laid out depth-first. The left subtree starts right after this
					// node and, holding leftCount ids, uses at most 2*leftCount-1 slots, so the
					// right child follows that block. For node 0 with 20 ids and leftCount 12,
					// left is node 1 and right is node 24; the right subtree's 8 ids need at most
					// 15 slots, which end by index 38 of the 39-slot array.
					objNode.left = ( node + 1 );
					objNode.right = ( ( node + 1 ) + ( ( ( 2 * leftCount ) - 1 ) ) );
					this._build(objects, begin, left, objNode.left);
					this._build(objects, left, end, objNode.right);
				}
				
			}
		}
		
		
		/// <summary>
		/// Recomputes objNode's box from current unit positions without changing the ids order or
		/// the node links, so the tree can follow moving units without a rebuild. The leaf test
		/// matches _build, so the same nodes count as leaves as long as leafSize and the count are
		/// unchanged.
		/// </summary>
		public virtual void _refine(global::evtedor.battle.entities.Unit[] objects, global::evtedor.battle.BVHNode objNode)
		{
			if (( ( objNode.end - objNode.begin ) <= this.leafSize )) {
				global::evtedor.battle.entities.Unit obj = objects[this.ids[objNode.begin]];
				objNode.minX = ( objNode.maxX = obj.posX );
				objNode.minY = ( objNode.maxY = obj.posY );
				int a = ( objNode.begin + 1 );
				int b = objNode.end;
				while (( a < b )) {
					obj = objects[this.ids[a++]];
					if (( obj.posX > objNode.maxX )) {
						objNode.maxX = obj.posX;
					}
					else if (( obj.posX < objNode.minX )) {
						objNode.minX = obj.posX;
					}
					
					if (( obj.posY > objNode.maxY )) {
						objNode.maxY = obj.posY;
					}
					else if (( obj.posY < objNode.minY )) {
						objNode.minY = obj.posY;
					}
					
				}
				
			}
			else {
				// Refines the children first, so their boxes are current before this node takes
				// their union.
				global::evtedor.battle.BVHNode _left = this.tree[objNode.left];
				global::evtedor.battle.BVHNode _right = this.tree[objNode.right];
				this._refine(objects, _left);
				this._refine(objects, _right);
				objNode.minX = _left.minX;
				objNode.maxX = _left.maxX;
				objNode.minY = _left.minY;
				objNode.maxY = _left.maxY;
				if (( _right.maxX > objNode.maxX )) {
					objNode.maxX = _right.maxX;
				}
				
				if (( _right.minX < objNode.minX )) {
					objNode.minX = _right.minX;
				}
				
				if (( _right.maxY > objNode.maxY )) {
					objNode.maxY = _right.maxY;
				}
				
				if (( _right.minY < objNode.minY )) {
					objNode.minY = _right.minY;
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Searches under objNode for ids near (posX, posY) and returns the squared range that
		/// remains. callback receives each leaf id and returns the new range; a negative return
		/// ends the whole search and is passed up unchanged.
		/// </summary>
		public virtual int _query(int posX, int posY, int rangeSq, global::evtedor.battle.BVHNode objNode, global::haxe.lang.Function callback, global::haxe.lang.Function nodeTest)
		{
			if (( ( objNode.end - objNode.begin ) <= this.leafSize )) {
				int i = objNode.begin;
				int iEnd = objNode.end;
				while (( i < iEnd )) {
					// The id goes through the float argument slot. The leaf does no distance check
					// of its own, so callback must test each unit against the range.
					rangeSq = ((int) (callback.__hx_invoke1_f(this.ids[i++], global::haxe.lang.Runtime.undefined)) );
					if (( rangeSq < 0 )) {
						return rangeSq;
					}
					
				}
				
			}
			else {
				global::evtedor.battle.BVHNode left = this.tree[objNode.left];
				global::evtedor.battle.BVHNode right = this.tree[objNode.right];
				// Each value is the squared distance from the point to a child box, and it is zero
				// when the point is inside the box. For point (0,0) and a box with x in [3,5] and
				// y in [-1,1], only x lies outside, giving 3*3 = 9.
				int distToLeft = 0;
				int distToRight = 0;
				if (( posX < left.minX )) {
					int dx = ( left.minX - posX );
					distToLeft = ( dx * dx );
				}
				else if (( posX > left.maxX )) {
					int dx = ( posX - left.maxX );
					distToLeft = ( dx * dx );
				}
				
				if (( posY < left.minY )) {
					int dy = ( left.minY - posY );
					distToLeft = ( distToLeft + ( dy * dy ) );
				}
				else if (( posY > left.maxY )) {
					int dy = ( posY - left.maxY );
					distToLeft = ( distToLeft + ( dy * dy ) );
				}
				
				if (( posX < right.minX )) {
					int dx = ( right.minX - posX );
					distToRight = ( dx * dx );
				}
				else if (( posX > right.maxX )) {
					int dx = ( posX - right.maxX );
					distToRight = ( dx * dx );
				}
				
				if (( posY < right.minY )) {
					int dy = ( right.minY - posY );
					distToRight = ( distToRight + ( dy * dy ) );
				}
				else if (( posY > right.maxY )) {
					int dy = ( posY - right.maxY );
					distToRight = ( distToRight + ( dy * dy ) );
				}
				
				// The nearer child is visited first, so a callback that shrinks rangeSq can prune
				// the farther one. If the nearer child is already out of range, the farther one is
				// too, so neither is visited. On a tie the right child goes first.
				if (( distToLeft < distToRight )) {
					if (( distToLeft <= rangeSq )) {
						// nodeTest can block descent into a child even when the child lies within
						// range.
						if (global::haxe.lang.Runtime.toBool(nodeTest.__hx_invoke1_o(default(double), left))) {
							rangeSq = this._query(posX, posY, rangeSq, left, callback, nodeTest);
						}
						
						// The farther child is checked again against the range as the first visit
						// left it, and it is skipped once a negative value has signalled a stop.
						if ((( ( distToRight <= rangeSq ) && ( rangeSq >= 0 ) ) && global::haxe.lang.Runtime.toBool(nodeTest.__hx_invoke1_o(default(double), right)))) {
							rangeSq = this._query(posX, posY, rangeSq, right, callback, nodeTest);
						}
						
					}
					
				}
				else if (( distToRight <= rangeSq )) {
					if (global::haxe.lang.Runtime.toBool(nodeTest.__hx_invoke1_o(default(double), right))) {
						rangeSq = this._query(posX, posY, rangeSq, right, callback, nodeTest);
					}
					
					if ((( ( distToLeft <= rangeSq ) && ( rangeSq >= 0 ) ) && global::haxe.lang.Runtime.toBool(nodeTest.__hx_invoke1_o(default(double), left)))) {
						rangeSq = this._query(posX, posY, rangeSq, left, callback, nodeTest);
					}
					
				}
				
			}
			
			return rangeSq;
		}
		
		
		/// <summary>
		/// Reports whether callback accepts any leaf id under objNode whose box, grown by ext on
		/// every side, is overlapped by the segment from (q1X, q1Y) to (q2X, q2Y).
		/// </summary>
		public virtual bool _raycast(int q1X, int q1Y, int q2X, int q2Y, int ext, global::evtedor.battle.BVHNode objNode, global::haxe.lang.Function callback)
		{
			int bminX = ( objNode.minX - ext );
			int bminY = ( objNode.minY - ext );
			int bmaxX = ( objNode.maxX + ext );
			int bmaxY = ( objNode.maxY + ext );
			int dx = ( q2X - q1X );
			int dy = ( q2Y - q1Y );
			int w = ( bmaxX - bminX );
			int h = ( bmaxY - bminY );
			// cx and cy are twice the offset from the segment midpoint to the box center, and w
			// and h are full box sizes, so the tests below work in doubled units and never need to
			// halve a value.
			int cx = ( ( ( q1X * 2 ) + dx ) - ( bminX + bmaxX ) );
			int cy = ( ( ( q1Y * 2 ) + dy ) - ( bminY + bmaxY ) );
			double adx = global::System.Math.Abs(((double) (dx) ));
			double ady = global::System.Math.Abs(((double) (dy) ));
			// The first two tests separate on the x and y axes, and the third on the axis normal
			// to the segment; a value equal to the bound counts as no overlap. For a segment from
			// (0,0) to (10,0) and a box [4,6] by [1,3] with ext 0, |cy| is 4 and h + |dy| is 2, so
			// the box is rejected.
			if (global::System.Math.Abs(((double) (cx) )) >= w + adx) {
				return false;
			}
			
			if (global::System.Math.Abs(((double) (cy) )) >= h + ady) {
				return false;
			}
			
			if (global::System.Math.Abs(((double) (( dx * cy ) - ( dy * cx )) )) >= ( ( w * ady ) + ( h * adx ) )) {
				return false;
			}
			
			if (( ( objNode.end - objNode.begin ) <= this.leafSize )) {
				int i = objNode.begin;
				int iEnd = objNode.end;
				while (( i < iEnd )) {
					// The first id whose callback returns true ends the search, and true passes up
					// to the root.
					if (global::haxe.lang.Runtime.toBool(callback.__hx_invoke1_o(this.ids[i++], global::haxe.lang.Runtime.undefined))) {
						return true;
					}
					
				}
				
			}
			else {
				// Children are ordered by squared distance from the segment start to their boxes
				// without ext, so boxes near the start are tried first. Both sides are still
				// searched before the method returns false.
				int distToLeft = 0;
				int distToRight = 0;
				global::evtedor.battle.BVHNode left = this.tree[objNode.left];
				global::evtedor.battle.BVHNode right = this.tree[objNode.right];
				if (( q1X < left.minX )) {
					int dx1 = ( left.minX - q1X );
					distToLeft = ( dx1 * dx1 );
				}
				else if (( q1X > left.maxX )) {
					int dx2 = ( q1X - left.maxX );
					distToLeft = ( dx2 * dx2 );
				}
				
				if (( q1Y < left.minY )) {
					int dy1 = ( left.minY - q1Y );
					distToLeft = ( distToLeft + ( dy1 * dy1 ) );
				}
				else if (( q1Y > left.maxY )) {
					int dy2 = ( q1Y - left.maxY );
					distToLeft = ( distToLeft + ( dy2 * dy2 ) );
				}
				
				if (( q1X < right.minX )) {
					int dx3 = ( right.minX - q1X );
					distToRight = ( dx3 * dx3 );
				}
				else if (( q1X > right.maxX )) {
					int dx4 = ( q1X - right.maxX );
					distToRight = ( dx4 * dx4 );
				}
				
				if (( q1Y < right.minY )) {
					int dy3 = ( right.minY - q1Y );
					distToRight = ( distToRight + ( dy3 * dy3 ) );
				}
				else if (( q1Y > right.maxY )) {
					int dy4 = ( q1Y - right.maxY );
					distToRight = ( distToRight + ( dy4 * dy4 ) );
				}
				
				if (( distToLeft < distToRight )) {
					if (this._raycast(q1X, q1Y, q2X, q2Y, ext, left, callback)) {
						return true;
					}
					else {
						return this._raycast(q1X, q1Y, q2X, q2Y, ext, right, callback);
					}
					
				}
				else {
					if (this._raycast(q1X, q1Y, q2X, q2Y, ext, right, callback)) {
						return true;
					}
					else {
						return this._raycast(q1X, q1Y, q2X, q2Y, ext, left, callback);
					}
					
				}
				
			}
			
			return false;
		}
		
		
		/// <summary>
		/// Valid only after build with the same objects; it recomputes every node from the root
		/// down.
		/// </summary>
		public virtual void refine(global::evtedor.battle.entities.Unit[] objects)
		{
			this._refine(objects, this.tree[0]);
		}
		
		
		/// <summary>
		/// Prepares ids and tree for count units, then rebuilds from the root. objects must hold at
		/// least count units, because ids index it by position.
		/// </summary>
		public virtual void build(global::evtedor.battle.entities.Unit[] objects, int count)
		{
			// ids is reset to 0..count-1, and tree reallocated, only when the count changes; with
			// an unchanged count the ids order from the last build is kept and partitioned again.
			if (( count != ((int[]) (this.ids) ).Length )) {
				this.ids = new int[count];
				if (( count <= 0 )) {
					return;
				}
				
				{
					int _g = 0;
					while (( _g < count )) {
						int j = _g++;
						this.ids[j] = j;
					}
					
				}
				
				// A tree over n ids needs at most 2n-1 nodes, because every split makes two
				// non-empty children.
				this.tree = new global::evtedor.battle.BVHNode[( ( 2 * ((int[]) (this.ids) ).Length ) - 1 )];
			}
			
			// A count of zero leaves ids empty, which query and raycast treat as an empty tree.
			if (( ((int[]) (this.ids) ).Length <= 0 )) {
				return;
			}
			
			this._build(objects, 0, ((int[]) (this.ids) ).Length, 0);
		}
		
		
		/// <summary>
		/// Returns rangeSq unchanged for an empty tree. Otherwise it returns whatever _query
		/// leaves, which is negative if a callback stopped the search.
		/// </summary>
		public virtual int query(int posX, int posY, int rangeSq, global::haxe.lang.Function callback, global::haxe.lang.Function nodeTest)
		{
			if (( ((int[]) (this.ids) ).Length <= 0 )) {
				return rangeSq;
			}
			
			// With no nodeTest, one shared instance that accepts every node is created on first
			// use and reused by later calls.
			if (( nodeTest == default(global::haxe.lang.Function) )) {
				global::evtedor.battle.KDTree_evtedor_battle_entities_Unit_query_262__Fun tmp;
				if (( global::evtedor.battle.KDTree_evtedor_battle_entities_Unit_query_262__Fun.__hx_current != default(global::evtedor.battle.KDTree_evtedor_battle_entities_Unit_query_262__Fun) )) {
					tmp = global::evtedor.battle.KDTree_evtedor_battle_entities_Unit_query_262__Fun.__hx_current;
				}
				else {
					tmp = new global::evtedor.battle.KDTree_evtedor_battle_entities_Unit_query_262__Fun();
					global::evtedor.battle.KDTree_evtedor_battle_entities_Unit_query_262__Fun.__hx_current = tmp;
				}
				
				nodeTest = tmp;
			}
			
			return this._query(posX, posY, rangeSq, this.tree[0], callback, nodeTest);
		}
		
		
		public virtual bool raycast(int pos0X, int pos0Y, int pos1X, int pos1Y, int ext, global::haxe.lang.Function callback)
		{
			// An empty tree returns false without calling callback.
			if (( ((int[]) (this.ids) ).Length <= 0 )) {
				return false;
			}
			
			return this._raycast(pos0X, pos0Y, pos1X, pos1Y, ext, this.tree[0], callback);
		}
		
		
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties)
		{
			switch (hash) {
				case 1139406719:
				{
					this.leafSize = ((int) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		public override object __hx_setField(string field, int hash, object value, bool handleProperties)
		{
			switch (hash) {
				case 1292081502:
				{
					this.tree = ((global::evtedor.battle.BVHNode[]) (value) );
					return value;
				}
				
				
				case 5243960:
				{
					this.ids = ((int[]) (value) );
					return value;
				}
				
				
				case 1139406719:
				{
					this.leafSize = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			switch (hash) {
				case 979579305:
				{
					return new global::haxe.lang.Closure(this, "raycast", 979579305);
				}
				
				
				case 1575652104:
				{
					return new global::haxe.lang.Closure(this, "query", 1575652104);
				}
				
				
				case 988470062:
				{
					return new global::haxe.lang.Closure(this, "build", 988470062);
				}
				
				
				case 2145618285:
				{
					return new global::haxe.lang.Closure(this, "refine", 2145618285);
				}
				
				
				case 1947962154:
				{
					return new global::haxe.lang.Closure(this, "_raycast", 1947962154);
				}
				
				
				case 1506923081:
				{
					return new global::haxe.lang.Closure(this, "_query", 1506923081);
				}
				
				
				case 1851431692:
				{
					return new global::haxe.lang.Closure(this, "_refine", 1851431692);
				}
				
				
				case 919741039:
				{
					return new global::haxe.lang.Closure(this, "_build", 919741039);
				}
				
				
				case 1292081502:
				{
					return this.tree;
				}
				
				
				case 5243960:
				{
					return this.ids;
				}
				
				
				case 1139406719:
				{
					return this.leafSize;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties)
		{
			switch (hash) {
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
		/// Dynamic invocation by name hash: integer arguments are converted with Runtime.toInt, and
		/// the void methods break out and return null.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs)
		{
			switch (hash) {
				case 979579305:
				{
					return this.raycast(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[1])) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[2])) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[3])) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[4])) ), ((global::haxe.lang.Function) (dynargs[5]) ));
				}
				
				
				case 1575652104:
				{
					return this.query(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[1])) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[2])) ), ((global::haxe.lang.Function) (dynargs[3]) ), ((global::haxe.lang.Function) (dynargs[4]) ));
				}
				
				
				case 988470062:
				{
					this.build(((global::evtedor.battle.entities.Unit[]) (dynargs[0]) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[1])) ));
					break;
				}
				
				
				case 2145618285:
				{
					this.refine(((global::evtedor.battle.entities.Unit[]) (dynargs[0]) ));
					break;
				}
				
				
				case 1947962154:
				{
					return this._raycast(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[1])) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[2])) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[3])) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[4])) ), ((global::evtedor.battle.BVHNode) (dynargs[5]) ), ((global::haxe.lang.Function) (dynargs[6]) ));
				}
				
				
				case 1506923081:
				{
					return this._query(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[1])) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[2])) ), ((global::evtedor.battle.BVHNode) (dynargs[3]) ), ((global::haxe.lang.Function) (dynargs[4]) ), ((global::haxe.lang.Function) (dynargs[5]) ));
				}
				
				
				case 1851431692:
				{
					this._refine(((global::evtedor.battle.entities.Unit[]) (dynargs[0]) ), ((global::evtedor.battle.BVHNode) (dynargs[1]) ));
					break;
				}
				
				
				case 919741039:
				{
					this._build(((global::evtedor.battle.entities.Unit[]) (dynargs[0]) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[1])) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[2])) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[3])) ));
					break;
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return default(object);
		}
		
		
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr)
		{
			baseArr.push("tree");
			baseArr.push("ids");
			baseArr.push("leafSize");
			base.__hx_getFields(baseArr);
		}
		
		/// <summary>
		/// The largest number of ids a node may hold without being split; it also decides which
		/// nodes _query, _raycast and _refine treat as leaves.
		/// </summary>
		public int leafSize;
		
		/// <summary>
		/// Unit indices in tree order; the ids of each node form one contiguous run.
		/// </summary>
		public int[] ids;
		
		/// <summary>
		/// Nodes in depth-first order with the root at index 0; slots past the last node filled by
		/// _build stay null.
		/// </summary>
		public global::evtedor.battle.BVHNode[] tree;
		
	}
	
	/// <summary>
	/// The default node test for query, which returns true for every node it is given.
	/// </summary>
	public class KDTree_evtedor_battle_entities_Unit_query_262__Fun : global::haxe.lang.Function
	{
		
		public static global::evtedor.battle.KDTree_evtedor_battle_entities_Unit_query_262__Fun __hx_current;
		
		public KDTree_evtedor_battle_entities_Unit_query_262__Fun() : base(1, 0)
		{
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			global::evtedor.battle.BVHNode node = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (((global::evtedor.battle.BVHNode) (((object) (__fn_float1) )) )) : (((global::evtedor.battle.BVHNode) (__fn_dyn1) )) );
			return true;
		}
		
	}
}
