/*
 * Holds black market state read from a dynamic object and applies later changes to it by path. The
 * constructor reads autoRefreshTime, items and refreshNumber, and reads itemsSold only when it is
 * present. items and itemsSold become DispatchingDictionary instances that keep string keys
 * unchanged and convert values to int. Dispatch takes a stack of field names with the target field
 * on top, updates or replaces that field or forwards the rest of the path into one of the
 * dictionaries, and raises the matching Changed event. The helper classes supply the key and value
 * functions, each cached in its own static field and reused.
 */
using lanvetor.evtedor.gameData;
using System;
using System.Collections.Generic;
using haxe.root;

namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// The public members have no setters, so from outside a subclass Dispatch is the only way to
	/// change these four values, and each whole-field write there is followed by its Changed event.
	/// </summary>
	public class BlackMarketState : global::lanvetor.IDispatcher {
		
		/// <summary>
		/// value must be a dynamic object carrying the named fields. itemsSold is optional and
		/// leaves _itemsSold null when absent, while the other three fields are read
		/// unconditionally.
		/// </summary>
		public BlackMarketState(object value) : base() {
			// Stored as read, as a double, with no conversion. refreshNumber below is read the
			// same way but cast to int.
			this._autoRefreshTime = global::haxe.lang.Runtime.getField_f(value, "autoRefreshTime", ((int) (798162009) ), true);
			{
				global::lanvetor.evtedor.gameData.BlackMarketState _gthis = this;
				global::lanvetor.evtedor.gameData.BlackMarketState_new_711__Fun_2 f = default(global::lanvetor.evtedor.gameData.BlackMarketState_new_711__Fun_2);
				// Reuses the cached helper instance when one exists; otherwise it creates one and
				// stores it in the static field. Every BlackMarketState built here therefore
				// shares the same function objects, and the same pattern repeats for each helper
				// below.
				if (( global::lanvetor.evtedor.gameData.BlackMarketState_new_711__Fun_2.__hx_current != null )) {
					f = global::lanvetor.evtedor.gameData.BlackMarketState_new_711__Fun_2.__hx_current;
				}
				else {
					f = ((global::lanvetor.evtedor.gameData.BlackMarketState_new_711__Fun_2) (new global::lanvetor.evtedor.gameData.BlackMarketState_new_711__Fun_2()) );
					global::lanvetor.evtedor.gameData.BlackMarketState_new_711__Fun_2.__hx_current = f;
				}
				// Wraps the helper's Delegate, which returns its argument, so dictionary keys are
				// stored exactly as given.
				System.Func<string, string> localKeyFunc = new System.Func<string, string>(f.Delegate);
				global::lanvetor.evtedor.gameData.BlackMarketState_new_711__Fun_1 f1 = default(global::lanvetor.evtedor.gameData.BlackMarketState_new_711__Fun_1);
				if (( global::lanvetor.evtedor.gameData.BlackMarketState_new_711__Fun_1.__hx_current != null )) {
					f1 = global::lanvetor.evtedor.gameData.BlackMarketState_new_711__Fun_1.__hx_current;
				}
				else {
					f1 = ((global::lanvetor.evtedor.gameData.BlackMarketState_new_711__Fun_1) (new global::lanvetor.evtedor.gameData.BlackMarketState_new_711__Fun_1()) );
					global::lanvetor.evtedor.gameData.BlackMarketState_new_711__Fun_1.__hx_current = f1;
				}
				// The raw items object goes to DispatchingDictionary together with the identity
				// key function and the Fun_1 converter, which turns each value into an int with
				// Runtime.toInt.
				_gthis._items = new global::lanvetor.DispatchingDictionary<string, int, System.Nullable<int>>(localKeyFunc, new System.Func<object, int>(f1.Delegate), global::haxe.lang.Runtime.getField(value, "items", ((int) (1108126720) ), true));
			};
			// itemsSold is optional. When the source lacks it, _itemsSold stays null until a
			// Dispatch to itemsSold supplies a value.
			if (global::haxe.root.Reflect.hasField(value, "itemsSold")) {
				global::lanvetor.evtedor.gameData.BlackMarketState _gthis1 = this;
				global::lanvetor.evtedor.gameData.BlackMarketState_new_711__Fun_0 f2 = default(global::lanvetor.evtedor.gameData.BlackMarketState_new_711__Fun_0);
				if (( global::lanvetor.evtedor.gameData.BlackMarketState_new_711__Fun_0.__hx_current != null )) {
					f2 = global::lanvetor.evtedor.gameData.BlackMarketState_new_711__Fun_0.__hx_current;
				}
				else {
					f2 = ((global::lanvetor.evtedor.gameData.BlackMarketState_new_711__Fun_0) (new global::lanvetor.evtedor.gameData.BlackMarketState_new_711__Fun_0()) );
					global::lanvetor.evtedor.gameData.BlackMarketState_new_711__Fun_0.__hx_current = f2;
				}
				System.Func<string, string> localKeyFunc1 = new System.Func<string, string>(f2.Delegate);
				global::lanvetor.evtedor.gameData.BlackMarketState_new_711__Fun f3 = default(global::lanvetor.evtedor.gameData.BlackMarketState_new_711__Fun);
				if (( global::lanvetor.evtedor.gameData.BlackMarketState_new_711__Fun.__hx_current != null )) {
					f3 = global::lanvetor.evtedor.gameData.BlackMarketState_new_711__Fun.__hx_current;
				}
				else {
					f3 = ((global::lanvetor.evtedor.gameData.BlackMarketState_new_711__Fun) (new global::lanvetor.evtedor.gameData.BlackMarketState_new_711__Fun()) );
					global::lanvetor.evtedor.gameData.BlackMarketState_new_711__Fun.__hx_current = f3;
				}
				_gthis1._itemsSold = new global::lanvetor.DispatchingDictionary<string, int, System.Nullable<int>>(localKeyFunc1, new System.Func<object, int>(f3.Delegate), global::haxe.lang.Runtime.getField(value, "itemsSold", ((int) (1526987316) ), true));
			}
			// getField_f yields a double, and the C# cast truncates toward zero, so 3.7 becomes 3
			// and -3.7 becomes -3.
			this._refreshNumber = ((int) (global::haxe.lang.Runtime.getField_f(value, "refreshNumber", ((int) (531966724) ), true)) );
		}
		
		
		/// <summary>
		/// Each event fires from Dispatch after its field has been assigned, so a handler sees the
		/// new value both in the argument and through the property. An event does not fire when no
		/// handler is attached.
		/// </summary>
		public event global::System.Action<int> refreshNumberChanged;
		public event global::System.Action<global::lanvetor.DispatchingDictionary<string, int, System.Nullable<int>>> itemsSoldChanged;
		public event global::System.Action<global::lanvetor.DispatchingDictionary<string, int, System.Nullable<int>>> itemsChanged;
		public event global::System.Action<double> autoRefreshTimeChanged;
		protected double _autoRefreshTime;
		
		/// <summary>
		/// Replaced as a whole when a change targets items itself. Changes to single entries go
		/// through the dictionary's own Dispatch and raise no itemsChanged here.
		/// </summary>
		protected global::lanvetor.DispatchingDictionary<string, int, System.Nullable<int>> _items;
		
		/// <summary>
		/// Null when the constructor's source had no itemsSold, or when a Dispatch to itemsSold
		/// carried a null value.
		/// </summary>
		protected global::lanvetor.DispatchingDictionary<string, int, System.Nullable<int>> _itemsSold;
		
		protected int _refreshNumber;
		
		private static global::System.Collections.Generic.Dictionary<string,int> hm;
		
		
		/// <summary>
		/// Read-only; the value changes only through Dispatch or through subclass code writing
		/// _refreshNumber.
		/// </summary>
		public int refreshNumber {
			get {
				return this._get_refreshNumber();
			}
		}
		
		
		public global::lanvetor.DispatchingDictionary<string, int, System.Nullable<int>> itemsSold {
			get {
				return this._get_itemsSold();
			}
		}
		
		
		public global::lanvetor.DispatchingDictionary<string, int, System.Nullable<int>> items {
			get {
				return this._get_items();
			}
		}
		
		
		public double autoRefreshTime {
			get {
				return this._get_autoRefreshTime();
			}
		}
		
		
		protected double _get_autoRefreshTime() {
			return this._autoRefreshTime;
		}
		
		
		protected global::lanvetor.DispatchingDictionary<string, int, System.Nullable<int>> _get_items() {
			return this._items;
		}
		
		
		protected global::lanvetor.DispatchingDictionary<string, int, System.Nullable<int>> _get_itemsSold() {
			return this._itemsSold;
		}
		
		
		protected int _get_refreshNumber() {
			return this._refreshNumber;
		}
		
		
		/// <summary>
		/// Applies one change described by path, a stack whose top entry names a field of this
		/// object and whose lower entries, if any, address something inside items or itemsSold.
		/// Returns true when the top name is one of the four fields and false otherwise. Example: a
		/// stack holding itemsSold above a key a, with value 2, pops itemsSold, finds one entry
		/// left, and calls itemsSold.Dispatch with a stack holding only a.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			// Pop removes the name and throws InvalidOperationException on an empty stack, so
			// callers must pass at least one entry.
			string state = path.Pop();
			// True when the path goes deeper than this object, meaning the change targets
			// something inside the named field.
			bool hasNext = ( path.Count > 0 );
			switch (state) {
				case "autoRefreshTime":
				{
					if ( ! (hasNext) ) {
						this._autoRefreshTime = global::haxe.lang.Runtime.toDouble(value);
						if (( this.autoRefreshTimeChanged != null )) {
							this.autoRefreshTimeChanged(this._autoRefreshTime);
						}
					}
					else {
						// A number field has no children, so any remaining path entry is rejected.
						// At this point the stack has already lost the popped name.
						throw new global::System.Exception("Invalid change dispatch: autoRefreshTime");
					}
					
					break;
				}
				
				
				
				
				case "items":
				{
					// A path ending at items builds a fresh DispatchingDictionary from value,
					// using the same kind of key and value functions the constructor uses, and
					// puts it in place of the old one.
					if ( ! (hasNext) ) {
						global::lanvetor.evtedor.gameData.BlackMarketState _gthis = this;
						global::lanvetor.evtedor.gameData.BlackMarketState_Dispatch_711__Fun_2 f = default(global::lanvetor.evtedor.gameData.BlackMarketState_Dispatch_711__Fun_2);
						if (( global::lanvetor.evtedor.gameData.BlackMarketState_Dispatch_711__Fun_2.__hx_current != null )) {
							f = global::lanvetor.evtedor.gameData.BlackMarketState_Dispatch_711__Fun_2.__hx_current;
						}
						else {
							f = ((global::lanvetor.evtedor.gameData.BlackMarketState_Dispatch_711__Fun_2) (new global::lanvetor.evtedor.gameData.BlackMarketState_Dispatch_711__Fun_2()) );
							global::lanvetor.evtedor.gameData.BlackMarketState_Dispatch_711__Fun_2.__hx_current = f;
						}
						System.Func<string, string> localKeyFunc = new System.Func<string, string>(f.Delegate);
						global::lanvetor.evtedor.gameData.BlackMarketState_Dispatch_711__Fun_1 f1 = default(global::lanvetor.evtedor.gameData.BlackMarketState_Dispatch_711__Fun_1);
						if (( global::lanvetor.evtedor.gameData.BlackMarketState_Dispatch_711__Fun_1.__hx_current != null )) {
							f1 = global::lanvetor.evtedor.gameData.BlackMarketState_Dispatch_711__Fun_1.__hx_current;
						}
						else {
							f1 = ((global::lanvetor.evtedor.gameData.BlackMarketState_Dispatch_711__Fun_1) (new global::lanvetor.evtedor.gameData.BlackMarketState_Dispatch_711__Fun_1()) );
							global::lanvetor.evtedor.gameData.BlackMarketState_Dispatch_711__Fun_1.__hx_current = f1;
						}
						_gthis._items = new global::lanvetor.DispatchingDictionary<string, int, System.Nullable<int>>(localKeyFunc, new System.Func<object, int>(f1.Delegate), value);
						// Raised only for a whole replacement. The nested branch below changes
						// entries inside the existing dictionary and raises no event on this
						// object.
						if (( this.itemsChanged != null )) {
							this.itemsChanged(this._items);
						}
					}
					else {
						// Passes the stack, now without items on top, down to the dictionary. The
						// dictionary's result is ignored, and this method still returns true.
						this.items.Dispatch(path, value);
					}
					
					break;
				}
				
				
				
				
				case "itemsSold":
				{
					if ( ! (hasNext) ) {
						global::lanvetor.evtedor.gameData.BlackMarketState _gthis1 = this;
						global::lanvetor.DispatchingDictionary<string, int, System.Nullable<int>> _hx_tmp;
						// A null value sets itemsSold to null instead of building a dictionary,
						// and itemsSoldChanged then fires with null.
						if (( value == null )) {
							_hx_tmp = default(global::lanvetor.DispatchingDictionary<string, int, System.Nullable<int>>);
						}
						else {
							global::lanvetor.evtedor.gameData.BlackMarketState_Dispatch_711__Fun_0 f2 = default(global::lanvetor.evtedor.gameData.BlackMarketState_Dispatch_711__Fun_0);
							if (( global::lanvetor.evtedor.gameData.BlackMarketState_Dispatch_711__Fun_0.__hx_current != null )) {
								f2 = global::lanvetor.evtedor.gameData.BlackMarketState_Dispatch_711__Fun_0.__hx_current;
							}
							else {
								f2 = ((global::lanvetor.evtedor.gameData.BlackMarketState_Dispatch_711__Fun_0) (new global::lanvetor.evtedor.gameData.BlackMarketState_Dispatch_711__Fun_0()) );
								global::lanvetor.evtedor.gameData.BlackMarketState_Dispatch_711__Fun_0.__hx_current = f2;
							}
							System.Func<string, string> localKeyFunc1 = new System.Func<string, string>(f2.Delegate);
							global::lanvetor.evtedor.gameData.BlackMarketState_Dispatch_711__Fun f3 = default(global::lanvetor.evtedor.gameData.BlackMarketState_Dispatch_711__Fun);
							if (( global::lanvetor.evtedor.gameData.BlackMarketState_Dispatch_711__Fun.__hx_current != null )) {
								f3 = global::lanvetor.evtedor.gameData.BlackMarketState_Dispatch_711__Fun.__hx_current;
							}
							else {
								f3 = ((global::lanvetor.evtedor.gameData.BlackMarketState_Dispatch_711__Fun) (new global::lanvetor.evtedor.gameData.BlackMarketState_Dispatch_711__Fun()) );
								global::lanvetor.evtedor.gameData.BlackMarketState_Dispatch_711__Fun.__hx_current = f3;
							}
							_hx_tmp = new global::lanvetor.DispatchingDictionary<string, int, System.Nullable<int>>(localKeyFunc1, new System.Func<object, int>(f3.Delegate), value);
						}
						
						_gthis1._itemsSold = _hx_tmp;
						if (( this.itemsSoldChanged != null )) {
							this.itemsSoldChanged(this._itemsSold);
						}
					}
					else {
						// Forwards the remaining path to the current itemsSold dictionary; its
						// result is likewise ignored.
						this.itemsSold.Dispatch(path, value);
					}
					
					break;
				}
				
				
				
				
				case "refreshNumber":
				{
					if ( ! (hasNext) ) {
						// Follows the same rule as autoRefreshTime, but converts with
						// Runtime.toInt before storing and announcing. A deeper path throws below.
						this._refreshNumber = global::haxe.lang.Runtime.toInt(value);
						if (( this.refreshNumberChanged != null )) {
							this.refreshNumberChanged(this._refreshNumber);
						}
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: refreshNumber");
					}
					
					break;
				}
				
				
				
				
				default:
				{
					// Puts the popped name back so the stack is unchanged for the caller, which
					// can then offer the same path to another dispatcher.
					path.Push(state);
					return false;
				}
				
			}
			
			
			// Reached for all four known names, including those whose change was forwarded into a
			// dictionary.
			return true;
		}
		
		
	}


	/// <summary>
	/// Key function for an items dictionary rebuilt by Dispatch; it returns the key unchanged.
	/// </summary>
	public class BlackMarketState_Dispatch_711__Fun_2 : global::haxe.lang.Function {
		
		/// <summary>
		/// Holds the one shared instance that Dispatch creates on first use and reuses afterwards.
		/// </summary>
		public static global::lanvetor.evtedor.gameData.BlackMarketState_Dispatch_711__Fun_2 __hx_current;
		
		public BlackMarketState_Dispatch_711__Fun_2() : base(1, 0) {
		}
		
		
		/// <summary>
		/// Entry point for a call through the generic haxe.lang.Function interface. When the object
		/// argument is the runtime's undefined marker, the key arrived in the number argument;
		/// either way Runtime.toString produces the string passed to Delegate.
		/// </summary>
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			string k = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (global::haxe.lang.Runtime.toString(__fn_float1)) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return this.Delegate(k);
		}
		
		public string Delegate(string k) {
	    	return k;
	    }
	}


	/// <summary>
	/// Value function for an items dictionary rebuilt by Dispatch; it converts each entry with
	/// Runtime.toInt.
	/// </summary>
	public class BlackMarketState_Dispatch_711__Fun_1 : global::haxe.lang.Function {
		
		public static global::lanvetor.evtedor.gameData.BlackMarketState_Dispatch_711__Fun_1 __hx_current;
		
		public BlackMarketState_Dispatch_711__Fun_1() : base(1, 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// Boxes the number argument when the object argument is the undefined marker, so
			// Delegate always receives one object. The int result widens to double for the return
			// type.
			object v = ( ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? ((object) (__fn_float1) ) : __fn_dyn1 ) );
			return this.Delegate(v);
		}
		
		public int Delegate(object v) {
	    	return global::haxe.lang.Runtime.toInt(v);
	    }
	}


	/// <summary>
	/// Key function for an itemsSold dictionary rebuilt by Dispatch, with the same identity rule as
	/// Fun_2.
	/// </summary>
	public class BlackMarketState_Dispatch_711__Fun_0 : global::haxe.lang.Function {
		
		public static global::lanvetor.evtedor.gameData.BlackMarketState_Dispatch_711__Fun_0 __hx_current;
		
		public BlackMarketState_Dispatch_711__Fun_0() : base(1, 0) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			string k1 = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (global::haxe.lang.Runtime.toString(__fn_float1)) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return this.Delegate(k1);
		}
		
		public string Delegate(string k1) {
	    	return k1;
	    }
	}


	/// <summary>
	/// Value function for an itemsSold dictionary rebuilt by Dispatch, with the same Runtime.toInt
	/// conversion as Fun_1.
	/// </summary>
	public class BlackMarketState_Dispatch_711__Fun : global::haxe.lang.Function {
		
		public static global::lanvetor.evtedor.gameData.BlackMarketState_Dispatch_711__Fun __hx_current;
		
		public BlackMarketState_Dispatch_711__Fun() : base(1, 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v1 = ( ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? ((object) (__fn_float1) ) : __fn_dyn1 ) );
			return this.Delegate(v1);
		}
		
		public int Delegate(object v1) {
	    	return global::haxe.lang.Runtime.toInt(v1);
	    }
	}


	/// <summary>
	/// Constructor's identity key function for items, cached separately from the Dispatch version.
	/// </summary>
	public class BlackMarketState_new_711__Fun_2 : global::haxe.lang.Function {
		
		public static global::lanvetor.evtedor.gameData.BlackMarketState_new_711__Fun_2 __hx_current;
		
		public BlackMarketState_new_711__Fun_2() : base(1, 0) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			string k = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (global::haxe.lang.Runtime.toString(__fn_float1)) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return this.Delegate(k);
		}
		
		public string Delegate(string k) {
	    	return k;
	    }
	}


	/// <summary>
	/// Constructor's int converter for items entries, cached separately from the Dispatch version.
	/// </summary>
	public class BlackMarketState_new_711__Fun_1 : global::haxe.lang.Function {
		
		public static global::lanvetor.evtedor.gameData.BlackMarketState_new_711__Fun_1 __hx_current;
		
		public BlackMarketState_new_711__Fun_1() : base(1, 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v = ( ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? ((object) (__fn_float1) ) : __fn_dyn1 ) );
			return this.Delegate(v);
		}
		
		public int Delegate(object v) {
	    	return global::haxe.lang.Runtime.toInt(v);
	    }
	}


	/// <summary>
	/// Constructor's identity key function for itemsSold, used only when the source has that field.
	/// </summary>
	public class BlackMarketState_new_711__Fun_0 : global::haxe.lang.Function {
		
		public static global::lanvetor.evtedor.gameData.BlackMarketState_new_711__Fun_0 __hx_current;
		
		public BlackMarketState_new_711__Fun_0() : base(1, 0) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			string k1 = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (global::haxe.lang.Runtime.toString(__fn_float1)) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return this.Delegate(k1);
		}
		
		public string Delegate(string k1) {
	    	return k1;
	    }
	}


	/// <summary>
	/// Constructor's int converter for itemsSold entries.
	/// </summary>
	public class BlackMarketState_new_711__Fun : global::haxe.lang.Function {
		
		public static global::lanvetor.evtedor.gameData.BlackMarketState_new_711__Fun __hx_current;
		
		public BlackMarketState_new_711__Fun() : base(1, 1) {
		}
		
		
		/// <summary>
		/// Same argument selection as the other converters: the number argument is used only when
		/// the object argument is undefined.
		/// </summary>
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v1 = ( ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? ((object) (__fn_float1) ) : __fn_dyn1 ) );
			return this.Delegate(v1);
		}
		
		public int Delegate(object v1) {
	    	return global::haxe.lang.Runtime.toInt(v1);
	    }
	}
}
