/*
 * Holds a tree of dynamic objects in data and reads values from it by path, where a path is an
 * array of field names walked from the root. The constructor body sets data to a new empty object.
 * setData replaces the whole tree, and _get never changes it. The __hx_ overrides let runtime code
 * read and write data by field name, including through the double-typed accessors.
 */
using System;
using global::System.Globalization;
using global::System.Text;

namespace evtedor.core
{
	public class ReadStorage : global::haxe.lang.HxObject
	{
		public ReadStorage(global::haxe.lang.EmptyObject empty)
		{
		}
		
		
		public ReadStorage()
		{
			global::evtedor.core.ReadStorage.__hx_ctor_evtedor_core_ReadStorage(this);
		}
		
		
		protected static void __hx_ctor_evtedor_core_ReadStorage(global::evtedor.core.ReadStorage __hx_this)
		{
			// data starts as an empty object, so _get on a new storage returns null for any
			// non-empty path.
			__hx_this.setData(new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{}));
		}
		
		
		public object data;
		
		/// <summary>
		/// Assigns the root by reference, so later writes through subclasses change the object that
		/// was passed in.
		/// </summary>
		public virtual   void setData(object data)
		{
			this.data = data;
		}
		
		
		/// <summary>
		/// Looks up one field per path element and stops at the first missing one, so a broken path
		/// yields null instead of an error. An empty path returns data itself. For data {a:{b:3}},
		/// path ["a","b"] gives 3 and ["x","b"] gives null.
		/// </summary>
		public virtual   object _get(global::haxe.root.Array path)
		{
			object current = this.data;
			int index = 0;
			while (( index < path.length ))
			{
				object prop = global::haxe.root.Reflect.field(current, global::haxe.lang.Runtime.toString(path.__get(index++)));
				current = prop;
				if (( prop == default(object) ))
				{
					break;
				}
			}
			return current;
		}
		
		
		public override   double __hx_setField_f(string field, int hash, double @value, bool handleProperties)
		{
			switch (hash)
			{
				case 1113806378:
				{
					this.data = ((object) (@value) );
					return global::haxe.lang.Runtime.toDouble(((object) (@value) ));
				}
				
				
				default:
				{
					return base.__hx_setField_f(field, hash, @value, handleProperties);
				}
				
			}
			
		}
		
		
		public override   object __hx_setField(string field, int hash, object @value, bool handleProperties)
		{
			switch (hash)
			{
				case 1113806378:
				{
					this.data = @value;
					return @value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, @value, handleProperties);
				}
				
			}
			
		}
		
		
		public override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			switch (hash)
			{
				case 1058653591:
				{
					return new global::haxe.lang.Closure(this, "_get", 1058653591);
				}
				
				
				case 132617964:
				{
					return new global::haxe.lang.Closure(this, "setData", 132617964);
				}
				
				
				case 1113806378:
				{
					return this.data;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		public override   double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties)
		{
			switch (hash)
			{
				case 1113806378:
				{
					return global::haxe.lang.Runtime.toDouble(this.data);
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
		
		
		public override   object __hx_invokeField(string field, int hash, object[] dynargs)
		{
			switch (hash)
			{
				case 1058653591:
				{
					return this._get(((global::haxe.root.Array) (dynargs[0]) ));
				}
				
				
				case 132617964:
				{
					this.setData(dynargs[0]);
					break;
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return default(object);
		}
		
		
		/// <summary>
		/// Adds data to the field names reported for this object before the base class adds its
		/// own.
		/// </summary>
		public override   void __hx_getFields(global::haxe.root.Array baseArr)
		{
			baseArr.push("data");
			base.__hx_getFields(baseArr);
		}
		
		
	}
}
