/*
 * Keeps a DispatchingDictionary of MapLayout objects keyed by int, built from the dynamic object's
 * layouts field. Keys arrive as strings and are parsed with Std.parseInt and Runtime.toInt. Each
 * raw value becomes a new MapLayout. Dispatch either rebuilds the whole dictionary and raises
 * layoutsChanged, or hands the rest of the path to the dictionary when more keys follow "layouts".
 * The key and value converters are singletons created on first use, with one pair for the
 * constructor and another for Dispatch.
 */
using haxe.lang;
using System;
using System.Collections.Generic;
namespace lanvetor.evtedor.gameData{
	
	public class LayoutData : global::lanvetor.IDispatcher {
		/// <summary>
		/// There is no hasField guard here: the layouts field is always read and handed to the
		/// dictionary constructor.
		/// </summary>
		public LayoutData(object value) {
			if ( LayoutData_new_711__Fun_0.__hx_current == null ) {
				LayoutData_new_711__Fun_0.__hx_current = new LayoutData_new_711__Fun_0();
			}
			
			if ( LayoutData_new_711__Fun.__hx_current == null ) {
				LayoutData_new_711__Fun.__hx_current = new LayoutData_new_711__Fun();
			}
			
			// For example, a source key "12" goes through Std.parseInt("12") and then
			// Runtime.toInt to become 12, and its value becomes new MapLayout(value).
			this._layouts = new DispatchingDictionary<int, lanvetor.evtedor.gameData.MapLayout, lanvetor.evtedor.gameData.MapLayout>(new Func<string, int>(LayoutData_new_711__Fun_0.__hx_current.Delegate), new Func<object, lanvetor.evtedor.gameData.MapLayout>(LayoutData_new_711__Fun.__hx_current.Delegate), global::haxe.lang.Runtime.getField(value, "layouts", 1222649481, true));
		}
		
		
		public event Action<DispatchingDictionary<int, global::lanvetor.evtedor.gameData.MapLayout, global::lanvetor.evtedor.gameData.MapLayout>> layoutsChanged;
		
		public DispatchingDictionary<int, global::lanvetor.evtedor.gameData.MapLayout, global::lanvetor.evtedor.gameData.MapLayout> layouts {
			get {
				return this._get_layouts();
			}
		}
		
		
		protected DispatchingDictionary<int, global::lanvetor.evtedor.gameData.MapLayout, global::lanvetor.evtedor.gameData.MapLayout> _layouts;
		
		
		protected DispatchingDictionary<int, global::lanvetor.evtedor.gameData.MapLayout, global::lanvetor.evtedor.gameData.MapLayout> _get_layouts() {
			return this._layouts;
		}
		
		
		/// <summary>
		/// The single key is checked with Runtime.eq. Any other key is pushed back and false is
		/// returned.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value) {
			string key = ((string) (path.Pop()) );
			bool hasNext = ( path.Count > 0 );
			if ((global::haxe.lang.Runtime.eq(key,"layouts"))) {
				if ( ! (hasNext) ) {
					if ( LayoutData_Dispatch_711__Fun_0.__hx_current == null ) {
						LayoutData_Dispatch_711__Fun_0.__hx_current = new LayoutData_Dispatch_711__Fun_0();
					}
					
					if ( LayoutData_Dispatch_711__Fun.__hx_current == null ) {
						LayoutData_Dispatch_711__Fun.__hx_current = new LayoutData_Dispatch_711__Fun();
					}
					
					// There is no null branch: value always goes into a new dictionary that
					// replaces the old one, and layoutsChanged then fires.
					this._layouts = new DispatchingDictionary<int, lanvetor.evtedor.gameData.MapLayout, lanvetor.evtedor.gameData.MapLayout>(new Func<string, int>(LayoutData_Dispatch_711__Fun_0.__hx_current.Delegate), new Func<object, lanvetor.evtedor.gameData.MapLayout>(LayoutData_Dispatch_711__Fun.__hx_current.Delegate), value);
					if ( this.layoutsChanged != null ) {
						this.layoutsChanged(this._layouts);
					}
					
				}
				else {
					// Deeper paths go to the existing dictionary with the "layouts" key already
					// removed, and no layoutsChanged fires.
					this.layouts.Dispatch(path, value);
				}
				
			}
			else {
				path.Push(key);
				return false;
			}
			
