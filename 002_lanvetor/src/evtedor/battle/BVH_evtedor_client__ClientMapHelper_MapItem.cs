/*
 * Builds and searches the same kind of two-dimensional bounding volume hierarchy as the MapObject
 * variant, here over an array of _ClientMapHelper.MapItem entries, with build and radius query but
 * no ray casting. build prepares ids and tree and calls _build, which recursively partitions ids
 * so each BVHNode covers a contiguous slice. query then walks the tree from slot 0 through _query,
 * handing item indexes to a callback. Those indexes refer to the array last passed to build.
 */
using haxe.lang;
namespace evtedor.battle
{
	public class BVH_evtedor_client__ClientMapHelper_MapItem : global::haxe.lang.HxObject
	{
		public BVH_evtedor_client__ClientMapHelper_MapItem(global::haxe.lang.EmptyObject empty)
		{
		}
		
		
		public BVH_evtedor_client__ClientMapHelper_MapItem(object leafSize)
		{
			global::evtedor.battle.BVH_evtedor_client__ClientMapHelper_MapItem.__hx_ctor_evtedor_battle_BVH_evtedor_client__ClientMapHelper_MapItem(this, leafSize);
		}
		
		
		protected static void __hx_ctor_evtedor_battle_BVH_evtedor_client__ClientMapHelper_MapItem(global::evtedor.battle.BVH_evtedor_client__ClientMapHelper_MapItem __hx_this, object leafSize)
		{
			// leafSize defaults to 8 when null. Empty ids make query return its range unchanged
			// until build runs.
			__hx_this.leafSize = ( (leafSize == null) ? (8) : (global::haxe.lang.Runtime.toInt(leafSize)) );
			__hx_this.ids = new int[0];
			__hx_this.tree = new global::evtedor.battle.BVHNode[]{};
		}
		
		
		/// <summary>
		/// Split threshold: a slice holding more than this many items gets two children.
		/// </summary>
		public int leafSize;
		
		/// <summary>
		/// Index permutation into the item array. _build reorders it in place, and it carries over
		/// to the next build when the count is the same.
		/// </summary>
		public int[] ids;
		
		/// <summary>
		/// Node storage of 2n - 1 slots for n items, with the root at index 0.
		/// </summary>
		public global::evtedor.battle.BVHNode[] tree;
		
