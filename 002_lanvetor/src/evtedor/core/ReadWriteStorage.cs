/*
 * Adds writes and deletes by path to the read storage. _set creates any missing intermediate
 * objects and reports each field it creates or replaces through addSetChange. _delete reports the
 * removed value through addDeleteChange. Both hooks are empty here, so a subclass decides what to
 * record. Each hook is called after its field has been changed, with the value that was there
 * before.
 */
using System;
using global::System.Globalization;
using global::System.Text;

namespace evtedor.core
{
	public class ReadWriteStorage : global::evtedor.core.ReadStorage
	{
		public ReadWriteStorage(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY)
		{
		}
		
		
		public ReadWriteStorage() : base(global::haxe.lang.EmptyObject.EMPTY)
		{
			global::evtedor.core.ReadWriteStorage.__hx_ctor_evtedor_core_ReadWriteStorage(this);
		}
		
		
		protected static void __hx_ctor_evtedor_core_ReadWriteStorage(global::evtedor.core.ReadWriteStorage __hx_this)
		{
			global::evtedor.core.ReadStorage.__hx_ctor_evtedor_core_ReadStorage(__hx_this);
		}
		
		
		/// <summary>
		/// Called once for each intermediate object _set creates and once for the final field; the
		/// base ignores it.
		/// </summary>
		public virtual   void addSetChange(global::haxe.root.Array path, object newValue, object oldValue)
		{
		}
		
		
		public virtual   void addDeleteChange(global::haxe.root.Array path, object oldValue)
		{
		}
		
		
		/// <summary>
		/// Walks the path, creates an empty object for each missing parent and sets the last field.
		/// For empty data and path ["a","b"], it creates a and reports Set(["a"], {}, null), then
		/// sets a.b and reports Set(["a","b"], value, null). An empty path changes nothing.
		/// </summary>
		public virtual   void _set(global::haxe.root.Array path, object @value)
		{
			global::evtedor.core.ReadWriteStorage storage = this;
			object current = this.data;
			int lastIndex = ( path.length - 1 );
			{
				int partIndex = 0;
				int partCount = path.length;
				while (( partIndex < partCount ))
				{
					int i1 = partIndex++;
					string pathPart = global::haxe.lang.Runtime.toString(path.__get(i1));
					if (( i1 == lastIndex ))
					{
						// Reads the previous value before the write so the hook receives it as
						// oldValue.
						object change = global::haxe.root.Reflect.field(current, pathPart);
						// The field and the hook each receive the result of a separate
						// CopyObject.copyObjectDynamic call on value.
						global::haxe.root.Reflect.setField(current, pathPart, global::evtedor.core.CopyObject.copyObjectDynamic(@value));
						storage.addSetChange(path, global::evtedor.core.CopyObject.copyObjectDynamic(@value), change);
					}
					else
					{
						object child = global::haxe.root.Reflect.field(current, pathPart);
						if (( child == default(object) ))
						{
							child = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
							global::haxe.root.Reflect.setField(current, pathPart, child);
							// The reported path is the prefix up to this part. The reported value
							// is a newly built empty object, not the child instance just stored.
							this.addSetChange(((global::haxe.root.Array) (path.slice(0, ( i1 + 1 ))) ), new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{}), default(object));
						}
						current = child;
					}
				}
			}
		}
		
		
		/// <summary>
		/// Removes the last field of the path and reports the value it held. If a parent is
		/// missing, the walk stops and nothing is removed or reported. A last field that does not
		/// exist is still deleted and reported, with the null that Reflect.field returned for it.
		/// </summary>
		public virtual   void _delete(global::haxe.root.Array path)
		{
			global::evtedor.core.ReadWriteStorage storage = this;
			object current = this.data;
			int lastIndex = ( path.length - 1 );
			{
				int partIndex = 0;
				int partCount = path.length;
				while (( partIndex < partCount ))
				{
					int i1 = partIndex++;
					string pathPart = global::haxe.lang.Runtime.toString(path.__get(i1));
					if (( i1 == lastIndex ))
					{
						object change = global::haxe.root.Reflect.field(current, pathPart);
						global::haxe.root.Reflect.deleteField(current, pathPart);
						storage.addDeleteChange(path, change);
					}
					else
					{
						object child = global::haxe.root.Reflect.field(current, pathPart);
						if (( child == default(object) ))
						{
							break;
						}
						current = child;
					}
				}
			}
		}
		
		
		public override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			switch (hash)
			{
				case 1498403274:
				{
					return new global::haxe.lang.Closure(this, "_delete", 1498403274);
				}
				
				
				case 1059250339:
				{
					return new global::haxe.lang.Closure(this, "_set", 1059250339);
				}
				
				
				case 609887164:
				{
					return new global::haxe.lang.Closure(this, "addDeleteChange", 609887164);
				}
				
				
				case 376318033:
				{
					return new global::haxe.lang.Closure(this, "addSetChange", 376318033);
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Dynamic calls go to the typed methods. None of them returns a value, so each call ends
		/// by returning null.
		/// </summary>
		public override   object __hx_invokeField(string field, int hash, object[] dynargs)
		{
			switch (hash)
			{
				case 1498403274:
				{
					this._delete(((global::haxe.root.Array) (dynargs[0]) ));
					break;
				}
				
				
				case 1059250339:
				{
					this._set(((global::haxe.root.Array) (dynargs[0]) ), dynargs[1]);
					break;
				}
				
				
				case 609887164:
				{
					this.addDeleteChange(((global::haxe.root.Array) (dynargs[0]) ), dynargs[1]);
					break;
				}
				
				
				case 376318033:
				{
					this.addSetChange(((global::haxe.root.Array) (dynargs[0]) ), dynargs[1], dynargs[2]);
					break;
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return default(object);
		}
		
		
	}
}
