/*
 * Represents one analytics event as a name plus a free-form parameter object, with optional user,
 * timestamp, UUID and session fields, and can turn the whole event into JSON. Parameters are added
 * one at a time through AddParam, which returns the event so that calls can be chained. serialize
 * then prints the event through the Haxe JsonPrinter. The __hx_ overrides expose the six fields
 * and two methods to the runtime by name hash.
 */
using System;

namespace evtedor.modules.analytics {
	public class DnaEvent : global::haxe.lang.HxObject {
		
		public DnaEvent(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public DnaEvent(string name) {
			unchecked {
				global::evtedor.modules.analytics.DnaEvent.__hx_ctor_evtedor_modules_analytics_DnaEvent(this, name);
			}
		}
		
		
		/// <summary>
		/// Starts eventParams as an empty dynamic object so that AddParam always has a target. The
		/// four identity fields stay null until they are assigned directly or through dynamic
		/// writes.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_analytics_DnaEvent(global::evtedor.modules.analytics.DnaEvent __hx_this, string name) {
			__hx_this.eventName = name;
			__hx_this.eventParams = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
		}
		
		
		public string eventName;
		
		public object eventParams;
		
		public string userID;
		
		public string eventTimestamp;
		
		public string eventUUID;
		
		public string sessionID;
		
		/// <summary>
		/// Prints the event itself with no replacer and no indentation, so the output is compact
		/// JSON with eventParams nested as an object.
		/// </summary>
		public virtual string serialize() {
			return global::haxe.format.JsonPrinter.print(this, default(object), default(string));
		}
		
		
		/// <summary>
		/// Sets or overwrites the key on eventParams, so a repeated key keeps its last value.
		/// Example: AddParam("a", 1).AddParam("a", 2) leaves a equal to 2.
		/// </summary>
		public virtual global::evtedor.modules.analytics.DnaEvent AddParam(string key, object val) {
			global::haxe.root.Reflect.setField(this.eventParams, key, val);
			return this;
		}
		
		
		/// <summary>
		/// Handles numeric dynamic writes, covering only eventParams, which stores the number boxed
		/// in that object-typed field. Other hashes go to the base class.
		/// </summary>
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			#line default
			#line default
			switch (hash) {
				case 1086867200:
				{
					this.eventParams = value;
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}
				
			}
			#line default
		}
		
		
		/// <summary>
		/// Handles dynamic writes: the string fields pass through Runtime.toString, and eventParams
		/// takes the value unchanged.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			#line default
			#line default
			switch (hash) {
				case 994924721:
				{
					this.sessionID = global::haxe.lang.Runtime.toString(value);
					return value;
				}
				
				
				case 2091106133:
				{
					this.eventUUID = global::haxe.lang.Runtime.toString(value);
					return value;
				}
				
				
				case 781457756:
				{
					this.eventTimestamp = global::haxe.lang.Runtime.toString(value);
					return value;
				}
				
				
				case 1106197222:
				{
					this.userID = global::haxe.lang.Runtime.toString(value);
					return value;
				}
				
				
				case 1086867200:
				{
					this.eventParams = value;
					return value;
				}
				
				
				case 2014083973:
				{
					this.eventName = global::haxe.lang.Runtime.toString(value);
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			#line default
		}
		
		
		/// <summary>
		/// Handles dynamic reads, returning field values or a new Closure for AddParam and
		/// serialize.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			#line 13 "src/evtedor/modules/analytics/DnaEvent.hx"
			unchecked {
				#line default
				switch (hash) {
					case 275014348:
					{
						return new global::haxe.lang.Closure(this, "AddParam", 275014348);
					}
					
					
					case 1962040800:
					{
						return new global::haxe.lang.Closure(this, "serialize", 1962040800);
					}
					
					
					case 994924721:
					{
						return this.sessionID;
					}
					
					
					case 2091106133:
					{
						return this.eventUUID;
					}
					
					
					case 781457756:
					{
						return this.eventTimestamp;
					}
					
					
					case 1106197222:
					{
						return this.userID;
					}
					
					
					case 1086867200:
					{
						return this.eventParams;
					}
					
					
					case 2014083973:
					{
						return this.eventName;
					}
					
					
					default:
					{
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				
			}
			#line default
		}
		
		
		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			#line default
			#line default
			switch (hash) {
				case 1086867200:
				{
					return global::haxe.lang.Runtime.toDouble(this.eventParams);
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			#line default
		}
		
		
		/// <summary>
		/// Handles dynamic calls: AddParam gets its key converted to a string and its value passed
		/// unchanged, and serialize takes no arguments.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			#line default
			switch (hash) {
				case 275014348:
				{
					return this.AddParam(global::haxe.lang.Runtime.toString(dynargs[0]), dynargs[1]);
				}
				
				
				case 1962040800:
				{
					return this.serialize();
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			#line default
		}
		
		
		/// <summary>
		/// Lists the six field names for reflection, then appends the fields of the base class.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			#line default
			#line default
			baseArr.push("sessionID");
			baseArr.push("eventUUID");
			baseArr.push("eventTimestamp");
			baseArr.push("userID");
			baseArr.push("eventParams");
			baseArr.push("eventName");
			base.__hx_getFields(baseArr);
		}
		
	}
}
