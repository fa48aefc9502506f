/*
 * Holds a reward built from a dynamic object: optional chest and resource tables, each a
 * string-to-int DispatchingDictionary, and an optional array of HeroReward. The constructor reads
 * only the fields that are present, so an absent one stays null. Dispatch applies a change
 * addressed by a path stack whose top names one of the three fields. When nothing lies below that
 * name, the field is replaced and its Changed event fires. When more lies below it, chests and
 * resources hand the rest of the path to their dictionary, and heroes throws. Every dictionary
 * gets a key converter that returns the key string unchanged and a value converter that applies
 * Runtime.toInt. Each converter is a singleton kept in its class's static __hx_current and created
 * on first use.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
namespace lanvetor.evtedor.gameData{
	
	/// <summary>
	/// Only the constructor and Dispatch write state. The three backing fields are protected, so a
	/// subclass can also write them.
	/// </summary>
	public class InboxReward : global::lanvetor.IDispatcher {
		/// <summary>
		/// Each field is checked with Reflect.hasField before it is read. A missing field leaves
		/// its backing field null rather than empty, so readers of chests, heroes and resources
		/// must handle null.
		/// </summary>
		public InboxReward(object value) {
			if (global::haxe.root.Reflect.hasField(value, "chests")) {
				// The converter singletons are created the first time any InboxReward needs them
				// and are reused by every later construction. Fun_2 returns the key string as is,
				// and Fun_1 turns each raw value into an int with Runtime.toInt.
				if ( InboxReward_new_711__Fun_2.__hx_current == null ) {
					InboxReward_new_711__Fun_2.__hx_current = new InboxReward_new_711__Fun_2();
				}
				
				if ( InboxReward_new_711__Fun_1.__hx_current == null ) {
					InboxReward_new_711__Fun_1.__hx_current = new InboxReward_new_711__Fun_1();
				}
				
				this._chests = new DispatchingDictionary<string, int, int?>(new Func<string, string>(InboxReward_new_711__Fun_2.__hx_current.Delegate), new Func<object, int>(InboxReward_new_711__Fun_1.__hx_current.Delegate), global::haxe.lang.Runtime.getField(value, "chests", 974865042, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "heroes")) {
				// The field is cast to haxe.root.Array, so a heroes value that is not an array
				// fails at this cast.
				global::haxe.root.Array heroArray = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "heroes", 138740456, true)) );
				// The array is filled from the last index down. Because i-- > 0 tests the old
				// value, a length of 3 runs the body for i = 2, 1 and 0. An empty source gives a
				// zero-length array, not null.
				int i = heroArray.length;
				lanvetor.evtedor.gameData.HeroReward[] rewards = new lanvetor.evtedor.gameData.HeroReward[i];
				while (i-- > 0) {
					rewards[i] = new lanvetor.evtedor.gameData.HeroReward(heroArray.__get(i));
				}
				
				this._heroes = rewards;
			}
			
			if (global::haxe.root.Reflect.hasField(value, "resources")) {
				// Resources use the same converters as chests: keys stay as strings and values
				// pass through Runtime.toInt. The instances come from a separate pair of singleton
				// classes.
				if ( InboxReward_new_711__Fun_0.__hx_current == null ) {
					InboxReward_new_711__Fun_0.__hx_current = new InboxReward_new_711__Fun_0();
				}
				
				if ( InboxReward_new_711__Fun.__hx_current == null ) {
					InboxReward_new_711__Fun.__hx_current = new InboxReward_new_711__Fun();
				}
				
				this._resources = new DispatchingDictionary<string, int, int?>(new Func<string, string>(InboxReward_new_711__Fun_0.__hx_current.Delegate), new Func<object, int>(InboxReward_new_711__Fun.__hx_current.Delegate), global::haxe.lang.Runtime.getField(value, "resources", 967890917, true));
			}
			
		}
		
		
		/// <summary>
		/// Each Changed event fires only from Dispatch, after the backing field has been replaced,
		/// and carries the new value, which is null when the change carried null. Changes forwarded
		/// into a nested dictionary raise none of these events.
		/// </summary>
		public event Action<DispatchingDictionary<string, int, int?>> resourcesChanged;
		
		public event Action<global::lanvetor.evtedor.gameData.HeroReward[]> heroesChanged;
		
		public event Action<DispatchingDictionary<string, int, int?>> chestsChanged;
		
		/// <summary>
		/// The getters go through the protected _get_ methods, which return the backing fields
		/// directly, with no copy and no null substitution.
		/// </summary>
		public DispatchingDictionary<string, int, int?> resources {
			get {
				return this._get_resources();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.HeroReward[] heroes {
			get {
				return this._get_heroes();
			}
		}
		
		
		public DispatchingDictionary<string, int, int?> chests {
			get {
				return this._get_chests();
			}
		}
		
		
		/// <summary>
		/// Each of these stays null unless the source object had the field or a later Dispatch set
		/// it.
		/// </summary>
		protected DispatchingDictionary<string, int, int?> _chests;
		
		protected global::lanvetor.evtedor.gameData.HeroReward[] _heroes;
		
		protected DispatchingDictionary<string, int, int?> _resources;
		
		
		protected DispatchingDictionary<string, int, int?> _get_chests() {
			return this._chests;
		}
		
		
		protected global::lanvetor.evtedor.gameData.HeroReward[] _get_heroes() {
			return this._heroes;
		}
		
		
		protected DispatchingDictionary<string, int, int?> _get_resources() {
			return this._resources;
		}
		
		
		/// <summary>
		/// Pops the top key from path and returns whether this object handled it. For example, with
		/// "resources" on top and "x" below it, key is "resources", hasNext is true, and the stack
		/// now holding only "x" goes to resources.Dispatch. With "resources" alone, the whole
		/// dictionary is rebuilt from value.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value) {
			string key = ((string) (path.Pop()) );
			// The path has already been popped, so Count > 0 means deeper keys remain. That choice
			// decides between replacing the whole field and forwarding to a nested dispatcher.
			bool hasNext = ( path.Count > 0 );
			switch (global::haxe.lang.Runtime.toString(key)) {
				case "chests":
				{
					if ( ! (hasNext) ) {
						if ( value == null ) {
							// A null value clears the table instead of building an empty
							// dictionary, and chestsChanged then fires with null.
							this._chests = null;
						}
						else {
							// Dispatch uses its own pair of converter singletons, separate from
							// the constructor's. They behave the same: keys are unchanged and
							// values go through Runtime.toInt.
							if ( InboxReward_Dispatch_711__Fun_2.__hx_current == null ) {
								InboxReward_Dispatch_711__Fun_2.__hx_current = new InboxReward_Dispatch_711__Fun_2();
							}
							
							if ( InboxReward_Dispatch_711__Fun_1.__hx_current == null ) {
								InboxReward_Dispatch_711__Fun_1.__hx_current = new InboxReward_Dispatch_711__Fun_1();
							}
							
							this._chests = new DispatchingDictionary<string, int, int?>(new Func<string, string>(InboxReward_Dispatch_711__Fun_2.__hx_current.Delegate), new Func<object, int>(InboxReward_Dispatch_711__Fun_1.__hx_current.Delegate), value);
						}
						
						if ( this.chestsChanged != null ) {
							this.chestsChanged(this._chests);
						}
						
					}
					else {
						// Forwards through the chests property to the existing dictionary. The
						// "chests" key is already gone from path, and no chestsChanged fires on
						// this branch.
						this.chests.Dispatch(path, value);
					}
					
					break;
				}
				
				
				case "heroes":
				{
					if ( ! (hasNext) ) {
						// Heroes are always replaced as a whole array. A null value stores null;
						// any other value is cast to haxe.root.Array and rebuilt element by
						// element, as in the constructor.
						global::lanvetor.evtedor.gameData.HeroReward[] _heroes = null;
						if ( value == null ) {
							_heroes = ( (global::lanvetor.evtedor.gameData.HeroReward[]) (null) );
						}
						else {
							global::haxe.root.Array arrOfValue = ((global::haxe.root.Array) (value) );
							int i = arrOfValue.length;
							lanvetor.evtedor.gameData.HeroReward[] rewards = new lanvetor.evtedor.gameData.HeroReward[i];
							while (i-- > 0) {
								rewards[i] = new lanvetor.evtedor.gameData.HeroReward(arrOfValue.__get(i));
							}
							
							_heroes = rewards;
						}
						
						this._heroes = _heroes;
						if ( this.heroesChanged != null ) {
							this.heroesChanged(this._heroes);
						}
						
					}
					else {
						// Heroes accept only whole replacement. Any deeper path throws instead of
						// editing a single HeroReward.
						throw new global::System.Exception("Invalid change dispatch: heroes");
					}
					
					break;
				}
				
				
				case "resources":
				{
					if ( ! (hasNext) ) {
						if ( value == null ) {
							this._resources = null;
						}
						else {
							if ( InboxReward_Dispatch_711__Fun_0.__hx_current == null ) {
								InboxReward_Dispatch_711__Fun_0.__hx_current = new InboxReward_Dispatch_711__Fun_0();
							}
							
							if ( InboxReward_Dispatch_711__Fun.__hx_current == null ) {
								InboxReward_Dispatch_711__Fun.__hx_current = new InboxReward_Dispatch_711__Fun();
							}
							
							this._resources = new DispatchingDictionary<string, int, int?>(new Func<string, string>(InboxReward_Dispatch_711__Fun_0.__hx_current.Delegate), new Func<object, int>(InboxReward_Dispatch_711__Fun.__hx_current.Delegate), value);
						}
						
						if ( this.resourcesChanged != null ) {
							this.resourcesChanged(this._resources);
						}
						
					}
					else {
						this.resources.Dispatch(path, value);
					}
					
					break;
				}
				
				
				default:
				{
					// Pushing the key back undoes the Pop, so the caller gets the stack unchanged
					// together with false and can offer it to another dispatcher.
					path.Push(key);
					return false;
				}
				
			}
			
			// Reached only after a known key has been handled. Exceptions from nested Dispatch
			// calls or converters propagate to the caller.
			return true;
		}
		
	}
}


namespace lanvetor.evtedor.gameData{
	using System;
	using System.Collections.Generic;
	using haxe.lang;
	
	/// <summary>
	/// Key converter that Dispatch uses for chests. The dictionary receives Delegate as a
	/// Func&lt;string, string&gt;. The dynamic call path __hx_invoke1_o converts the argument to a
	/// string, using the numeric argument when the dynamic one is Runtime.undefined.
	/// </summary>
	public class InboxReward_Dispatch_711__Fun_2 : Function {
		public static InboxReward_Dispatch_711__Fun_2 __hx_current;
		
		public InboxReward_Dispatch_711__Fun_2() : base(1, 0) {
			
		}
		
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			string k = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ( global::haxe.lang.Runtime.toString(__fn_float1) ) : ( global::haxe.lang.Runtime.toString(__fn_dyn1) ) );
			return this.Delegate(k);
		}
		
		
		public   string Delegate(string k) {
			return k;
		}
		
	}
}


namespace lanvetor.evtedor.gameData{
	using System;
	using System.Collections.Generic;
	using haxe.lang;
	
	/// <summary>
	/// Value converter that Dispatch uses for chests. Delegate gives the int from Runtime.toInt,
	/// and __hx_invoke1_f returns the same result widened to double for dynamic callers.
	/// </summary>
	public class InboxReward_Dispatch_711__Fun_1 : Function {
		public static InboxReward_Dispatch_711__Fun_1 __hx_current;
		
		public InboxReward_Dispatch_711__Fun_1() : base(1, 1) {
			
		}
		
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ( __fn_float1 ) : ( __fn_dyn1 ) );
			return ((double) (this.Delegate(v)) );
		}
		
		
		public   int Delegate(object v) {
			return ((int) (global::haxe.lang.Runtime.toInt(v)) );
		}
		
	}
}


namespace lanvetor.evtedor.gameData{
	using System;
	using System.Collections.Generic;
	using haxe.lang;
	
	/// <summary>
	/// Key converter that Dispatch uses for resources. It is identical in behaviour to the chests
	/// key converter and returns the key string unchanged.
	/// </summary>
	public class InboxReward_Dispatch_711__Fun_0 : Function {
		public static InboxReward_Dispatch_711__Fun_0 __hx_current;
		
		public InboxReward_Dispatch_711__Fun_0() : base(1, 0) {
			
		}
		
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			string k1 = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ( global::haxe.lang.Runtime.toString(__fn_float1) ) : ( global::haxe.lang.Runtime.toString(__fn_dyn1) ) );
			return this.Delegate(k1);
		}
		
		
		public   string Delegate(string k1) {
			return k1;
		}
		
	}
}


namespace lanvetor.evtedor.gameData{
	using System;
	using System.Collections.Generic;
	using haxe.lang;
	
	/// <summary>
	/// Value converter that Dispatch uses for resources, converting each raw value with
	/// Runtime.toInt.
	/// </summary>
	public class InboxReward_Dispatch_711__Fun : Function {
		public static InboxReward_Dispatch_711__Fun __hx_current;
		
		public InboxReward_Dispatch_711__Fun() : base(1, 1) {
			
		}
		
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v1 = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ( __fn_float1 ) : ( __fn_dyn1 ) );
			return ((double) (this.Delegate(v1)) );
		}
		
		
		public   int Delegate(object v1) {
			return ((int) (global::haxe.lang.Runtime.toInt(v1)) );
		}
		
	}
}


namespace lanvetor.evtedor.gameData{
	using System;
	using System.Collections.Generic;
	using haxe.lang;
	
	/// <summary>
	/// Key converter that the constructor uses for chests. It returns the key string unchanged.
	/// </summary>
	public class InboxReward_new_711__Fun_2 : Function {
		public static InboxReward_new_711__Fun_2 __hx_current;
		
		public InboxReward_new_711__Fun_2() : base(1, 0) {
			
		}
		
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			string k = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ( global::haxe.lang.Runtime.toString(__fn_float1) ) : ( global::haxe.lang.Runtime.toString(__fn_dyn1) ) );
			return this.Delegate(k);
		}
		
		
		public   string Delegate(string k) {
			return k;
		}
		
	}
}


namespace lanvetor.evtedor.gameData{
	using System;
	using System.Collections.Generic;
	using haxe.lang;
	
	/// <summary>
	/// Value converter that the constructor uses for chests, applying Runtime.toInt to each raw
	/// value.
	/// </summary>
	public class InboxReward_new_711__Fun_1 : Function {
		public static InboxReward_new_711__Fun_1 __hx_current;
		
		public InboxReward_new_711__Fun_1() : base(1, 1) {
			
		}
		
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ( __fn_float1 ) : ( __fn_dyn1 ) );
			return ((double) (this.Delegate(v)) );
		}
		
		
		public   int Delegate(object v) {
			return ((int) (global::haxe.lang.Runtime.toInt(v)) );
		}
		
	}
}


namespace lanvetor.evtedor.gameData{
	using System;
	using System.Collections.Generic;
	using haxe.lang;
	
	/// <summary>
	/// Key converter that the constructor uses for resources. It returns the key string unchanged.
	/// </summary>
	public class InboxReward_new_711__Fun_0 : Function {
		public static InboxReward_new_711__Fun_0 __hx_current;
		
		public InboxReward_new_711__Fun_0() : base(1, 0) {
			
		}
		
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			string k1 = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ( global::haxe.lang.Runtime.toString(__fn_float1) ) : ( global::haxe.lang.Runtime.toString(__fn_dyn1) ) );
			return this.Delegate(k1);
		}
		
		
		public   string Delegate(string k1) {
			return k1;
		}
		
	}
}


namespace lanvetor.evtedor.gameData{
	using System;
	using System.Collections.Generic;
	using haxe.lang;
	
	/// <summary>
	/// Value converter that the constructor uses for resources, applying Runtime.toInt to each raw
	/// value.
	/// </summary>
	public class InboxReward_new_711__Fun : Function {
		public static InboxReward_new_711__Fun __hx_current;
		
		public InboxReward_new_711__Fun() : base(1, 1) {
			
		}
		
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v1 = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ( __fn_float1 ) : ( __fn_dyn1 ) );
			return ((double) (this.Delegate(v1)) );
		}
		
		
		public   int Delegate(object v1) {
			return ((int) (global::haxe.lang.Runtime.toInt(v1)) );
		}
		
	}
}
