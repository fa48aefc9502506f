/*
 * Produces the haxe.Serializer text format with a fixed order. Object field names and StringMap
 * keys are sorted ordinally, and IntMap keys numerically. As a result, two values with the same
 * content serialize to the same string, whatever order their fields or keys were added in.
 * serialize dispatches on Type.typeof, writes a type prefix character and calls itself for nested
 * values. serializeFields is shared by anonymous objects and plain class instances. When useCache
 * is set, the base class's serializeRef and cache are consulted before objects, class instances
 * and enum values are written out.
 */
using System;
using global::System.Globalization;
using global::System.Text;

namespace evtedor.core
{
	public class OrderedSerializer : global::haxe.Serializer
	{
		public OrderedSerializer(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY)
		{
		}
		
		/// <summary>
		/// Runs haxe.Serializer's own setup on this instance through the static body.
		/// </summary>
		public OrderedSerializer() : base(global::haxe.lang.EmptyObject.EMPTY)
		{
			global::evtedor.core.OrderedSerializer.__hx_ctor_evtedor_core_OrderedSerializer(this);
		}
		
		
		protected static void __hx_ctor_evtedor_core_OrderedSerializer(global::evtedor.core.OrderedSerializer __hx_this)
		{
			global::haxe.Serializer.__hx_ctor_haxe_Serializer(__hx_this);
		}
		
		
		/// <summary>
		/// Hides the base run so callers get the ordered format. Each call uses a fresh serializer,
		/// serializes one value and returns the accumulated text.
		/// </summary>
		public static new   string run(object v)
		{
			global::evtedor.core.OrderedSerializer s = new global::evtedor.core.OrderedSerializer();
			s.serialize(v);
			return s.toString();
		}
		
		
		/// <summary>
		/// Writes each field as a name string followed by its value, then the closing g. Names are
		/// sorted ordinally in the array's backing storage, so {b:1, a:2} always comes out as a
		/// then b, and uppercase names sort before lowercase ones.
		/// </summary>
		public override   void serializeFields(object v)
		{
			global::haxe.root.Array fieldNames = global::haxe.root.Reflect.fields(v);
			// StringComparer.Ordinal compares code units, so the order does not depend on the
			// current culture.
			System.Array.Sort((System.Array)(fieldNames.__a), (int)0, (int)fieldNames.length, (System.Collections.IComparer)StringComparer.Ordinal);
			int index = 0;
			while (( index < fieldNames.length ))
			{
				string fieldName = global::haxe.lang.Runtime.toString(fieldNames.__get(index));
				index++;
				this.serializeString(fieldName);
				this.serialize(global::haxe.root.Reflect.field(v, fieldName));
			}
			this.buf.b.Append((object) "g");
		}
		
		
		public override   void serialize(object v)
		{
			global::haxe.root.ValueType valueType = global::haxe.root.Type.@typeof(v);
			switch (valueType._hx_index)
			{
				case 0:
				{
					this.buf.b.Append((object) "n");
					break;
				}
				
				
				case 1:
				{
					// Zero has its own one-letter code. Any other integer is i followed by its
					// decimal digits; for example, -7 becomes i-7.
					int intValue = global::haxe.lang.Runtime.toInt(v);
					if (( intValue == 0 ))
					{
						this.buf.b.Append((object) "z");
						return;
					}
					this.buf.b.Append((object) "i");
					this.buf.b.Append(global::haxe.root.Std.@string(((object) (intValue) )));
					break;
				}
				
				
				case 2:
				{
					// NaN and the two infinities get letter codes because they have no digit form.
					// Any other double is d followed by a 15-significant-digit exponent form; for
					// example, 1.5 becomes d1.50000000000000e+000.
					double number = global::haxe.lang.Runtime.toDouble(v);
					if (double.IsNaN(number))
					{
						this.buf.b.Append((object) "k");
					}
					else if (double.IsInfinity(number))
					{
						this.buf.b.Append(( (( (number < 0) )) ? (((string) ("m") )) : (((string) ("p") )) ));
					}
					else
					{
						this.buf.b.Append((object) "d");
						global::haxe.root.StringBuf buf = this.buf;
						// InvariantCulture keeps the decimal separator a dot on every machine.
						string s = number.ToString("e14", CultureInfo.InvariantCulture);
						buf.b.Append(global::haxe.root.Std.@string(s));
					}
					
					break;
				}
				
				
				case 3:
				{
					this.buf.b.Append(( (global::haxe.lang.Runtime.toBool(v)) ? (((string) ("t") )) : (((string) ("f") )) ));
					break;
				}
				
				
				case 4:
				{
					// A Type value is written as A plus its class name. Any other object in this
					// case is written as o plus its fields in sorted order.
					if (( v is global::System.Type ))
					{
						string className = global::haxe.root.Type.getClassName(((global::System.Type) (v) ));
						this.buf.b.Append((object) "A");
						this.serializeString(className);
					}
					else
					{
						// With useCache on, serializeRef is asked first. A true result means it
						// has already emitted this value, so nothing more is written.
						if (( this.useCache && this.serializeRef(v) ))
						{
							return;
						}
						this.buf.b.Append((object) "o");
						this.serializeFields(v);
					}
					
					break;
				}
				
				
				case 5:
				{
					throw global::haxe.lang.HaxeException.wrap("Cannot serialize function");
				}
				
				
				case 6:
				{
					global::System.Type c = ((global::haxe.root.ValueType_TClass) (valueType) ).c;
					// Strings go straight to serializeString and are not checked against the
					// object cache.
					if (( c == typeof(string) ))
					{
						this.serializeString(global::haxe.lang.Runtime.toString(v));
						return;
					}
					if (( this.useCache && this.serializeRef(v) ))
					{
						return;
					}
					switch (global::haxe.root.Type.getClassName(c))
					{
						case "Array":
						{
							// Runs of null elements are collapsed: a single null is written as n,
							// and a longer run as u plus its length. For example, [1, null, null,
							// 2] gives ai1u2i2h.
							int ucount = 0;
							this.buf.b.Append((object) "a");
							int length = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(v, "length", 520590566, true));
							for (int i = 0; ( i < length ); i++)
							{
								if (( global::haxe.lang.Runtime.callField(v, "__get", 1915412854, new object[]{i}) == default(object) ))
								{
									ucount++;
								}
								else
								{
									if (( ucount > 0 ))
									{
										if (( ucount == 1 ))
										{
											this.buf.b.Append((object) "n");
										}
										else
										{
											this.buf.b.Append((object) "u");
											this.buf.b.Append(global::haxe.root.Std.@string(((object) (ucount) )));
										}
										ucount = 0;
									}
									this.serialize(global::haxe.lang.Runtime.callField(v, "__get", 1915412854, new object[]{i}));
								}
							}
							// Writes out a run of nulls that reaches the end of the array before
							// the closing h.
							if (( ucount > 0 ))
							{
								if (( ucount == 1 ))
								{
									this.buf.b.Append((object) "n");
								}
								else
								{
									this.buf.b.Append((object) "u");
									this.buf.b.Append(global::haxe.root.Std.@string(((object) (ucount) )));
								}
							}
							this.buf.b.Append((object) "h");
							break;
						}
						
						
						case "Date":
						{
							this.buf.b.Append((object) "v");
							global::haxe.root.StringBuf dateBuf = this.buf;
							// Converts the date to universal time and writes it as milliseconds
							// since Date.epochTicks, dividing the 100-nanosecond ticks by 10000.
							long ticks = global::System.TimeZone.CurrentTimeZone.ToUniversalTime(((global::haxe.root.Date) (v) ).date).Ticks;
							dateBuf.b.Append(global::haxe.root.Std.@string(((object) (( ( ticks - global::haxe.root.Date.epochTicks ) / 10000d )) )));
							break;
						}
						
						
						case "List":
						{
							this.buf.b.Append((object) "l");
							// Walks the linked nodes from the head, so list order is kept.
							global::haxe.ds._List.ListNode node = ((global::haxe.ds.List) (v) ).h;
							while (( node != null ))
							{
								object item = node.item;
								node = node.next;
								this.serialize(item);
							}
							this.buf.b.Append((object) "h");
							break;
						}
						
						
						case "haxe.ds.IntMap":
						{
							this.buf.b.Append((object) "q");
							global::haxe.ds.IntMap intMap = ((global::haxe.ds.IntMap) (v) );
							// Collects the keys and sorts them numerically before writing each as
							// a colon, the key and its value. Insertion order therefore does not
							// show in the output.
							global::haxe.root.Array keys = new global::haxe.root.Array(new object[]{});
							object keysIterator = new global::haxe.ds._IntMap.IntMapKeyIterator(intMap);
							while (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.callField(keysIterator, "hasNext", 407283053, default(object[]))))
							{
								keys.push(((object) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.callField(keysIterator, "next", 1224901875, default(object[])))) ));
							}
							System.Array.Sort((System.Array)(keys.__a), (int)0, (int)keys.length);
							int keyIndex = 0;
							while (( keyIndex < keys.length ))
							{
								int key = global::haxe.lang.Runtime.toInt(keys.__get(keyIndex));
								keyIndex++;
								this.buf.b.Append((object) ":");
								this.buf.b.Append(global::haxe.root.Std.@string(((object) (key) )));
								this.serialize(intMap.@get(key));
							}
							this.buf.b.Append((object) "h");
							break;
						}
						
						
						case "haxe.ds.ObjectMap":
						{
							// ObjectMap values are rejected with an exception rather than written.
							throw global::haxe.lang.HaxeException.wrap("ObjectMap не поддерживается в OrderedSerializer");
						}
						
						
						case "haxe.ds.StringMap":
						{
							this.buf.b.Append((object) "b");
							global::haxe.ds.StringMap stringMap = ((global::haxe.ds.StringMap) (v) );
							global::haxe.root.Array stringKeys = new global::haxe.root.Array(new object[]{});
							object stringKeysIterator = new global::haxe.ds._StringMap.StringMapKeyIterator(stringMap);
							while (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.callField(stringKeysIterator, "hasNext", 407283053, default(object[]))))
							{
								stringKeys.push(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.callField(stringKeysIterator, "next", 1224901875, default(object[]))));
							}
							// Ordinal sorting gives the same key order under every culture. Each
							// key is written with serializeString before its value.
							System.Array.Sort((System.Array)(stringKeys.__a), (int)0, (int)stringKeys.length, (System.Collections.IComparer)StringComparer.Ordinal);
							int stringKeyIndex = 0;
							while (( stringKeyIndex < stringKeys.length ))
							{
								string stringKey = global::haxe.lang.Runtime.toString(stringKeys.__get(stringKeyIndex));
								stringKeyIndex++;
								this.serializeString(stringKey);
								this.serialize(stringMap.@get(stringKey));
							}
							this.buf.b.Append((object) "h");
							break;
						}
						
						
						case "haxe.io.Bytes":
						{
							global::haxe.io.Bytes bytes = ((global::haxe.io.Bytes) (v) );
							int pos = 0;
							// Encodes three bytes to four characters with the BASE64 alphabet,
							// without padding. max is length - 2, so the loop runs while a full
							// group of three remains. After the loop, pos == max means two bytes
							// are left (three characters), and pos == max + 1 means one byte is
							// left (two characters). For 4 bytes that is one group plus one byte,
							// 6 characters in all; for 0 bytes the output is s0:.
							int max = ( bytes.length - 2 );
							global::System.Text.StringBuilder chars = new global::System.Text.StringBuilder();
							string bchars = global::haxe.Serializer.BASE64;
							while (( pos < max ))
							{
								int b1 = bytes.b[pos++];
								int b2 = bytes.b[pos++];
								int b3 = bytes.b[pos++];
								chars.Append(global::haxe.root.Std.@string(global::haxe.lang.StringExt.charAt(bchars, ( b1 >> 2 ))));
								chars.Append(global::haxe.root.Std.@string(global::haxe.lang.StringExt.charAt(bchars, ( ( (b1 << 4) | ( b2 >> 4 ) ) & 63 ))));
								chars.Append(global::haxe.root.Std.@string(global::haxe.lang.StringExt.charAt(bchars, ( ( (b2 << 2) | ( b3 >> 6 ) ) & 63 ))));
								chars.Append(global::haxe.root.Std.@string(global::haxe.lang.StringExt.charAt(bchars, ( b3 & 63 ))));
							}
							if (( pos == max ))
							{
								int b1 = bytes.b[pos++];
								int b2 = bytes.b[pos++];
								chars.Append(global::haxe.root.Std.@string(global::haxe.lang.StringExt.charAt(bchars, ( b1 >> 2 ))));
								chars.Append(global::haxe.root.Std.@string(global::haxe.lang.StringExt.charAt(bchars, ( ( (b1 << 4) | ( b2 >> 4 ) ) & 63 ))));
								chars.Append(global::haxe.root.Std.@string(global::haxe.lang.StringExt.charAt(bchars, ( ( b2 << 2 ) & 63 ))));
							}
							else if (( pos == ( max + 1 ) ))
							{
								int b1 = bytes.b[pos++];
								chars.Append(global::haxe.root.Std.@string(global::haxe.lang.StringExt.charAt(bchars, ( b1 >> 2 ))));
								chars.Append(global::haxe.root.Std.@string(global::haxe.lang.StringExt.charAt(bchars, ( ( b1 << 4 ) & 63 ))));
							}
							string encoded = chars.ToString();
							// The prefix carries the encoded character count, not the byte count.
							this.buf.b.Append((object) "s");
							this.buf.b.Append(global::haxe.root.Std.@string(((object) (encoded.Length) )));
							this.buf.b.Append((object) ":");
							this.buf.b.Append(global::haxe.root.Std.@string(encoded));
							break;
						}
						
						
						default:
						{
							// When caching, the last cache entry is removed here, and v is pushed
							// again right after its class name is written, before its content.
							if (this.useCache)
							{
								this.cache.pop();
							}
							// A class with an hxSerialize member writes its own content between C
							// plus the class name and the closing g. Any other class is written as
							// c plus its class name and its fields in sorted order.
							if (global::haxe.root.Reflect.hasField(v, "hxSerialize"))
							{
								this.buf.b.Append((object) "C");
								this.serializeString(global::haxe.root.Type.getClassName(c));
								if (this.useCache)
								{
									this.cache.push(v);
								}
								global::haxe.lang.Runtime.callField(v, "hxSerialize", 336134320, new object[]{this});
								this.buf.b.Append((object) "g");
							}
							else
							{
								this.buf.b.Append((object) "c");
								this.serializeString(global::haxe.root.Type.getClassName(c));
								if (this.useCache)
								{
									this.cache.push(v);
								}
								this.serializeFields(v);
							}
							
							break;
						}
						
					}
					
					break;
				}
				
				
				case 7:
				{
					// An enum value that serializeRef reports as cached is written as a reference.
					// Otherwise the last cache entry is removed, and v is pushed again only after
					// its parameters are written.
					if (this.useCache)
					{
						if (this.serializeRef(v))
						{
							return;
						}
						this.cache.pop();
					}
					// useEnumIndex selects j with the constructor index, or w with the constructor
					// name. With names, a value with two parameters is written as w, the enum
					// name, the constructor name, :2 and then the two parameters.
					this.buf.b.Append(global::haxe.root.Std.@string(((this.useEnumIndex) ? (((string) ("j") )) : (((string) ("w") )))));
					this.serializeString(global::haxe.root.Type.getEnumName(((global::haxe.root.ValueType_TEnum) (valueType) ).e));
					if (this.useEnumIndex)
					{
						this.buf.b.Append((object) ":");
						this.buf.b.Append(global::haxe.root.Std.@string(((object) (global::haxe.root.Type.enumIndex(v)) )));
					}
					else
					{
						this.serializeString(global::haxe.root.Type.enumConstructor(v));
					}
					this.buf.b.Append((object) ":");
					global::haxe.root.Array parameters = global::haxe.root.Type.enumParameters(v);
					// A value whose parameter array is null writes a count of 0.
					if (( parameters != null ))
					{
						this.buf.b.Append(global::haxe.root.Std.@string(((object) (parameters.length) )));
						int paramIndex = 0;
						while (( paramIndex < parameters.length ))
						{
							this.serialize(parameters.__get(paramIndex++));
						}
					}
					else
					{
						this.buf.b.Append((object) "0");
					}
					if (this.useCache)
					{
						this.cache.push(v);
					}
					break;
				}
				
				
				default:
				{
					// Any other kind of value stops serialization with an exception that names it.
					throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("Cannot serialize ", global::haxe.root.Std.@string(v)));
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Exposes serialize and serializeFields as bound closures for dynamic access; other names
		/// go to the base serializer.
		/// </summary>
		public override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			switch (hash)
			{
				case 1962040800:
				{
					return new global::haxe.lang.Closure(this, "serialize", 1962040800);
				}
				
				
				case 444663929:
				{
					return new global::haxe.lang.Closure(this, "serializeFields", 444663929);
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		private static   global::System.Collections.Generic.Dictionary<string, int> bi;
		
	}
}
