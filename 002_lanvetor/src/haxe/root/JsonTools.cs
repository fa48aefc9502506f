/*
 * Works over the node trees JsonParser produces, where each node is a dynamic object with pos and
 * value fields. getValue strips the positions and turns a tree into plain runtime values.
 * getPosition follows a path of array indexes and object keys down the tree and returns the pos of
 * the node it reaches, which can be paired with a message in a JsonError.
 */
using System;
using haxe.lang;

namespace haxe.root
{
	public class JsonTools : HxObject
	{
		public JsonTools(EmptyObject empty)
		{
		}
		
		
		public JsonTools()
		{
			haxe.root.JsonTools.__hx_ctor__JsonTools(this);
		}
		
		
		protected static void __hx_ctor__JsonTools(global::haxe.root.JsonTools __hx_this)
		{
		}
		
		
		public static object getValue(object json)
		{
			haxe.root.JsonValue value = ((haxe.root.JsonValue) (haxe.lang.Runtime.getField(json, "value", 834174833, true)) );
			int index = value._hx_index;
			// Each index matches the variant cast in its branch: 0 string, 1 int, 2 float, 3 bool,
			// 4 array and 5 object. Any other index gives null.
			switch (index)
			{
				case 0:
				{
					haxe.root.JsonValue_JString jString = ((haxe.root.JsonValue_JString) (value) );
					string s = jString.s;
					return s;
				}
				
				
				case 1:
				{
					haxe.root.JsonValue_JInt jInt = ((haxe.root.JsonValue_JInt) (value) );
					int i = jInt.i;
					return i;
				}
				
				
				case 2:
				{
					haxe.root.JsonValue_JFloat jFloat = ((haxe.root.JsonValue_JFloat) (value) );
					double f = jFloat.f;
					return f;
				}
				
				
				case 3:
				{
					haxe.root.JsonValue_JBool jBool = ((haxe.root.JsonValue_JBool) (value) );
					bool b = jBool.b;
					return b;
				}
				
				
				case 4:
				{
					haxe.root.JsonValue_JArray jArray = ((haxe.root.JsonValue_JArray) (value) );
					global::haxe.root.Array a = jArray.a;
					global::haxe.root.Array arr = new global::haxe.root.Array(new object[]{});
					int i1 = 0;
					while (( i1 < a.length ))
					{
						// Each element is converted recursively, so nested arrays and objects
						// become plain values at every level.
						arr.push(haxe.root.JsonTools.getValue(a.__get(i1++)));
					}
					
					return arr;
				}
				
				
				case 5:
				{
					haxe.root.JsonValue_JObject jObject = ((haxe.root.JsonValue_JObject) (value) );
					global::haxe.root.Array vl = jObject.o;
					object o = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
					int i2 = 0;
					while (( i2 < vl.length ))
					{
						object entry = vl.__get(i2);
						 ++ i2;
						// Members are set in source order. If a name repeats, the later value
						// overwrites the earlier one.
						global::haxe.root.Reflect.setField(o, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(entry, "name", 1224700491, true)), haxe.root.JsonTools.getValue(haxe.lang.Runtime.getField(entry, "value", 834174833, true)));
					}
					
					return o;
				}
				
				
				default:
				{
					return null;
				}
				
			}
			
		}
		
		
		/// <summary>
		/// An empty path returns the root node's pos. Each step takes an int key for arrays and a
		/// string key for objects. The path ["items", 2] reads member items, then its third
		/// element.
		/// </summary>
		public static object getPosition(object json, global::haxe.root.Array path)
		{
			int step = 0;
			while (( step < path.length ))
			{
				object key = path.__get(step);
				 ++ step;
				haxe.root.JsonValue value = ((haxe.root.JsonValue) (haxe.lang.Runtime.getField(json, "value", 834174833, true)) );
				int index = value._hx_index;
				switch (index)
				{
					case 0:
					case 1:
					case 2:
					case 3:
					{
						// Scalars have no children, so any further step through them throws.
						throw haxe.lang.HaxeException.wrap(haxe.lang.Runtime.concat("can't get path from a json value ", global::haxe.root.Std.@string(json)));
					}
					
					case 4:
					{
						haxe.root.JsonValue_JArray jArray = ((haxe.root.JsonValue_JArray) (value) );
						global::haxe.root.Array a = jArray.a;
						// The key is converted to int and checked against the array length before
						// indexing, so -1 or an index equal to the length throws.
						int i = haxe.lang.Runtime.toInt(key);
						if (( ( i < 0 ) || ( i >= a.length ) ))
						{
							throw haxe.lang.HaxeException.wrap(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat("no such index ", haxe.lang.Runtime.toString(i)), " in "), global::haxe.root.Std.@string(json)));
						}
						
						json = a.__get(haxe.lang.Runtime.toInt(key));
						break;
					}
					
					
					case 5:
					{
						haxe.root.JsonValue_JObject jObject = ((haxe.root.JsonValue_JObject) (value) );
						global::haxe.root.Array vl = jObject.o;
						string key1 = global::haxe.lang.Runtime.toString(key);
						bool found = false;
						int i1 = 0;
						while (( i1 < vl.length ))
						{
							object entry = vl.__get(i1);
							 ++ i1;
							// Members are scanned in order, and the first one with a matching name
							// is used.
							if (( global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(entry, "name", 1224700491, true)) == key1 ))
							{
								json = haxe.lang.Runtime.getField(entry, "value", 834174833, true);
								found = true;
								break;
							}
							
						}
						
						if ( ! (found) )
						{
							throw haxe.lang.HaxeException.wrap(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat("no such field ", key1), " in "), global::haxe.root.Std.@string(json)));
						}
						
						
						break;
					}
					
				}
				
			}
			
			
			// Returns the position object mkPos made, holding file plus min and max.
			return haxe.lang.Runtime.getField(json, "pos", 5594516, true);
		}
	}
}
