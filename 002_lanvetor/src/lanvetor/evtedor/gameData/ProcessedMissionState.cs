/*
 * Keeps a mission's completion flag and its table of completed start conditions current. Both
 * values are read once from a loosely typed object, and later change paths passed to Dispatch
 * update them. Dispatch pops one path segment. It then either replaces a field and raises that
 * field's event, or hands the rest of the path to the nested dictionary. The four helper function
 * classes below supply the key and value converters for that dictionary. Each one caches a single
 * shared instance in its static __hx_current field, so repeated constructions and dispatches reuse
 * it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Array = System.Array;
using haxe.root;


namespace lanvetor.evtedor.gameData
{
	public class ProcessedMissionState : global::lanvetor.IDispatcher
	{
		
		/// <summary>
		/// Raised with the new flag after Dispatch replaces isCompleted. The field is assigned
		/// before the call, so handlers that read the isCompleted property see the new value.
		/// </summary>
		public event global::System.Action<bool> isCompletedChanged;
		
		/// <summary>
		/// Raised only when the whole dictionary is replaced. Changes forwarded into the existing
		/// dictionary through a longer path do not raise it.
		/// </summary>
		public event global::System.Action<global::lanvetor.DispatchingDictionary<int, int, System.Nullable<int>>> completedStartConditionsChanged;
		
		/// <summary>
		/// Both completedStartConditions and isCompleted are read without a presence check, so
		/// value is expected to carry both.
		/// </summary>
		public ProcessedMissionState(object value) 
		{
			global::lanvetor.evtedor.gameData.ProcessedMissionState __temp_gthis3_667 = this;
			global::lanvetor.evtedor.gameData.ProcessedMissionState_new_711__Fun_0 __temp_si2_718 = default(global::lanvetor.evtedor.gameData.ProcessedMissionState_new_711__Fun_0);
			// Reuse the cached key parser if one exists. Otherwise create it and store it in the
			// static field, so every later instance shares it.
			if (global::lanvetor.evtedor.gameData.ProcessedMissionState_new_711__Fun_0.__hx_current != null) {
				__temp_si2_718 = ( (global::lanvetor.evtedor.gameData.ProcessedMissionState_new_711__Fun_0) (global::lanvetor.evtedor.gameData.ProcessedMissionState_new_711__Fun_0.__hx_current) );
			}
			else {
				__temp_si2_718 = global::lanvetor.evtedor.gameData.ProcessedMissionState_new_711__Fun_0.__hx_current = new global::lanvetor.evtedor.gameData.ProcessedMissionState_new_711__Fun_0() ;
			}
			
			// Keys arrive as strings and are parsed to int. For example, "12" goes through
			// Std.parseInt and Runtime.toInt to become 12.
			global::System.Func<string, int> __temp_castFun_79_19_l7 = new global::System.Func<string, int>(__temp_si2_718.Delegate);
			global::lanvetor.evtedor.gameData.ProcessedMissionState_new_711__Fun __temp_si1_723 = default(global::lanvetor.evtedor.gameData.ProcessedMissionState_new_711__Fun);
			if (global::lanvetor.evtedor.gameData.ProcessedMissionState_new_711__Fun.__hx_current != null) {
				__temp_si1_723 = ( (global::lanvetor.evtedor.gameData.ProcessedMissionState_new_711__Fun) (global::lanvetor.evtedor.gameData.ProcessedMissionState_new_711__Fun.__hx_current) );
			}
			else {
				__temp_si1_723 = global::lanvetor.evtedor.gameData.ProcessedMissionState_new_711__Fun.__hx_current = new global::lanvetor.evtedor.gameData.ProcessedMissionState_new_711__Fun() ;
			}
			
			// The dictionary receives the string-to-int key parser, the object-to-int value
			// converter and the raw completedStartConditions field, in that order.
			__temp_gthis3_667._completedStartConditions = new global::lanvetor.DispatchingDictionary<int, int, System.Nullable<int>>(__temp_castFun_79_19_l7, new global::System.Func<object, int>(__temp_si1_723.Delegate), global::haxe.lang.Runtime.getField(value, "completedStartConditions", 1187635247, true));
			// The flag is coerced through Runtime.toBool rather than cast directly.
			this._isCompleted = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "isCompleted", 767121473, true));
		}
		
		
		/// <summary>
		/// Applies one change described by path, whose top segment names a field of this object. It
		/// returns true once the change is applied. It returns false with the path restored when
		/// the name is unknown, so the caller can try another handler.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value)
		{
			string prop = path.Pop();
			// isLast is true when segments remain below prop. For a path with
			// completedStartConditions on top and 3 beneath it, popping leaves one segment, so
			// isLast is true and the change is forwarded to the dictionary with only 3 left.
			bool isLast = ( (path.Count) > 0 );
			switch (prop)
			{
				case "completedStartConditions":
				{
					// The path ends at this field, so build a new dictionary from value with the
					// shared converters and then announce it.
					if ( ! (isLast) )
					{
						global::lanvetor.evtedor.gameData.ProcessedMissionState __temp_gthis1_655 = this;
						global::lanvetor.evtedor.gameData.ProcessedMissionState_Dispatch_711__Fun_0 __temp_si3_744 = default(global::lanvetor.evtedor.gameData.ProcessedMissionState_Dispatch_711__Fun_0);
						if (global::lanvetor.evtedor.gameData.ProcessedMissionState_Dispatch_711__Fun_0.__hx_current != null) {
							__temp_si3_744 = ( (global::lanvetor.evtedor.gameData.ProcessedMissionState_Dispatch_711__Fun_0) (global::lanvetor.evtedor.gameData.ProcessedMissionState_Dispatch_711__Fun_0.__hx_current) );
						}
						else {
							__temp_si3_744 = global::lanvetor.evtedor.gameData.ProcessedMissionState_Dispatch_711__Fun_0.__hx_current = new global::lanvetor.evtedor.gameData.ProcessedMissionState_Dispatch_711__Fun_0() ;
						}
						
						global::System.Func<string, int> __temp_castFun_79_19_l19 = new global::System.Func<string, int>(__temp_si3_744.Delegate);
						global::lanvetor.evtedor.gameData.ProcessedMissionState_Dispatch_711__Fun __temp_si2_748 = default(global::lanvetor.evtedor.gameData.ProcessedMissionState_Dispatch_711__Fun);
						if (global::lanvetor.evtedor.gameData.ProcessedMissionState_Dispatch_711__Fun.__hx_current != null) {
							__temp_si2_748 = ( (global::lanvetor.evtedor.gameData.ProcessedMissionState_Dispatch_711__Fun) (global::lanvetor.evtedor.gameData.ProcessedMissionState_Dispatch_711__Fun.__hx_current) );
						}
						else {
							__temp_si2_748 = global::lanvetor.evtedor.gameData.ProcessedMissionState_Dispatch_711__Fun.__hx_current = new global::lanvetor.evtedor.gameData.ProcessedMissionState_Dispatch_711__Fun() ;
						}
						
						__temp_gthis1_655._completedStartConditions = new global::lanvetor.DispatchingDictionary<int, int, System.Nullable<int>>(__temp_castFun_79_19_l19, new global::System.Func<object, int>(__temp_si2_748.Delegate), value);
						if ((this.completedStartConditionsChanged) != null) {
							this.completedStartConditionsChanged(this._completedStartConditions);
						}
					}
					else {
						// Deeper path: the dictionary receives the remaining segments and applies
						// the change itself, and no event of this class fires.
						this._completedStartConditions.Dispatch(path, value);
					}
					
					break;
				}
				
				
				case "isCompleted":
				{
					// A bool has no children, so a path that goes beyond isCompleted is rejected
					// with an exception.
					if ( ! (isLast) )
					{
						this._isCompleted = global::haxe.lang.Runtime.toBool(value);
						if ((this.isCompletedChanged) != null) {
							this.isCompletedChanged(this._isCompleted);
						}
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: isCompleted");
					}
					
					break;
				}
				
				
				default:
				{
					// Push the segment back so the stack is unchanged for whichever handler tries
					// next.
					path.Push(prop);
					return false;
				}
				
			}
			
			return true;
		}
		
		
		protected global::lanvetor.DispatchingDictionary<int, int, System.Nullable<int>> _get_completedStartConditions()
		{
			return this._completedStartConditions;
		}


		protected bool _get_isCompleted()
		{
			return this._isCompleted;
		}


		
		/// <summary>
		/// Replaced as a whole by Dispatch when a path ends at this field; the reference is not
		/// reassigned anywhere else.
		/// </summary>
		protected global::lanvetor.DispatchingDictionary<int, int, System.Nullable<int>> _completedStartConditions;
		
		protected bool _isCompleted;
		
		public bool isCompleted{ get{ return this._get_isCompleted(); } }
		public global::lanvetor.DispatchingDictionary<int, int, System.Nullable<int>> completedStartConditions{ get{ return this._get_completedStartConditions(); } }
	}
}


namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// Parses a string key to int for dictionaries rebuilt in Dispatch. It behaves like
	/// ProcessedMissionState_new_711__Fun_0 but keeps its own cached instance.
	/// </summary>
	public class ProcessedMissionState_Dispatch_711__Fun_0 : global::haxe.lang.Function
	{
		
		public static global::lanvetor.evtedor.gameData.ProcessedMissionState_Dispatch_711__Fun_0 __hx_current;
		
		public   ProcessedMissionState_Dispatch_711__Fun_0() : base(1, 1)
		{
		}
		
		
		/// <summary>
		/// Dynamic entry point. When the object argument is Runtime.undefined, the number came
		/// through the float argument, so it is turned into text first. The int result is then
		/// widened to double.
		/// </summary>
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			string k = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? (global::haxe.lang.Runtime.toString(((double) (__fn_float1) ))) : ( global::haxe.lang.Runtime.toString(__fn_dyn1) ) );
			return this.Delegate(k);
		}
		
		
		new public   int Delegate(string k)
		{
			// Key text such as "7" is parsed and reduced to the int 7.
			return ((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k))) );
		}
		
		
	}
}


namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// Converts a dictionary value object to int for dictionaries rebuilt in Dispatch.
	/// </summary>
	public class ProcessedMissionState_Dispatch_711__Fun : global::haxe.lang.Function
	{
		
		public static global::lanvetor.evtedor.gameData.ProcessedMissionState_Dispatch_711__Fun __hx_current;
		
		public   ProcessedMissionState_Dispatch_711__Fun() : base(1, 1)
		{
		}
		
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			// An undefined object argument means the value came as a float, so it is boxed before
			// conversion.
			object v = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? (global::haxe.lang.Runtime.box(__fn_float1)) : (__fn_dyn1) );
			return this.Delegate(v);
		}
		
		
		new public   int Delegate(object v)
		{
			// Runtime.toInt converts the dynamic value; a boxed 4 gives 4.
			return ((int) (global::haxe.lang.Runtime.toInt(v)) );
		}
		
		
	}
}


namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// Key parser used by the constructor. It has the same logic as the Dispatch variant but a
	/// separate cached instance.
	/// </summary>
	public class ProcessedMissionState_new_711__Fun_0 : global::haxe.lang.Function
	{
		
		public static global::lanvetor.evtedor.gameData.ProcessedMissionState_new_711__Fun_0 __hx_current;
		
		public   ProcessedMissionState_new_711__Fun_0() : base(1, 1)
		{
		}
		
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			string k = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? (global::haxe.lang.Runtime.toString(((double) (__fn_float1) ))) : ( global::haxe.lang.Runtime.toString(__fn_dyn1) ) );
			return this.Delegate(k);
		}
		
		
		new public   int Delegate(string k)
		{
			return ((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k))) );
		}
		
		
	}
}


namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// Value converter used by the constructor, cached separately from the Dispatch variant.
	/// </summary>
	public class ProcessedMissionState_new_711__Fun : global::haxe.lang.Function
	{
		
		public static global::lanvetor.evtedor.gameData.ProcessedMissionState_new_711__Fun __hx_current;
		
		public   ProcessedMissionState_new_711__Fun() : base(1, 1)
		{
		}
		
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			object v = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? (global::haxe.lang.Runtime.box(__fn_float1)) : (__fn_dyn1) );
			return this.Delegate(v);
		}
		
		
		new public   int Delegate(object v)
		{
			return ((int) (global::haxe.lang.Runtime.toInt(v)) );
		}
		
		
	}
}