			return true;
		}
		
	}
}


namespace lanvetor.evtedor.gameData{
	using System;
	using System.Collections.Generic;
	using haxe.lang;
	
	/// <summary>
	/// Key converter that Dispatch uses. It parses the key string with Std.parseInt and converts
	/// the result with Runtime.toInt. __hx_invoke1_f returns the same int widened to double for
	/// dynamic callers.
	/// </summary>
	public class LayoutData_Dispatch_711__Fun_0 : Function {
		public static LayoutData_Dispatch_711__Fun_0 __hx_current;
		
		public LayoutData_Dispatch_711__Fun_0() : base(1, 1) {
			
		}
		
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			string k = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ( global::haxe.lang.Runtime.toString(__fn_float1) ) : ( global::haxe.lang.Runtime.toString(__fn_dyn1) ) );
			return ((double) (this.Delegate(k)) );
		}
		
		
		public   int Delegate(string k) {
			return ((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k))) );
		}
		
	}
}


namespace lanvetor.evtedor.gameData{
	using System;
	using System.Collections.Generic;
	using haxe.lang;
	
	/// <summary>
	/// Value converter that Dispatch uses. It wraps each raw value in a new MapLayout, and
	/// __hx_invoke1_o uses the numeric argument when the dynamic one is Runtime.undefined.
	/// </summary>
	public class LayoutData_Dispatch_711__Fun : Function {
		public static LayoutData_Dispatch_711__Fun __hx_current;
		
		public LayoutData_Dispatch_711__Fun() : base(1, 0) {
			
		}
		
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object v = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ( __fn_float1 ) : ( __fn_dyn1 ) );
			return this.Delegate(v);
		}
		
		
		public   global::lanvetor.evtedor.gameData.MapLayout Delegate(object v) {
			return new global::lanvetor.evtedor.gameData.MapLayout(v);
		}
		
	}
}


namespace lanvetor.evtedor.gameData{
	using System;
	using System.Collections.Generic;
	using haxe.lang;
	
	/// <summary>
	/// Key converter that the constructor uses. It has the same parse steps as the Dispatch
	/// version: Std.parseInt, then Runtime.toInt.
	/// </summary>
	public class LayoutData_new_711__Fun_0 : Function {
		public static LayoutData_new_711__Fun_0 __hx_current;
		
		public LayoutData_new_711__Fun_0() : base(1, 1) {
			
		}
		
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			string k = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ( global::haxe.lang.Runtime.toString(__fn_float1) ) : ( global::haxe.lang.Runtime.toString(__fn_dyn1) ) );
			return ((double) (this.Delegate(k)) );
		}
		
		
		public   int Delegate(string k) {
			return ((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k))) );
		}
		
	}
}


namespace lanvetor.evtedor.gameData{
	using System;
	using System.Collections.Generic;
	using haxe.lang;
	
	/// <summary>
	/// Value converter that the constructor uses, building a new MapLayout from each raw value.
	/// </summary>
	public class LayoutData_new_711__Fun : Function {
		public static LayoutData_new_711__Fun __hx_current;
		
		public LayoutData_new_711__Fun() : base(1, 0) {
			
		}
		
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object v = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ( __fn_float1 ) : ( __fn_dyn1 ) );
			return this.Delegate(v);
		}
		
		
		public   global::lanvetor.evtedor.gameData.MapLayout Delegate(object v) {
			return new global::lanvetor.evtedor.gameData.MapLayout(v);
		}
		
	}
}
