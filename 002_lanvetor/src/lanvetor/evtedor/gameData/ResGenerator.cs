/*
 * Extends MapItem with an optional accumulatedBonus dictionary that has string keys and int
 * values. The constructor lets MapItem read its fields first and builds the dictionary only when
 * the field is present. Dispatch offers each change to MapItem first and handles accumulatedBonus
 * only when the base declines it. Four helper function classes supply an identity key converter
 * and an int value converter, each caching a shared instance in its static __hx_current field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Array = System.Array;
using haxe.root;


namespace lanvetor.evtedor.gameData
{
	public class ResGenerator : global::lanvetor.evtedor.gameData.MapItem, global::lanvetor.IDispatcher
	{
		
		/// <summary>
		/// Raised when accumulatedBonus is replaced, including replacement by null. It is not
		/// raised for changes forwarded into the dictionary.
		/// </summary>
		public event global::System.Action<global::lanvetor.DispatchingDictionary<string, int, System.Nullable<int>>> accumulatedBonusChanged;
		
		/// <summary>
		/// base(value) runs first, so MapItem's fields are set before the bonus is read.
		/// </summary>
		public ResGenerator(object value) : base(value)
		{
			// accumulatedBonus is optional. When it is absent, the field stays null and the
			// property returns null.
			if (global::haxe.root.Reflect.hasField(value, "accumulatedBonus")) {
				global::lanvetor.evtedor.gameData.ResGenerator __temp_gthis3_707 = this;
				global::lanvetor.evtedor.gameData.ResGenerator_new_711__Fun_0 __temp_si2_716 = default(global::lanvetor.evtedor.gameData.ResGenerator_new_711__Fun_0);
				if (global::lanvetor.evtedor.gameData.ResGenerator_new_711__Fun_0.__hx_current != null) {
					__temp_si2_716 = ( (global::lanvetor.evtedor.gameData.ResGenerator_new_711__Fun_0) (global::lanvetor.evtedor.gameData.ResGenerator_new_711__Fun_0.__hx_current) );
				}
				else {
					__temp_si2_716 = global::lanvetor.evtedor.gameData.ResGenerator_new_711__Fun_0.__hx_current = new global::lanvetor.evtedor.gameData.ResGenerator_new_711__Fun_0() ;
				}
				
				// Keys are kept as strings, because this delegate returns its input unchanged.
				global::System.Func<string, string> __temp_castFun_79_19_l17 = new global::System.Func<string, string>(__temp_si2_716.Delegate);
				global::lanvetor.evtedor.gameData.ResGenerator_new_711__Fun __temp_si1_721 = default(global::lanvetor.evtedor.gameData.ResGenerator_new_711__Fun);
				if (global::lanvetor.evtedor.gameData.ResGenerator_new_711__Fun.__hx_current != null) {
					__temp_si1_721 = ( (global::lanvetor.evtedor.gameData.ResGenerator_new_711__Fun) (global::lanvetor.evtedor.gameData.ResGenerator_new_711__Fun.__hx_current) );
				}
				else {
					__temp_si1_721 = global::lanvetor.evtedor.gameData.ResGenerator_new_711__Fun.__hx_current = new global::lanvetor.evtedor.gameData.ResGenerator_new_711__Fun() ;
				}
				
				// The dictionary gets the identity key converter, the object-to-int value
				// converter and the raw field.
				__temp_gthis3_707._accumulatedBonus = new global::lanvetor.DispatchingDictionary<string, int, System.Nullable<int>>(__temp_castFun_79_19_l17, new global::System.Func<object, int>(__temp_si1_721.Delegate), global::haxe.lang.Runtime.getField(value, "accumulatedBonus", 1245937341, true));
			}
			
		}
		
		
		/// <summary>
		/// Gives MapItem the first chance at every change. The pop below relies on the base leaving
		/// the path as it found it whenever it returns false.
		/// </summary>
		public override   bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value)
		{
			if (base.Dispatch(path, value)) {
				return true;
			}
			
			string prop = path.Pop();
			// True when segments remain after prop. For accumulatedBonus on top with k beneath it,
			// isLast is true and the dictionary receives a path holding only k.
			bool isLast = ( (path.Count) > 0 );
			if ((prop == "accumulatedBonus"))
			{
				if ( ! (isLast) )
				{
					global::lanvetor.evtedor.gameData.ResGenerator __temp_gthis2_663 = this;
					global::lanvetor.DispatchingDictionary<string, int, System.Nullable<int>> __temp_assignMe7_673;
					// A null value clears the bonus instead of building an empty dictionary, and
					// the event still fires, with null.
					if ((value == null)) {
						__temp_assignMe7_673 = ((global::lanvetor.DispatchingDictionary<string, int, System.Nullable<int>>) (null) );
					}
					else {
						// Otherwise build a new dictionary from value, fetching or creating the
						// cached converters first.
						global::lanvetor.evtedor.gameData.ResGenerator_Dispatch_711__Fun_0 __temp_si4_678 = default(global::lanvetor.evtedor.gameData.ResGenerator_Dispatch_711__Fun_0);
						if (global::lanvetor.evtedor.gameData.ResGenerator_Dispatch_711__Fun_0.__hx_current != null) {
							__temp_si4_678 = ( (global::lanvetor.evtedor.gameData.ResGenerator_Dispatch_711__Fun_0) (global::lanvetor.evtedor.gameData.ResGenerator_Dispatch_711__Fun_0.__hx_current) );
						}
						else {
							__temp_si4_678 = global::lanvetor.evtedor.gameData.ResGenerator_Dispatch_711__Fun_0.__hx_current = new global::lanvetor.evtedor.gameData.ResGenerator_Dispatch_711__Fun_0() ;
						}
						
						global::System.Func<string, string> __temp_castFun_79_19_l15 = new global::System.Func<string, string>(__temp_si4_678.Delegate);
						global::lanvetor.evtedor.gameData.ResGenerator_Dispatch_711__Fun __temp_si3_683 = default(global::lanvetor.evtedor.gameData.ResGenerator_Dispatch_711__Fun);
						if (global::lanvetor.evtedor.gameData.ResGenerator_Dispatch_711__Fun.__hx_current != null) {
							__temp_si3_683 = ( (global::lanvetor.evtedor.gameData.ResGenerator_Dispatch_711__Fun) (global::lanvetor.evtedor.gameData.ResGenerator_Dispatch_711__Fun.__hx_current) );
						}
						else {
							__temp_si3_683 = global::lanvetor.evtedor.gameData.ResGenerator_Dispatch_711__Fun.__hx_current = new global::lanvetor.evtedor.gameData.ResGenerator_Dispatch_711__Fun() ;
						}
						
						__temp_assignMe7_673 = new global::lanvetor.DispatchingDictionary<string, int, System.Nullable<int>>(__temp_castFun_79_19_l15, new global::System.Func<object, int>(__temp_si3_683.Delegate), value);
					}
					
					__temp_gthis2_663._accumulatedBonus = __temp_assignMe7_673;
					if ((this.accumulatedBonusChanged) != null) {
						this.accumulatedBonusChanged(this._accumulatedBonus);
					}
				}
				else {
					// Forwarding goes through the property, so a nested change needs
					// accumulatedBonus to be non-null.
					this.accumulatedBonus.Dispatch(path, value);
				}
				
			}
			else {
				// Unknown names go back on the stack, and false reports the change as unhandled.
				path.Push(prop);
				return false;
			}
			
			return true;
		}
		
		
		protected global::lanvetor.DispatchingDictionary<string, int, System.Nullable<int>> _get_accumulatedBonus()
		{
			return this._accumulatedBonus;
		}


		protected global::lanvetor.DispatchingDictionary<string, int, System.Nullable<int>> _accumulatedBonus;
		public global::lanvetor.DispatchingDictionary<string, int, System.Nullable<int>> accumulatedBonus{ get{ return this._get_accumulatedBonus(); } }
	}
}


namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// String key converter for dictionaries rebuilt in Dispatch; it passes keys through unchanged.
	/// </summary>
	public class ResGenerator_Dispatch_711__Fun_0 : global::haxe.lang.Function
	{
		
		public static global::lanvetor.evtedor.gameData.ResGenerator_Dispatch_711__Fun_0 __hx_current;
		
		public   ResGenerator_Dispatch_711__Fun_0() : base(1, 0)
		{
		}
		
		
		/// <summary>
		/// Object-returning entry point. A number passed through the float slot is turned into text
		/// before it is returned as the key.
		/// </summary>
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			string k = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? (global::haxe.lang.Runtime.toString(((double) (__fn_float1) ))) : ( global::haxe.lang.Runtime.toString(__fn_dyn1) ) );
			return this.Delegate(k);
		}
		
		
		new public   string Delegate(string k)
		{
			return k;
		}
		
		
	}
}


namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// Int value converter for dictionaries rebuilt in Dispatch.
	/// </summary>
	public class ResGenerator_Dispatch_711__Fun : global::haxe.lang.Function
	{
		
		public static global::lanvetor.evtedor.gameData.ResGenerator_Dispatch_711__Fun __hx_current;
		
		public   ResGenerator_Dispatch_711__Fun() : base(1, 1)
		{
		}
		
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			// An undefined object argument means the value arrived as a float, so it is boxed
			// before conversion.
			object v = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? (global::haxe.lang.Runtime.box(__fn_float1)) : (__fn_dyn1) );
			return this.Delegate(v);
		}
		
		
		new public   int Delegate(object v)
		{
			return ((int) (global::haxe.lang.Runtime.toInt(v)) );
		}
		
		
	}
}


namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// String key converter used by the constructor, with its own cached instance.
	/// </summary>
	public class ResGenerator_new_711__Fun_0 : global::haxe.lang.Function
	{
		
		public static global::lanvetor.evtedor.gameData.ResGenerator_new_711__Fun_0 __hx_current;
		
		public   ResGenerator_new_711__Fun_0() : base(1, 0)
		{
		}
		
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			string k = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? (global::haxe.lang.Runtime.toString(((double) (__fn_float1) ))) : ( global::haxe.lang.Runtime.toString(__fn_dyn1) ) );
			return this.Delegate(k);
		}
		
		
		new public   string Delegate(string k)
		{
			return k;
		}
		
		
	}
}


namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// Int value converter used by the constructor, with its own cached instance.
	/// </summary>
	public class ResGenerator_new_711__Fun : global::haxe.lang.Function
	{
		
		public static global::lanvetor.evtedor.gameData.ResGenerator_new_711__Fun __hx_current;
		
		public   ResGenerator_new_711__Fun() : base(1, 1)
		{
		}
		
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			object v = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? (global::haxe.lang.Runtime.box(__fn_float1)) : (__fn_dyn1) );
			return this.Delegate(v);
		}
		
		
		new public   int Delegate(object v)
		{
			// Runtime.toInt handles the dynamic value; a boxed 10 yields 10.
			return ((int) (global::haxe.lang.Runtime.toInt(v)) );
		}
		
		
	}
}