		/// <summary>
		/// Requires begin &lt; end, because the box is seeded from ids[begin] and then grown by the
		/// other items until it encloses every item box in the slice.
		/// </summary>
		public virtual void _build(global::evtedor.client._ClientMapHelper.MapItem[] objects, int begin, int end, int node)
		{
			global::evtedor.battle.BVHNode objNode = ( this.tree[node] = new global::evtedor.battle.BVHNode() );
			objNode.begin = begin;
			objNode.end = end;
			global::evtedor.client._ClientMapHelper.MapItem firstObj = objects[this.ids[begin]];
			objNode.minX = firstObj.minX;
			objNode.maxX = firstObj.maxX;
			objNode.minY = firstObj.minY;
			objNode.maxY = firstObj.maxY;
			int id = begin + 1;
			while (( id < end )) 
			{
				global::evtedor.client._ClientMapHelper.MapItem item = objects[( this.ids[id++] )];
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
			
			
			if (( ( end - begin ) > this.leafSize )) 
			{
				// Cuts the longer side of the box at its midpoint, comparing item positions (posX
				// or posY) rather than item boxes; a square box is cut on Y. Example: x 10..20 and
				// y 0..40 give splitX false and middle 20.
				bool splitX = ( ( objNode.maxX - objNode.minX ) > ( objNode.maxY - objNode.minY ) );
				double middle = ( ( ( splitX ) ? ( ( objNode.maxX + objNode.minX ) ) : ( ( objNode.maxY + objNode.minY ) ) ) / ((double) (2) ) );
				int left = begin;
				int right = ( end - 1 );
				// Partitions ids[begin..end) in place: items whose coordinate is below middle end
				// up before index left, the rest from left on. The order within each side is not
				// kept.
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
				
				// Ensures each child gets at least one item when all positions fall on one side.
				// Example: 9 items all below middle leave idsBefore at 9, equal to the count, so
				// it drops to 8 and the last item alone forms the right child.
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
				
				// The left child follows this node, and the right child follows the up to 2 *
				// idsBefore - 1 slots the left subtree can fill. Example: node 5 with 3 items on
				// the left gives children 6 and 11.
				objNode.left = ( node + 1 );
				objNode.right = ( node + 1 + ( ( ( 2 * idsBefore ) ) - 1 ) );
				this._build(objects, begin, left, objNode.left);
				this._build(objects, left, end, objNode.right);
			}
			
		}
		
		
		/// <summary>
		/// Returns the updated range. Once the range is below zero the search has been told to
		/// stop, and the value passes unchanged up every level.
		/// </summary>
		public virtual int _query(int posX, int posY, int rangeSq, global::evtedor.battle.BVHNode objNode, global::haxe.lang.Function callback, global::haxe.lang.Function nodeTest)
		{
			// Leaf: the callback receives each id as a double and returns the new squared radius.
			// A smaller return narrows the rest of the search, and a negative one aborts it.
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
				// Per-axis gap from the point to each child box, squared and summed; an axis on
				// which the point falls within the box span adds nothing. Example: point (10, 10)
				// and box x 0..4, y 13..20 give 6 * 6 + 3 * 3 = 45.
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
				
				// The closer child is tried first, with B winning ties. A child is entered only
				// when its distance is within rangeSq and nodeTest returns true for it. The second
				// child is checked against the range left after the first, and is skipped once
				// that range has gone negative.
				if (( aDistSq < bDistSq )) 
				{
					if (( aDistSq <= rangeSq )) 
					{
						if (( (bool) (global::haxe.lang.Runtime.toBool(nodeTest.__hx_invoke1_o(((double) (0) ), A))) )) 
						{
							rangeSq = this._query(posX, posY, rangeSq, A, callback, nodeTest);
						}
						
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
		/// Only a change in item count reallocates: ids restarts in identity order and tree is
		/// resized to 2n - 1. With an unchanged count, the previous ids order and tree array are
		/// reused, and _build replaces each node it reaches with a new BVHNode.
		/// </summary>
		public virtual void build(global::evtedor.client._ClientMapHelper.MapItem[] objects)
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
			
			// Zero items skip _build, which cannot seed a box from an empty slice.
			if (( this.ids.Length > 0 )) 
			{
				this._build(objects, 0, this.ids.Length, 0);
			}
			
		}
		
		
		/// <summary>
		/// Takes the starting squared radius and returns the last value the callbacks left, or the
		/// input as it was for an empty tree.
		/// </summary>
		public virtual int query(int posX, int posY, int rangeSq, global::haxe.lang.Function callback, global::haxe.lang.Function nodeTest)
		{
			if (( this.ids.Length <= 0 )) 
			{
				return rangeSq;
			}
			
			// Without a nodeTest, one static accept-all function is created on first use and
			// shared by later calls.
			if (( nodeTest == default(global::haxe.lang.Function) )) 
			{
				BVH_evtedor_client__ClientMapHelper_MapItem_query_226__Fun __fn = ( (global::evtedor.battle.BVH_evtedor_client__ClientMapHelper_MapItem_query_226__Fun.__hx_current != default(global::evtedor.battle.BVH_evtedor_client__ClientMapHelper_MapItem_query_226__Fun)) ? (global::evtedor.battle.BVH_evtedor_client__ClientMapHelper_MapItem_query_226__Fun.__hx_current) : (global::evtedor.battle.BVH_evtedor_client__ClientMapHelper_MapItem_query_226__Fun.__hx_current = ((global::evtedor.battle.BVH_evtedor_client__ClientMapHelper_MapItem_query_226__Fun) (new global::evtedor.battle.BVH_evtedor_client__ClientMapHelper_MapItem_query_226__Fun())) ) );
				nodeTest = ((global::haxe.lang.Function) (__fn) );
			}
			
			return this._query(posX, posY, rangeSq, this.tree[0], callback, nodeTest);
		}
		
		
		/// <summary>
		/// Field access by hash for the runtime: the numeric setter covers leafSize only, while the
		/// object setter also covers ids and tree.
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
		/// Method hashes return a bound Closure, field hashes return the value, and others fall
		/// through to the base class.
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
				
				
				case 988470062:
				{
					return new global::haxe.lang.Closure(this, "build", 988470062);
				}
				
				
				case 1575652104:
				{
					return new global::haxe.lang.Closure(this, "query", 1575652104);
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
		/// Calls a method by hash with dynargs converted to its parameter types; the two build
		/// methods return nothing, so they yield null.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs)
		{
			switch (hash)
			{
				case 919741039:
				{
					this._build(((global::evtedor.client._ClientMapHelper.MapItem[]) (dynargs[0]) ), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]), global::haxe.lang.Runtime.toInt(dynargs[3]));
					break;
				}
				
				
				case 1506923081:
				{
					return this._query(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]), ((global::evtedor.battle.BVHNode) (dynargs[3]) ), ((global::haxe.lang.Function) (dynargs[4]) ), ((global::haxe.lang.Function) (dynargs[5]) ));
				}
				
				
				case 988470062:
				{
					this.build(((global::evtedor.client._ClientMapHelper.MapItem[]) (dynargs[0]) ));
					break;
				}
				
				
				case 1575652104:
				{
					return this.query(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]), ((global::haxe.lang.Function) (dynargs[3]) ), ((global::haxe.lang.Function) (dynargs[4]) ));
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return default(object);
		}
		
		
		/// <summary>
		/// Reports tree, ids and leafSize before the base class fields.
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
