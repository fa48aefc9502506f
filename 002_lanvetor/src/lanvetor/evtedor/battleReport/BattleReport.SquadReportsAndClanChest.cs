/*
 * Defines models for squad reports, a squad's hero report, clan chest data and clan chest members,
 * plus small function classes that turn keys into strings and values into ints, dictionaries or
 * member records. Each model is built from a dynamic object and reads its fields by name. Fields
 * checked with Reflect.hasField are optional; the others are read without a check. Later updates
 * go through Dispatch, which takes a stack of field names and a new value. It pops the top name,
 * then either replaces that field and raises its change event, or hands the rest of the path to a
 * nested model. The function classes each hold one shared instance in __hx_current, and those
 * given to DispatchingDictionary supply its key and value conversions.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using haxe.lang;
using haxe.root;
using lanvetor.evtedor.vector;

namespace lanvetor.evtedor.battleReport
{
	/// <summary>
	/// Identity key function: its invoke entry turns the single argument into a string and returns
	/// that string unchanged through Delegate.
	/// </summary>
	public class BattleReport_Dispatch_711__Fun_8 : Function
	{
		
		/// <summary>
		/// Built with base arguments (1, 0); every class in this document built that way overrides
		/// the object-returning __hx_invoke1_o rather than __hx_invoke1_f.
		/// </summary>
		public BattleReport_Dispatch_711__Fun_8() : base(1, 0)
		{
		}
		
		
		/// <summary>
		/// Slot for one shared instance. Where this pattern is used here (Fun_3 with Fun_5 and
		/// Fun_4, ClanChestData with its converters), callers fill it with ?? on first use and
		/// reuse it afterwards.
		/// </summary>
		public static BattleReport_Dispatch_711__Fun_8 __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			// The argument arrives split across two slots. When the object slot holds
			// Runtime.undefined, the real value is the double, so that double is boxed and
			// stringified; otherwise the object slot itself is stringified.
			string key = ((__fn_dyn1 == Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (__fn_float1))) : global::haxe.lang.Runtime.toString(__fn_dyn1));
			return this.Delegate(key);
		}
		
		
		/// <summary>
		/// Returns the key as given, so the string produced by the invoke entry is the final key.
		/// </summary>
		public string Delegate(string k)
		{
			return k;
		}
		
	}
	/// <summary>
	/// Value function that converts its single argument to an int with Runtime.toInt.
	/// </summary>
	public class BattleReport_Dispatch_711__Fun_7 : Function
	{
		
		/// <summary>
		/// Built with base arguments (1, 1); each class here built that way overrides the
		/// double-returning __hx_invoke1_f instead of the object one.
		/// </summary>
		public BattleReport_Dispatch_711__Fun_7() : base(1, 1)
		{
		}
		
		
		public static BattleReport_Dispatch_711__Fun_7 __hx_current;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			// If the object slot is Runtime.undefined the number came in the double slot, so it is
			// boxed; Delegate therefore always receives an object.
			object arg = ((__fn_dyn1 == Runtime.undefined) ? ((object) (((double) (__fn_float1) ))) : __fn_dyn1);
			// The int from Delegate is widened back to double for the float-returning entry; every
			// int fits exactly in a double, so nothing is lost.
			return ( ((double) (this.Delegate(arg)) ));
		}
		
		
		public int Delegate(object v)
		{
			return global::haxe.lang.Runtime.toInt(v);
		}
		
	}
	/// <summary>
	/// Identity string key function with the same unpacking as Fun_8.
	/// </summary>
	public class BattleReport_Dispatch_711__Fun_6 : Function
	{
		
		public BattleReport_Dispatch_711__Fun_6() : base(1, 0)
		{
		}
		
		
		public static BattleReport_Dispatch_711__Fun_6 __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			string key = ((__fn_dyn1 == Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (__fn_float1))) : global::haxe.lang.Runtime.toString(__fn_dyn1));
			return this.Delegate(key);
		}
		
		
		public string Delegate(string k1)
		{
			return k1;
		}
		
	}
	/// <summary>
	/// Identity key function; Fun_3 binds its Delegate as the key converter of the dictionary it
	/// builds.
	/// </summary>
	public class BattleReport_Dispatch_711__Fun_5 : Function
	{
		
		public BattleReport_Dispatch_711__Fun_5() : base(1, 0)
		{
		}
		
		
		public static BattleReport_Dispatch_711__Fun_5 __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			string key = ((__fn_dyn1 == Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (__fn_float1))) : global::haxe.lang.Runtime.toString(__fn_dyn1));
			return this.Delegate(key);
		}
		
		
		public string Delegate(string k2)
		{
			return k2;
		}
		
	}
	/// <summary>
	/// Int value function; Fun_3 binds its Delegate as the value converter of the dictionary it
	/// builds.
	/// </summary>
	public class BattleReport_Dispatch_711__Fun_4 : Function
	{
		
		public BattleReport_Dispatch_711__Fun_4() : base(1, 1)
		{
		}
		
		
		public static BattleReport_Dispatch_711__Fun_4 __hx_current;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			object arg = ((__fn_dyn1 == Runtime.undefined) ? ((object) (((double) (__fn_float1) ))) : __fn_dyn1);
			return ( ((double) (this.Delegate(arg)) ));
		}
		
		
		public int Delegate(object v2)
		{
			return global::haxe.lang.Runtime.toInt(v2);
		}
		
	}
	/// <summary>
	/// Dictionary factory: given raw data, it returns a DispatchingDictionary with string keys and
	/// int values, wired to the Fun_5 and Fun_4 converters.
	/// </summary>
	public class BattleReport_Dispatch_711__Fun_3 : Function
	{
		
		public BattleReport_Dispatch_711__Fun_3() : base(1, 0)
		{
		}
		
		
		public static BattleReport_Dispatch_711__Fun_3 __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			// Unlike the key functions, this does not stringify: a value in the double slot is
			// only boxed, and an object is passed on as it is.
			object v1 = ((__fn_dyn1 == Runtime.undefined) ? ((object) (__fn_float1)) : ((object) (__fn_dyn1)));
			return this.Delegate(v1);
		}
		
		
		/// <summary>
		/// Each call builds a new dictionary, but the converter objects are the shared __hx_current
		/// instances.
		/// </summary>
		public DispatchingDictionary<string, int, global::System.Nullable<int>> Delegate(object v1)
		{
			// The ?? assignment creates each converter only on its first use and stores it, so
			// later calls reuse the same instance.
			BattleReport_Dispatch_711__Fun_5 keyFun = BattleReport_Dispatch_711__Fun_5.__hx_current ?? (BattleReport_Dispatch_711__Fun_5.__hx_current = new BattleReport_Dispatch_711__Fun_5());
			BattleReport_Dispatch_711__Fun_4 valueFun = BattleReport_Dispatch_711__Fun_4.__hx_current ?? (BattleReport_Dispatch_711__Fun_4.__hx_current = new BattleReport_Dispatch_711__Fun_4());
			// The converters are passed as Func delegates bound to the Delegate methods, not to
			// the invoke entries, so the dictionary receives typed string and object arguments.
			return new DispatchingDictionary<string, int, global::System.Nullable<int>>(new Func<string, string>(keyFun.Delegate), new Func<object, int>(valueFun.Delegate), v1);
		}
		
	}
	/// <summary>
	/// Identity string key function, same unpacking as the other key functions in this series.
	/// </summary>
	public class BattleReport_Dispatch_711__Fun_2 : Function
	{
		
		public BattleReport_Dispatch_711__Fun_2() : base(1, 0)
		{
		}
		
		
		public static BattleReport_Dispatch_711__Fun_2 __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			string key = ((__fn_dyn1 == Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (__fn_float1))) : global::haxe.lang.Runtime.toString(__fn_dyn1));
			return this.Delegate(key);
		}
		
		
		public string Delegate(string k3)
		{
			return k3;
		}
		
	}
	/// <summary>
	/// Int value function, same conversion as Fun_4 and Fun_7.
	/// </summary>
	public class BattleReport_Dispatch_711__Fun_1 : Function
	{
		
		public BattleReport_Dispatch_711__Fun_1() : base(1, 1)
		{
		}
		
		
		public static BattleReport_Dispatch_711__Fun_1 __hx_current;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			object arg = ((__fn_dyn1 == Runtime.undefined) ? ((object) (((double) (__fn_float1) ))) : __fn_dyn1);
			return ( ((double) (this.Delegate(arg)) ));
		}
		
		
		public int Delegate(object v3)
		{
			return global::haxe.lang.Runtime.toInt(v3);
		}
		
	}
	/// <summary>
	/// Identity string key function.
	/// </summary>
	public class BattleReport_Dispatch_711__Fun_0 : Function
	{
		
		public BattleReport_Dispatch_711__Fun_0() : base(1, 0)
		{
		}
		
		
		public static BattleReport_Dispatch_711__Fun_0 __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			string key = ((__fn_dyn1 == Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (__fn_float1))) : global::haxe.lang.Runtime.toString(__fn_dyn1));
			return this.Delegate(key);
		}
		
		
		public string Delegate(string k4)
		{
			return k4;
		}
		
	}
	/// <summary>
	/// Int value function using Runtime.toInt, with the double-slot unpacking described for Fun_7.
	/// </summary>
	public class BattleReport_Dispatch_711__Fun : Function
	{
		
		public BattleReport_Dispatch_711__Fun() : base(1, 1)
		{
		}
		
		
		public static BattleReport_Dispatch_711__Fun __hx_current;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			object arg = ((__fn_dyn1 == Runtime.undefined) ? ((object) (((double) (__fn_float1) ))) : __fn_dyn1);
			return ( ((double) (this.Delegate(arg)) ));
		}
		
		
		public int Delegate(object v4)
		{
			return global::haxe.lang.Runtime.toInt(v4);
		}
		
	}

	/// <summary>
	/// Identity key function; same behaviour as BattleReport_Dispatch_711__Fun_8.
	/// </summary>
	public class BattleReport_new_711__Fun_8 : Function
	{
		
		public BattleReport_new_711__Fun_8() : base(1, 0)
		{
		}
		
		
		public static BattleReport_new_711__Fun_8 __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			string key = ((__fn_dyn1 == Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (__fn_float1))) : global::haxe.lang.Runtime.toString(__fn_dyn1));
			return this.Delegate(key);
		}
		
		
		public string Delegate(string k)
		{
			return k;
		}
		
	}
	/// <summary>
	/// Int value function; same behaviour as BattleReport_Dispatch_711__Fun_7.
	/// </summary>
	public class BattleReport_new_711__Fun_7 : Function
	{
		
		public BattleReport_new_711__Fun_7() : base(1, 1)
		{
		}
		
		
		public static BattleReport_new_711__Fun_7 __hx_current;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			object arg = ((__fn_dyn1 == Runtime.undefined) ? ((object) (((double) (__fn_float1) ))) : __fn_dyn1);
			return ( ((double) (this.Delegate(arg)) ));
		}
		
		
		public int Delegate(object v)
		{
			return global::haxe.lang.Runtime.toInt(v);
		}
		
	}
	/// <summary>
	/// Identity string key function.
	/// </summary>
	public class BattleReport_new_711__Fun_6 : Function
	{
		
		public BattleReport_new_711__Fun_6() : base(1, 0)
		{
		}
		
		
		public static BattleReport_new_711__Fun_6 __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			string key = ((__fn_dyn1 == Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (__fn_float1))) : global::haxe.lang.Runtime.toString(__fn_dyn1));
			return this.Delegate(key);
		}
		
		
		public string Delegate(string k1)
		{
			return k1;
		}
		
	}
	/// <summary>
	/// Identity key function; BattleReport_new_711__Fun_3 binds its Delegate as the key converter.
	/// </summary>
	public class BattleReport_new_711__Fun_5 : Function
	{
		
		public BattleReport_new_711__Fun_5() : base(1, 0)
		{
		}
		
		
		public static BattleReport_new_711__Fun_5 __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			string key = ((__fn_dyn1 == Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (__fn_float1))) : global::haxe.lang.Runtime.toString(__fn_dyn1));
			return this.Delegate(key);
		}
		
		
		public string Delegate(string k2)
		{
			return k2;
		}
		
	}
	/// <summary>
	/// Int value function; BattleReport_new_711__Fun_3 binds its Delegate as the value converter.
	/// </summary>
	public class BattleReport_new_711__Fun_4 : Function
	{
		
		public BattleReport_new_711__Fun_4() : base(1, 1)
		{
		}
		
		
		public static BattleReport_new_711__Fun_4 __hx_current;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			object arg = ((__fn_dyn1 == Runtime.undefined) ? ((object) (((double) (__fn_float1) ))) : __fn_dyn1);
			return ( ((double) (this.Delegate(arg)) ));
		}
		
		
		public int Delegate(object v2)
		{
			return global::haxe.lang.Runtime.toInt(v2);
		}
		
	}
	/// <summary>
	/// Same dictionary factory as BattleReport_Dispatch_711__Fun_3, but wired to this series' Fun_5
	/// and Fun_4, each with its own shared instance.
	/// </summary>
	public class BattleReport_new_711__Fun_3 : Function
	{
		
		public BattleReport_new_711__Fun_3() : base(1, 0)
		{
		}
		
		
		public static BattleReport_new_711__Fun_3 __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			// The value is passed through unconverted: a double is only boxed, and an object is
			// forwarded as is.
			object v1 = ((__fn_dyn1 == Runtime.undefined) ? ((object) (__fn_float1)) : ((object) (__fn_dyn1)));
			return this.Delegate(v1);
		}
		
		
		public DispatchingDictionary<string, int, global::System.Nullable<int>> Delegate(object v1)
		{
			BattleReport_new_711__Fun_5 keyFun = BattleReport_new_711__Fun_5.__hx_current ?? (BattleReport_new_711__Fun_5.__hx_current = new BattleReport_new_711__Fun_5());
			BattleReport_new_711__Fun_4 valueFun = BattleReport_new_711__Fun_4.__hx_current ?? (BattleReport_new_711__Fun_4.__hx_current = new BattleReport_new_711__Fun_4());
			// A new DispatchingDictionary per call, sharing the two converter instances created
			// above.
			return new DispatchingDictionary<string, int, global::System.Nullable<int>>(new Func<string, string>(keyFun.Delegate), new Func<object, int>(valueFun.Delegate), v1);
		}
		
	}
	/// <summary>
	/// Identity string key function.
	/// </summary>
	public class BattleReport_new_711__Fun_2 : Function
	{
		
		public BattleReport_new_711__Fun_2() : base(1, 0)
		{
		}
		
		
		public static BattleReport_new_711__Fun_2 __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			string key = ((__fn_dyn1 == Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (__fn_float1))) : global::haxe.lang.Runtime.toString(__fn_dyn1));
			return this.Delegate(key);
		}
		
		
		public string Delegate(string k3)
		{
			return k3;
		}
		
	}
	/// <summary>
	/// Int value function.
	/// </summary>
	public class BattleReport_new_711__Fun_1 : Function
	{
		
		public BattleReport_new_711__Fun_1() : base(1, 1)
		{
		}
		
		
		public static BattleReport_new_711__Fun_1 __hx_current;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			object arg = ((__fn_dyn1 == Runtime.undefined) ? ((object) (((double) (__fn_float1) ))) : __fn_dyn1);
			return ( ((double) (this.Delegate(arg)) ));
		}
		
		
		public int Delegate(object v3)
		{
			return global::haxe.lang.Runtime.toInt(v3);
		}
		
	}
	/// <summary>
	/// Identity string key function.
	/// </summary>
	public class BattleReport_new_711__Fun_0 : Function
	{
		
		public BattleReport_new_711__Fun_0() : base(1, 0)
		{
		}
		
		
		public static BattleReport_new_711__Fun_0 __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			string key = ((__fn_dyn1 == Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (__fn_float1))) : global::haxe.lang.Runtime.toString(__fn_dyn1));
			return this.Delegate(key);
		}
		
		
		public string Delegate(string k4)
		{
			return k4;
		}
		
	}
	/// <summary>
	/// Int value function.
	/// </summary>
	public class BattleReport_new_711__Fun : Function
	{
		
		public BattleReport_new_711__Fun() : base(1, 1)
		{
		}
		
		
		public static BattleReport_new_711__Fun __hx_current;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			object arg = ((__fn_dyn1 == Runtime.undefined) ? ((object) (((double) (__fn_float1) ))) : __fn_dyn1);
			return ( ((double) (this.Delegate(arg)) ));
		}
		
		
		public int Delegate(object v4)
		{
			return global::haxe.lang.Runtime.toInt(v4);
		}
		
	}

	/// <summary>
	/// Hero entry of a squad report. It holds a level, a fusion counter, a definition id and a dead
	/// Vector. It is filled from a dynamic object, then updated field by field through Dispatch,
	/// and each update raises the matching event.
	/// </summary>
	public class SquadHeroReport : global::lanvetor.IDispatcher
	{
		
		public event global::System.Action<int> levelChanged;
		
		public event global::System.Action<int> fusionCounterChanged;
		
		public event global::System.Action<string> defIdChanged;
		
		public event global::System.Action<global::lanvetor.evtedor.vector.Vector> deadChanged;
		
		/// <summary>
		/// Only dead is optional: when it is absent, _dead stays null. defId, fusionCounter and
		/// level are read without a presence check.
		/// </summary>
		public SquadHeroReport(object @value)
		{
			if (global::haxe.root.Reflect.hasField(@value, "dead")) 
			{
				this._dead = new global::lanvetor.evtedor.vector.Vector(((object) (global::haxe.lang.Runtime.getField(@value, "dead", 1114001060, true)) ));
			}
			
			this._defId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(@value, "defId", 1461859584, true));
			// getField_f yields a double and the cast truncates toward zero, so 3.9 becomes 3 and
			// -3.9 becomes -3.
			this._fusionCounter = ((int) (global::haxe.lang.Runtime.getField_f(@value, "fusionCounter", 245947224, true)) );
			this._level = ((int) (global::haxe.lang.Runtime.getField_f(@value, "level", 1919096196, true)) );
		}
		
		
		/// <summary>
		/// The path is a stack whose top is the outermost field name. Stack.Pop throws
		/// InvalidOperationException on an empty stack, so callers must pass at least one name.
		/// Example: a path holding only "level" with value 7 sets _level to 7, raises
		/// levelChanged(7) and returns true.
		/// </summary>
		public virtual  bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value)
		{
			string key = path.Pop();
			switch (key)
			{
				case "dead":
				{
					// An empty path after the pop means the value replaces the whole field.
					// Otherwise the remaining names address something inside the Vector.
					if ((path.Count == 0))
					{
						// A null value clears dead; any other value builds a new Vector. Handlers
						// attached to the previous Vector's events stay on that old instance.
						this._dead = ((value == null) ? ((global::lanvetor.evtedor.vector.Vector) (default(global::lanvetor.evtedor.vector.Vector))) : new global::lanvetor.evtedor.vector.Vector(((object) (value) )));
						{
							// The delegate is copied to a local before the null check, so an
							// unsubscribe between the check and the call cannot leave a null to
							// invoke.
							global::System.Action<global::lanvetor.evtedor.vector.Vector> handler = this.deadChanged;
							if ((handler != null))
							{
								handler(this._dead);
							}
							
						}
						
					}
					else
					{
						// Forwards the rest of the path to the Vector. _dead must be non-null
						// here, or this throws NullReferenceException. The forwarded call's result
						// is not checked, and true is returned.
						this.dead.Dispatch(path, value);
					}
					
					return true;
				}
				
				
				case "defId":
				{
					if ((path.Count == 0))
					{
						this._defId = global::haxe.lang.Runtime.toString(value);
						{
							global::System.Action<string> handler = this.defIdChanged;
							if ((handler != null))
							{
								handler(this._defId);
							}
							
						}
						
					}
					else
					{
						// defId is a plain string, so a longer path cannot address anything inside
						// it and is rejected with an exception.
						throw new global::System.Exception("Invalid change dispatch: defId");
					}
					
					return true;
				}
				
				
				case "fusionCounter":
				{
					if ((path.Count == 0))
					{
						// The raw value is converted with Runtime.toInt. The event fires even when
						// the new value equals the old one, because no comparison is made.
						this._fusionCounter = global::haxe.lang.Runtime.toInt(value);
						{
							global::System.Action<int> handler = this.fusionCounterChanged;
							if ((handler != null))
							{
								handler(this._fusionCounter);
							}
							
						}
						
					}
					else
					{
						throw new global::System.Exception("Invalid change dispatch: fusionCounter");
					}
					
					return true;
				}
				
				
				case "level":
				{
					if ((path.Count == 0))
					{
						this._level = global::haxe.lang.Runtime.toInt(value);
						{
							global::System.Action<int> handler = this.levelChanged;
							if ((handler != null))
							{
								handler(this._level);
							}
							
						}
						
					}
					else
					{
						throw new global::System.Exception("Invalid change dispatch: level");
					}
					
					return true;
				}
				
				
				default:
				{
					// An unknown name is pushed back, which restores the stack to its state on
					// entry. Returning false tells the caller this model did not handle the path.
					path.Push(key);
					return false;
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Read-only properties: in this class the values change only through the constructor and
		/// Dispatch.
		/// </summary>
		public int level
		{
			get
			{
				return this._get_level();
			}
			
		}
		
		
		public int fusionCounter
		{
			get
			{
				return this._get_fusionCounter();
			}
			
		}
		
		
		public string defId
		{
			get
			{
				return this._get_defId();
			}
			
		}
		
		
		public global::lanvetor.evtedor.vector.Vector dead
		{
			get
			{
				return this._get_dead();
			}
			
		}
		
		
		protected global::lanvetor.evtedor.vector.Vector _get_dead()
		{
			return this._dead;
		}
		
		
		protected string _get_defId()
		{
			return this._defId;
		}
		
		
		protected int _get_fusionCounter()
		{
			return this._fusionCounter;
		}
		
		
		protected int _get_level()
		{
			return this._level;
		}
		
		
		private static global::System.Collections.Generic.Dictionary<string, int> fieldIndices;
		
		/// <summary>
		/// Null when the source object had no dead field or when a dispatch set it to null.
		/// </summary>
		protected global::lanvetor.evtedor.vector.Vector _dead;
		
		protected string _defId;
		
		protected int _fusionCounter;
		
		protected int _level;
		
	}

	/// <summary>
	/// Report for one squad: a count, a dead count, a definition, an optional id, an optional
	/// replay icon and an optional hero. It uses the same pop-and-dispatch update scheme as
	/// SquadHeroReport.
	/// </summary>
	public class SquadReport : global::lanvetor.IDispatcher
	{
		
		public event global::System.Action<global::System.Nullable<int>> squadIdChanged;
		
		public event global::System.Action<string> squadDefChanged;
		
		public event global::System.Action<int> squadDeadChanged;
		
		public event global::System.Action<int> squadCountChanged;
		
		public event global::System.Action<string> replayIconChanged;
		
		public event global::System.Action<global::lanvetor.evtedor.battleReport.SquadHeroReport> heroChanged;
		
		/// <summary>
		/// hero, replayIcon and squadId are optional and stay null when absent; squadCount,
		/// squadDead and squadDef are always read.
		/// </summary>
		public SquadReport(object @value)
		{
			if (global::haxe.root.Reflect.hasField(@value, "hero")) 
			{
				// The hero is built by SquadHeroReport's own constructor, so that object must in
				// turn carry defId, fusionCounter and level.
				this._hero = new global::lanvetor.evtedor.battleReport.SquadHeroReport(((object) (global::haxe.lang.Runtime.getField(@value, "hero", 1158363130, true)) ));
			}
			
			if (global::haxe.root.Reflect.hasField(@value, "replayIcon")) 
			{
				this._replayIcon = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(@value, "replayIcon", 271456832, true));
			}
			
			this._squadCount = ((int) (global::haxe.lang.Runtime.getField_f(@value, "squadCount", 1022632885, true)) );
			this._squadDead = ((int) (global::haxe.lang.Runtime.getField_f(@value, "squadDead", 217403006, true)) );
			this._squadDef = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(@value, "squadDef", 1888449323, true));
			if (global::haxe.root.Reflect.hasField(@value, "squadId")) 
			{
				// When the field is present, the stored Nullable always has a value, because
				// Runtime.toInt returns an int. squadId is null only when the field is absent or a
				// later dispatch sends null.
				this._squadId = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(@value, "squadId", 2059653429, true))) );
			}
			
		}
		
		
		/// <summary>
		/// Example: "hero" on top of the stack, "level" below it, value 5. "hero" is popped and one
		/// name remains, so hero.Dispatch pops "level", sets the hero's level to 5 and raises its
		/// levelChanged. heroChanged is not raised.
		/// </summary>
		public virtual  bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value)
		{
			string key = path.Pop();
			switch (key)
			{
				case "hero":
				{
					if ((path.Count == 0))
					{
						// Setting the whole hero builds a new SquadHeroReport. Handlers on the old
						// hero's events do not carry over; heroChanged hands the new instance to
						// listeners.
						this._hero = ((value == null) ? ((global::lanvetor.evtedor.battleReport.SquadHeroReport) (default(global::lanvetor.evtedor.battleReport.SquadHeroReport))) : new global::lanvetor.evtedor.battleReport.SquadHeroReport(value));
						{
							global::System.Action<global::lanvetor.evtedor.battleReport.SquadHeroReport> handler = this.heroChanged;
							if ((handler != null))
							{
								handler(this._hero);
							}
							
						}
						
					}
					else
					{
						// A hero must already exist; with _hero null this throws
						// NullReferenceException. The nested result is ignored and true is
						// returned.
						this.hero.Dispatch(path, value);
					}
					
					return true;
				}
				
				
				case "replayIcon":
				{
					if ((path.Count == 0))
					{
						// replayIcon keeps a null value as null. squadDef, by contrast, goes
						// through Runtime.toString without a null check.
						this._replayIcon = ((value == null) ? default(string) : global::haxe.lang.Runtime.toString(value));
						{
							global::System.Action<string> handler = this.replayIconChanged;
							if ((handler != null))
							{
								handler(this._replayIcon);
							}
							
						}
						
					}
					else
					{
						throw new global::System.Exception("Invalid change dispatch: replayIcon");
					}
					
					return true;
				}
				
				
				case "squadCount":
				{
					if ((path.Count == 0))
					{
						// No range check is made on the count, and squadCount is not compared with
						// squadDead.
						this._squadCount = global::haxe.lang.Runtime.toInt(value);
						{
							global::System.Action<int> handler = this.squadCountChanged;
							if ((handler != null))
							{
								handler(this._squadCount);
							}
							
						}
						
					}
					else
					{
						throw new global::System.Exception("Invalid change dispatch: squadCount");
					}
					
					return true;
				}
				
				
				case "squadDead":
				{
					if ((path.Count == 0))
					{
						this._squadDead = global::haxe.lang.Runtime.toInt(value);
						{
							global::System.Action<int> handler = this.squadDeadChanged;
							if ((handler != null))
							{
								handler(this._squadDead);
							}
							
						}
						
					}
					else
					{
						throw new global::System.Exception("Invalid change dispatch: squadDead");
					}
					
					return true;
				}
				
				
				case "squadDef":
				{
					if ((path.Count == 0))
					{
						this._squadDef = global::haxe.lang.Runtime.toString(value);
						{
							global::System.Action<string> handler = this.squadDefChanged;
							if ((handler != null))
							{
								handler(this._squadDef);
							}
							
						}
						
					}
					else
					{
						throw new global::System.Exception("Invalid change dispatch: squadDef");
					}
					
					return true;
				}
				
				
				case "squadId":
				{
					if ((path.Count == 0))
					{
						// A null value clears squadId, and squadIdChanged then receives null. Any
						// other value is converted with Runtime.toInt.
						this._squadId = ((value == null) ? default(global::System.Nullable<int>) : ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(value)) ));
						{
							global::System.Action<global::System.Nullable<int>> handler = this.squadIdChanged;
							if ((handler != null))
							{
								handler(this._squadId);
							}
							
						}
						
					}
					else
					{
						throw new global::System.Exception("Invalid change dispatch: squadId");
					}
					
					return true;
				}
				
				
				default:
				{
					// Restores the popped name and returns false, so an enclosing dispatcher can
					// see that the path was not handled here.
					path.Push(key);
					return false;
				}
				
			}
			
		}
		
		
		public global::System.Nullable<int> squadId
		{
			get
			{
				return this._get_squadId();
			}
			
		}
		
		
		public string squadDef
		{
			get
			{
				return this._get_squadDef();
			}
			
		}
		
		
		public int squadDead
		{
			get
			{
				return this._get_squadDead();
			}
			
		}
		
		
		public int squadCount
		{
			get
			{
				return this._get_squadCount();
			}
			
		}
		
		
		public string replayIcon
		{
			get
			{
				return this._get_replayIcon();
			}
			
		}
		
		
		public global::lanvetor.evtedor.battleReport.SquadHeroReport hero
		{
			get
			{
				return this._get_hero();
			}
			
		}
		
		
		/// <summary>
		/// Each public property reads its field through one of these protected getters.
		/// </summary>
		protected global::lanvetor.evtedor.battleReport.SquadHeroReport _get_hero()
		{
			return this._hero;
		}
		
		
		protected string _get_replayIcon()
		{
			return this._replayIcon;
		}
		
		
		protected int _get_squadCount()
		{
			return this._squadCount;
		}
		
		
		protected int _get_squadDead()
		{
			return this._squadDead;
		}
		
		
		protected string _get_squadDef()
		{
			return this._squadDef;
		}
		
		
		protected global::System.Nullable<int> _get_squadId()
		{
			return this._squadId;
		}
		
		
		/// <summary>
		/// Null when the source lacked hero or when a dispatch sent null for it.
		/// </summary>
		protected global::lanvetor.evtedor.battleReport.SquadHeroReport _hero;
		
		protected string _replayIcon;
		
		protected int _squadCount;
		
		protected int _squadDead;
		
		protected string _squadDef;
		
		protected global::System.Nullable<int> _squadId;
		
		private static global::System.Collections.Generic.Dictionary<string, int> fieldIndices;
		
	}

}

namespace lanvetor.evtedor.clanData
{
	/// <summary>
	/// Clan chest state: a start and end time, points, an optional reward definition and index, and
	/// a string-keyed dictionary of members. It is updated through Dispatch, with nested paths
	/// allowed for members and reward.
	/// </summary>
	public class ClanChestData : global::lanvetor.IDispatcher
	{
		
		public event global::System.Action<double> startTimeChanged;
		
		public event global::System.Action<global::System.Nullable<int>> rewardIdxChanged;
		
		public event global::System.Action<global::lanvetor.evtedor.defData.CommonRewardDef> rewardChanged;
		
		public event global::System.Action<int> pointsChanged;
		
		public event global::System.Action<global::lanvetor.DispatchingDictionary<string,lanvetor.evtedor.clanData.ClanChestMemberData,lanvetor.evtedor.clanData.ClanChestMemberData>> membersChanged;
		
		public event global::System.Action<double> endTimeChanged;
		
		public ClanChestData(object @value)
		{
			// endTime and startTime stay doubles, so unlike points they are not truncated.
			this._endTime = global::haxe.lang.Runtime.getField_f(@value, "endTime", 790726024, true);
			// The members dictionary's key and value converters come from shared instances,
			// created here on first use.
			global::lanvetor.evtedor.clanData.ClanChestData_new_711__Fun_0 keyFun = global::lanvetor.evtedor.clanData.ClanChestData_new_711__Fun_0.__hx_current ?? (global::lanvetor.evtedor.clanData.ClanChestData_new_711__Fun_0.__hx_current = new global::lanvetor.evtedor.clanData.ClanChestData_new_711__Fun_0());
			global::lanvetor.evtedor.clanData.ClanChestData_new_711__Fun valueFun = global::lanvetor.evtedor.clanData.ClanChestData_new_711__Fun.__hx_current ?? (global::lanvetor.evtedor.clanData.ClanChestData_new_711__Fun.__hx_current = new global::lanvetor.evtedor.clanData.ClanChestData_new_711__Fun());
			// members is read without a presence check. The value delegate given to the dictionary
			// builds a new ClanChestMemberData from a raw value.
			this._members = new global::lanvetor.DispatchingDictionary<string,lanvetor.evtedor.clanData.ClanChestMemberData,lanvetor.evtedor.clanData.ClanChestMemberData>(new global::System.Func<string, string>(keyFun.Delegate), new global::System.Func<object, global::lanvetor.evtedor.clanData.ClanChestMemberData>(valueFun.Delegate), global::haxe.lang.Runtime.getField(@value, "members", 443559129, true));
			this._points = ((int) (global::haxe.lang.Runtime.getField_f(@value, "points", 1999508003, true)) );
			if (global::haxe.root.Reflect.hasField(@value, "reward")) 
			{
				// The reward is built by ChildClassFactory from the type name and the raw data,
				// then cast. If the factory yields anything other than a CommonRewardDef, the cast
				// throws InvalidCastException.
				this._reward = ((global::lanvetor.evtedor.defData.CommonRewardDef) (((object) (global::lanvetor.ChildClassFactory.create<object>("lanvetor.evtedor.defData.CommonRewardDef", global::haxe.lang.Runtime.getField(@value, "reward", 186260335, true))) )) );
			}
			
			if (global::haxe.root.Reflect.hasField(@value, "rewardIdx")) 
			{
				// Same rule as squadId: when the field is present the Nullable always holds the
				// converted int.
				this._rewardIdx = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(@value, "rewardIdx", 58667022, true))) );
			}
			
			this._startTime = global::haxe.lang.Runtime.getField_f(@value, "startTime", 99632527, true);
		}
		
		
		/// <summary>
		/// Example: "members" on top of the stack, followed by a member key and then "points".
		/// "members" is popped and the rest of the path is passed to the dictionary's Dispatch.
		/// Routing inside the dictionary belongs to DispatchingDictionary.
		/// </summary>
		public virtual  bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value)
		{
			string key = path.Pop();
			switch (key)
			{
				case "endTime":
				{
					if ((path.Count == 0))
					{
						this._endTime = global::haxe.lang.Runtime.toDouble(value);
						{
							global::System.Action<double> handler = this.endTimeChanged;
							if ((handler != null))
							{
								handler(this._endTime);
							}
							
						}
						
					}
					else
					{
						throw new global::System.Exception("Invalid change dispatch: endTime");
					}
					
					return true;
				}
				
				
				case "members":
				{
					if ((path.Count == 0))
					{
						// Setting all members builds a fresh dictionary from the value, using
						// converters that behave like the constructor's. membersChanged therefore
						// receives a new object each time.
						global::lanvetor.evtedor.clanData.ClanChestData_Dispatch_711__Fun_0 keyFun = global::lanvetor.evtedor.clanData.ClanChestData_Dispatch_711__Fun_0.__hx_current ?? (global::lanvetor.evtedor.clanData.ClanChestData_Dispatch_711__Fun_0.__hx_current = new global::lanvetor.evtedor.clanData.ClanChestData_Dispatch_711__Fun_0());
						global::lanvetor.evtedor.clanData.ClanChestData_Dispatch_711__Fun valueFun = global::lanvetor.evtedor.clanData.ClanChestData_Dispatch_711__Fun.__hx_current ?? (global::lanvetor.evtedor.clanData.ClanChestData_Dispatch_711__Fun.__hx_current = new global::lanvetor.evtedor.clanData.ClanChestData_Dispatch_711__Fun());
						this._members = new global::lanvetor.DispatchingDictionary<string,lanvetor.evtedor.clanData.ClanChestMemberData,lanvetor.evtedor.clanData.ClanChestMemberData>(new global::System.Func<string, string>(keyFun.Delegate), new global::System.Func<object, global::lanvetor.evtedor.clanData.ClanChestMemberData>(valueFun.Delegate), value);
						{
							global::System.Action<global::lanvetor.DispatchingDictionary<string,lanvetor.evtedor.clanData.ClanChestMemberData,lanvetor.evtedor.clanData.ClanChestMemberData>> handler = this.membersChanged;
							if ((handler != null))
							{
								handler(this._members);
							}
							
						}
						
					}
					else
					{
						// Forwards the remaining path into the existing dictionary. The forwarded
						// result is ignored and true is returned.
						this.members.Dispatch(path, value);
					}
					
					return true;
				}
				
				
				case "points":
				{
					if ((path.Count == 0))
					{
						this._points = global::haxe.lang.Runtime.toInt(value);
						{
							global::System.Action<int> handler = this.pointsChanged;
							if ((handler != null))
							{
								handler(this._points);
							}
							
						}
						
					}
					else
					{
						throw new global::System.Exception("Invalid change dispatch: points");
					}
					
					return true;
				}
				
				
				case "reward":
				{
					if ((path.Count == 0))
					{
						// A null value clears the reward; any other value goes through the factory
						// and cast, as in the constructor.
						this._reward = ((value == null) ? ((global::lanvetor.evtedor.defData.CommonRewardDef) (default(global::lanvetor.evtedor.defData.CommonRewardDef))) : ((global::lanvetor.evtedor.defData.CommonRewardDef) (((object) (global::lanvetor.ChildClassFactory.create<object>("lanvetor.evtedor.defData.CommonRewardDef", value)) ))));
						{
							global::System.Action<global::lanvetor.evtedor.defData.CommonRewardDef> handler = this.rewardChanged;
							if ((handler != null))
							{
								handler(this._reward);
							}
							
						}
						
					}
					else
					{
						// Nested reward changes go to the CommonRewardDef's own Dispatch. A reward
						// must be set, or this throws NullReferenceException.
						this.reward.Dispatch(path, value);
					}
					
					return true;
				}
				
				
				case "rewardIdx":
				{
					if ((path.Count == 0))
					{
						// A null value clears rewardIdx and rewardIdxChanged receives null; any
						// other value becomes an int through Runtime.toInt.
						this._rewardIdx = ((value == null) ? default(global::System.Nullable<int>) : ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(value)) ));
						{
							global::System.Action<global::System.Nullable<int>> handler = this.rewardIdxChanged;
							if ((handler != null))
							{
								handler(this._rewardIdx);
							}
							
						}
						
					}
					else
					{
						throw new global::System.Exception("Invalid change dispatch: rewardIdx");
					}
					
					return true;
				}
				
				
				case "startTime":
				{
					if ((path.Count == 0))
					{
						this._startTime = global::haxe.lang.Runtime.toDouble(value);
						{
							global::System.Action<double> handler = this.startTimeChanged;
							if ((handler != null))
							{
								handler(this._startTime);
							}
							
						}
						
					}
					else
					{
						throw new global::System.Exception("Invalid change dispatch: startTime");
					}
					
					return true;
				}
				
				
				default:
				{
					// The popped name is pushed back so the stack is unchanged, and false signals
					// that it was not handled.
					path.Push(key);
					return false;
				}
				
			}
			
		}
		
		
		public double startTime
		{
			get
			{
				return this._get_startTime();
			}
			
		}
		
		
		public global::System.Nullable<int> rewardIdx
		{
			get
			{
				return this._get_rewardIdx();
			}
			
		}
		
		
		public global::lanvetor.evtedor.defData.CommonRewardDef reward
		{
			get
			{
				return this._get_reward();
			}
			
		}
		
		
		public int points
		{
			get
			{
				return this._get_points();
			}
			
		}
		
		
		public global::lanvetor.DispatchingDictionary<string,lanvetor.evtedor.clanData.ClanChestMemberData,lanvetor.evtedor.clanData.ClanChestMemberData> members
		{
			get
			{
				return this._get_members();
			}
			
		}
		
		
		public double endTime
		{
			get
			{
				return this._get_endTime();
			}
			
		}
		
		
		protected double _get_endTime()
		{
			return this._endTime;
		}
		
		
		protected global::lanvetor.DispatchingDictionary<string,lanvetor.evtedor.clanData.ClanChestMemberData,lanvetor.evtedor.clanData.ClanChestMemberData> _get_members()
		{
			return this._members;
		}
		
		
		protected int _get_points()
		{
			return this._points;
		}
		
		
		protected global::lanvetor.evtedor.defData.CommonRewardDef _get_reward()
		{
			return this._reward;
		}
		
		
		protected global::System.Nullable<int> _get_rewardIdx()
		{
			return this._rewardIdx;
		}
		
		
		protected double _get_startTime()
		{
			return this._startTime;
		}
		
		
		private static global::System.Collections.Generic.Dictionary<string, int> fieldIndices;
		
		protected double _endTime;
		
		/// <summary>
		/// Replaced as a whole when the value for members is set; otherwise changed in place
		/// through its own Dispatch.
		/// </summary>
		protected global::lanvetor.DispatchingDictionary<string,lanvetor.evtedor.clanData.ClanChestMemberData,lanvetor.evtedor.clanData.ClanChestMemberData> _members;
		
		protected int _points;
		
		/// <summary>
		/// Null when the source had no reward or a dispatch cleared it.
		/// </summary>
		protected global::lanvetor.evtedor.defData.CommonRewardDef _reward;
		
		protected global::System.Nullable<int> _rewardIdx;
		
		protected double _startTime;
		
	}

}

namespace lanvetor.evtedor.clanData
{
	/// <summary>
	/// Identity string key converter for the members dictionary that ClanChestData.Dispatch
	/// rebuilds.
	/// </summary>
	public class ClanChestData_Dispatch_711__Fun_0 : Function
	{
		
		public ClanChestData_Dispatch_711__Fun_0() : base(1, 0)
		{
		}
		
		
		public static ClanChestData_Dispatch_711__Fun_0 __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			// A value in the double slot, signalled by Runtime.undefined in the object slot, is
			// boxed before being stringified.
			string key = ((__fn_dyn1 == Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (__fn_float1))) : global::haxe.lang.Runtime.toString(__fn_dyn1));
			return this.Delegate(key);
		}
		
		
		public string Delegate(string k)
		{
			return k;
		}
		
	}
}

namespace lanvetor.evtedor.clanData
{
	/// <summary>
	/// Value converter for the members dictionary built in Dispatch: it wraps a raw value in a new
	/// ClanChestMemberData.
	/// </summary>
	public class ClanChestData_Dispatch_711__Fun : Function
	{
		
		public ClanChestData_Dispatch_711__Fun() : base(1, 0)
		{
		}
		
		
		public static ClanChestData_Dispatch_711__Fun __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			// A value in the double slot is boxed as is; an object is forwarded unchanged.
			object v = ((__fn_dyn1 == Runtime.undefined) ? ((object) (__fn_float1)) : ((object) (__fn_dyn1)));
			return this.Delegate(v);
		}
		
		
		/// <summary>
		/// Returns a new member object on every call; nothing is cached per key here.
		/// </summary>
		public lanvetor.evtedor.clanData.ClanChestMemberData Delegate(object v)
		{
			return new lanvetor.evtedor.clanData.ClanChestMemberData(v);
		}
		
	}
}

namespace lanvetor.evtedor.clanData
{
	/// <summary>
	/// Identity string key converter for the members dictionary built in the ClanChestData
	/// constructor.
	/// </summary>
	public class ClanChestData_new_711__Fun_0 : Function
	{
		
		public ClanChestData_new_711__Fun_0() : base(1, 0)
		{
		}
		
		
		public static ClanChestData_new_711__Fun_0 __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			string key = ((__fn_dyn1 == Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (__fn_float1))) : global::haxe.lang.Runtime.toString(__fn_dyn1));
			return this.Delegate(key);
		}
		
		
		public string Delegate(string k)
		{
			return k;
		}
		
	}
}

namespace lanvetor.evtedor.clanData
{
	/// <summary>
	/// Value converter for the constructor's members dictionary; it behaves the same as
	/// ClanChestData_Dispatch_711__Fun.
	/// </summary>
	public class ClanChestData_new_711__Fun : Function
	{
		
		public ClanChestData_new_711__Fun() : base(1, 0)
		{
		}
		
		
		public static ClanChestData_new_711__Fun __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			object v = ((__fn_dyn1 == Runtime.undefined) ? ((object) (__fn_float1)) : ((object) (__fn_dyn1)));
			return this.Delegate(v);
		}
		
		
		public lanvetor.evtedor.clanData.ClanChestMemberData Delegate(object v)
		{
			return new lanvetor.evtedor.clanData.ClanChestMemberData(v);
		}
		
	}
}

namespace lanvetor.evtedor.clanData
{
	/// <summary>
	/// One member's share of a clan chest: a required points value and an optional reward string.
	/// It is updated through Dispatch, and neither field accepts a nested path.
	/// </summary>
	public class ClanChestMemberData : global::lanvetor.IDispatcher
	{
		
		public event global::System.Action<string> rewardChanged;
		
		public event global::System.Action<int> pointsChanged;
		
		public ClanChestMemberData(object @value)
		{
			// points is required and truncated toward zero; reward stays null when the field is
			// missing.
			this._points = ((int) (global::haxe.lang.Runtime.getField_f(@value, "points", 1999508003, true)) );
			if (global::haxe.root.Reflect.hasField(@value, "reward")) 
			{
				this._reward = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(@value, "reward", 186260335, true));
			}
			
		}
		
		
		/// <summary>
		/// Example: a path holding only "reward" with value null sets _reward to null, raises
		/// rewardChanged(null) and returns true.
		/// </summary>
		public virtual  bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value)
		{
			string key = path.Pop();
			switch (key)
			{
				case "points":
				{
					if ((path.Count == 0))
					{
						this._points = global::haxe.lang.Runtime.toInt(value);
						{
							global::System.Action<int> handler = this.pointsChanged;
							if ((handler != null))
							{
								handler(this._points);
							}
							
						}
						
					}
					else
					{
						// points is an int, so names below it are rejected with an exception.
						throw new global::System.Exception("Invalid change dispatch: points");
					}
					
					return true;
				}
				
				
				case "reward":
				{
					if ((path.Count == 0))
					{
						this._reward = ((value == null) ? default(string) : global::haxe.lang.Runtime.toString(value));
						{
							global::System.Action<string> handler = this.rewardChanged;
							if ((handler != null))
							{
								handler(this._reward);
							}
							
						}
						
					}
					else
					{
						throw new global::System.Exception("Invalid change dispatch: reward");
					}
					
					return true;
				}
				
				
				default:
				{
					// Unknown names go back on the stack and false is returned, leaving the path
					// as the caller passed it.
					path.Push(key);
					return false;
				}
				
			}
			
		}
		
		
		public string reward
		{
			get
			{
				return this._get_reward();
			}
			
		}
		
		
		public int points
		{
			get
			{
				return this._get_points();
			}
			
		}
		
		
		protected int _get_points()
		{
			return this._points;
		}
		
		
		protected string _get_reward()
		{
			return this._reward;
		}
		
		
		private static global::System.Collections.Generic.Dictionary<string, int> fieldIndices;
		
		protected int _points;
		
		/// <summary>
		/// Null when the source lacked reward or a null was dispatched for it.
		/// </summary>
		protected string _reward;
		
	}

}
