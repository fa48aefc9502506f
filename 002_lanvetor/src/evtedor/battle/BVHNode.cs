/*
 * Holds one node of the flat hierarchy built by the BVH classes: a slice of the owner's ids array,
 * two child slots in the owner's tree array and an integer bounding box. Apart from the reflection
 * accessors, which read and write each of its eight fields by hash, it has no behaviour of its
 * own.
 */
using haxe.lang;
namespace evtedor.battle
{
	public class BVHNode : global::haxe.lang.HxObject
	{
		/// <summary>
		/// Skips the initializer; because that initializer sets nothing, both constructors leave
		/// every field at 0.
		/// </summary>
		public BVHNode(global::haxe.lang.EmptyObject empty)
		{
		}
		
		
		public BVHNode()
		{
			global::evtedor.battle.BVHNode.__hx_ctor_evtedor_battle_BVHNode(this);
		}
		
		
		protected static void __hx_ctor_evtedor_battle_BVHNode(evtedor.battle.BVHNode __hx_this)
		{
		}
		
		
		/// <summary>
		/// Start of the node's half-open slice ids[begin..end). The owner compares end - begin with
		/// its leafSize to decide whether the node is a leaf.
		/// </summary>
		public int begin;
		
		public int end;
		
		/// <summary>
		/// Indexes of the two children in the owner's tree, set only on split nodes. Leaves keep 0,
		/// and the searches never read that because they stop at the leaf test first.
		/// </summary>
		public int left;
		
		public int right;
		
		/// <summary>
		/// Box bounds, the union of item boxes in the slice. The distance test in query treats them
		/// as closed, so a point lying on an edge counts as inside with distance 0.
		/// </summary>
		public int minX;
		
		public int maxX;
		
		public int minY;
		
		public int maxY;
		
		/// <summary>
		/// Numeric setter: truncates the double to int and stores it in whichever field the hash
		/// selects.
		/// </summary>
		public override double __hx_setField_f(string field, int hash, double @value, bool handleProperties)
		{
			switch (hash)
			{
				case 810936873:
				{
					this.begin = ((int) (@value) );
					return @value;
				}
				
				
				case 5047259:
				{
					this.end = ((int) (@value) );
					return @value;
				}
				
				
				case 1202718727:
				{
					this.left = ((int) (@value) );
					return @value;
				}
				
				
				case 1768164316:
				{
					this.right = ((int) (@value) );
					return @value;
				}
				
				
				case 1214008966:
				{
					this.minX = ((int) (@value) );
					return @value;
				}
				
				
				case 1213613364:
				{
					this.maxX = ((int) (@value) );
					return @value;
				}
				
				
				case 1214008967:
				{
					this.minY = ((int) (@value) );
					return @value;
				}
				
				
				case 1213613365:
				{
					this.maxY = ((int) (@value) );
					return @value;
				}
				
				
				default:
				{
					return base.__hx_setField_f(field, hash, @value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Object setter: converts the value with Runtime.toInt before storing it; unknown hashes
		/// go to the base class.
		/// </summary>
		public override object __hx_setField(string field, int hash, object @value, bool handleProperties)
		{
			switch (hash)
			{
				case 810936873:
				{
					this.begin = ((int) (global::haxe.lang.Runtime.toInt(@value)) );
					return @value;
				}
				
				
				case 5047259:
				{
					this.end = ((int) (global::haxe.lang.Runtime.toInt(@value)) );
					return @value;
				}
				
				
				case 1202718727:
				{
					this.left = ((int) (global::haxe.lang.Runtime.toInt(@value)) );
					return @value;
				}
				
				
				case 1768164316:
				{
					this.right = ((int) (global::haxe.lang.Runtime.toInt(@value)) );
					return @value;
				}
				
				
				case 1214008966:
				{
					this.minX = ((int) (global::haxe.lang.Runtime.toInt(@value)) );
					return @value;
				}
				
				
				case 1213613364:
				{
					this.maxX = ((int) (global::haxe.lang.Runtime.toInt(@value)) );
					return @value;
				}
				
				
				case 1214008967:
				{
					this.minY = ((int) (global::haxe.lang.Runtime.toInt(@value)) );
					return @value;
				}
				
				
				case 1213613365:
				{
					this.maxY = ((int) (global::haxe.lang.Runtime.toInt(@value)) );
					return @value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, @value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Returns the selected int field boxed as an object; unknown hashes fall through to the
		/// base class.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			switch (hash)
			{
				case 810936873:
				{
					return this.begin;
				}
				
				
				case 5047259:
				{
					return this.end;
				}
				
				
				case 1202718727:
				{
					return this.left;
				}
				
				
				case 1768164316:
				{
					return this.right;
				}
				
				
				case 1214008966:
				{
					return this.minX;
				}
				
				
				case 1213613364:
				{
					return this.maxX;
				}
				
				
				case 1214008967:
				{
					return this.minY;
				}
				
				
				case 1213613365:
				{
					return this.maxY;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Same lookup as above, returning the field widened to double.
		/// </summary>
		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties)
		{
			switch (hash)
			{
				case 810936873:
				{
					return ((double) (this.begin) );
				}
				
				
				case 5047259:
				{
					return ((double) (this.end) );
				}
				
				
				case 1202718727:
				{
					return ((double) (this.left) );
				}
				
				
				case 1768164316:
				{
					return ((double) (this.right) );
				}
				
				
				case 1214008966:
				{
					return ((double) (this.minX) );
				}
				
				
				case 1213613364:
				{
					return ((double) (this.maxX) );
				}
				
				
				case 1214008967:
				{
					return ((double) (this.minY) );
				}
				
				
				case 1213613365:
				{
					return ((double) (this.maxY) );
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Lists field names in reverse declaration order, then lets the base class append its own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr)
		{
			baseArr.push("maxY");
			baseArr.push("minY");
			baseArr.push("maxX");
			baseArr.push("minX");
			baseArr.push("right");
			baseArr.push("left");
			baseArr.push("end");
			baseArr.push("begin");
			base.__hx_getFields(baseArr);
		}
		
	}
}
