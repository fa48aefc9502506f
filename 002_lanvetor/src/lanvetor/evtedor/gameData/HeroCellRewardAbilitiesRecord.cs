/*
 * Keeps a group number and an optional dictionary of taken rewards. Both are filled from an
 * anonymous structure and then kept current by Dispatch, which takes a change as a stack of path
 * keys plus a value. Dispatch pops the top key and either stores a top-level change and raises the
 * matching event, or forwards deeper keys under rewardsTaken to the dictionary's own Dispatch. The
 * helper classes after the record supply the two converters handed to the dictionary: one parses a
 * string key into an int, the other copies a runtime array into a string[]. Each helper is created
 * on first use and cached in its static __hx_current field.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// The fields are protected and change only through the constructor or Dispatch. The public
	/// properties read them through the protected _get_ methods.
	/// </summary>
	public class HeroCellRewardAbilitiesRecord : IDispatcher {
		/// <param name="value">Anonymous structure data</param>
		public   HeroCellRewardAbilitiesRecord(object value) {
			unchecked {
				// currentGroup is read without a presence check. The double returned by getField_f
				// is truncated toward zero by the int cast, so 3.9 becomes 3.
				this._currentGroup = ((int) (global::haxe.lang.Runtime.getField_f(value, "currentGroup", 1627428934, true)) );
				// rewardsTaken is optional. When the field is absent, _rewardsTaken stays null,
				// and the property and any nested dispatch see null.
				if (global::haxe.root.Reflect.hasField(value, "rewardsTaken")) {
					// The dictionary receives the raw field value together with the cached key
					// parser and array copier. The ?? creates each helper once and then hands the
					// same instance to every later record.
					this._rewardsTaken = new global::lanvetor.DispatchingDictionary<int, string[], string[]>(new global::System.Func<string, int>(((global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord_new_711__Fun_0) (global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord_new_711__Fun_0.__hx_current ?? (global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord_new_711__Fun_0.__hx_current = new global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord_new_711__Fun_0()))).Delegate), new global::System.Func<object, string[]>(((global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord_new_711__Fun) (global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord_new_711__Fun.__hx_current ?? (global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord_new_711__Fun.__hx_current = new global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord_new_711__Fun()))).Delegate), global::haxe.lang.Runtime.getField(value, "rewardsTaken", 1058098563, true));
				}
			}
		}
		
		
		/// <summary>
		/// Raised only from Dispatch, after _currentGroup has been stored, with the new value; the
		/// constructor does not raise it.
		/// </summary>
		public event global::System.Action<int> currentGroupChanged;
		
		/// <param name="path">Change path</param>
		/// <param name="value">Changed value</param>
		/// <returns>True, if field was found</returns>
		/// Dispatch changes through data
		public  virtual   bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			// The top of the stack is the first key of the path. To reach key 5 inside
			// rewardsTaken, the caller pushes "5" and then "rewardsTaken". An empty stack makes
			// Pop throw InvalidOperationException.
			string key = path.Pop();
			// nested is true when keys remain below the popped one; in the example above Count is
			// 1 after the pop.
			bool nested = ( ( path.Count > 0 ) );
			if (((key == "currentGroup"))) {
				// currentGroup is a leaf, so a longer path throws instead of being ignored.
				if (nested) {
					throw new global::System.Exception("Invalid change dispatch: currentGroup");
				}
				else {
					// Runtime.toInt converts the dynamic value, and the event receives the stored
					// int.
					this._currentGroup = global::haxe.lang.Runtime.toInt(value);
					if (( this.currentGroupChanged != null )) {
						this.currentGroupChanged(((int) (this._currentGroup) ));
					}
				}
			}
			else if (((key == "rewardsTaken"))) {
				if (nested) {
					// The remaining keys go to the dictionary, so rewardsTaken must be non-null
					// here or a NullReferenceException is raised. True is returned whatever the
					// dictionary's Dispatch reports, and rewardsTakenChanged is not raised for
					// nested edits.
					this.rewardsTaken.Dispatch(path, value);
				}
				else {
					HeroCellRewardAbilitiesRecord self = this;
					global::lanvetor.DispatchingDictionary<int, string[], string[]> newValue;
					// A null value clears the dictionary instead of building an empty one.
					if (( value == null )) {
						newValue = default(global::lanvetor.DispatchingDictionary<int, string[], string[]> );
					}
					else {
						// Builds a fresh dictionary from the raw value with the Dispatch-side
						// converter pair, which behaves the same as the constructor's pair. The
						// old instance is replaced, not updated, so references to it no longer
						// follow this record.
						newValue = new global::lanvetor.DispatchingDictionary<int, string[], string[]>(new global::System.Func<string, int>(((global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord_Dispatch_711__Fun_0) (global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord_Dispatch_711__Fun_0.__hx_current ?? (global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord_Dispatch_711__Fun_0.__hx_current = new global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord_Dispatch_711__Fun_0()))).Delegate), new global::System.Func<object, string[]>(((global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord_Dispatch_711__Fun) (global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord_Dispatch_711__Fun.__hx_current ?? (global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord_Dispatch_711__Fun.__hx_current = new global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord_Dispatch_711__Fun()))).Delegate), value);
					}

					self._rewardsTaken = newValue;
					if (( this.rewardsTakenChanged != null )) {
						this.rewardsTakenChanged(this._rewardsTaken);
					}
				}
			}
			else {
				// An unknown key is pushed back so the caller gets the stack as it passed it in,
				// and false reports that nothing was handled.
				path.Push(key);
				return false;
			}
			
			// Reached after any recognised key, including the forwarded nested path.
			return true;
		}
		
		
		public event global::System.Action<global::lanvetor.DispatchingDictionary<int, string[], string[]>> rewardsTakenChanged;
		
		
		public   global::lanvetor.DispatchingDictionary<int, string[], string[]> rewardsTaken{
			get {
				return this._get_rewardsTaken();
			}
		}
		
		
		protected   int _get_currentGroup() {
			return this._currentGroup;
		}
		
		
		protected   global::lanvetor.DispatchingDictionary<int, string[], string[]> _get_rewardsTaken() {
			return this._rewardsTaken;
		}
		
		
		/// <summary>
		/// Getter: CurrentGroup
		///             Current group
		/// </summary>
		public   int currentGroup{
			get {
				return this._get_currentGroup();
			}
		}
		
		
		/// <summary>
		/// Set by the constructor and by a top-level currentGroup dispatch.
		/// </summary>
		protected   int _currentGroup;
		
		/// <summary>
		/// Null when the structure had no rewardsTaken or a dispatch passed null.
		/// </summary>
		protected   global::lanvetor.DispatchingDictionary<int, string[], string[]> _rewardsTaken;
	}
}



namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Key parser used by the record's Dispatch when it rebuilds the dictionary.
	/// </summary>
	public class HeroCellRewardAbilitiesRecord_Dispatch_711__Fun_0 : Function {
		public   HeroCellRewardAbilitiesRecord_Dispatch_711__Fun_0() : base(1, 1) {
		}
		
		
		/// <summary>
		/// Entry for dynamic calls. A numeric argument arrives in __fn_float1 with __fn_dyn1 set to
		/// Runtime.undefined, and it is turned into a string first so that both routes go through
		/// the same parse.
		/// </summary>
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			string k = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (( (string) (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) )) : (( (string) (global::haxe.lang.Runtime.toString(__fn_dyn1)) ))) ;
			return ((double) (((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k))) )) );
		}
		
		
		/// <summary>
		/// Created on first use by the record's Dispatch and then reused for every later call.
		/// </summary>
		public  static  HeroCellRewardAbilitiesRecord_Dispatch_711__Fun_0 __hx_current;
		
		public   int Delegate(string k) {
			unchecked {
				// Std.parseInt turns a key such as "42" into 42, and Runtime.toInt converts its
				// nullable result to int.
				return ((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k))) );
			}
		}
		
	}
}



namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Array copier used by the record's Dispatch when it rebuilds the dictionary.
	/// </summary>
	public class HeroCellRewardAbilitiesRecord_Dispatch_711__Fun : Function {
		public   HeroCellRewardAbilitiesRecord_Dispatch_711__Fun() : base(1, 0) {
		}
		
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// Takes the boxed double when no object argument was passed, then defers to Delegate.
			object v = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((object) (__fn_float1) )) : (__fn_dyn1) );
			return this.Delegate(v);
		}
		
		
		public  static  HeroCellRewardAbilitiesRecord_Dispatch_711__Fun __hx_current;
		
		public   string[] Delegate(object v) {
			unchecked {
				// The value must be a haxe.root.Array; anything else fails the cast with
				// InvalidCastException.
				global::haxe.root.Array a = ((global::haxe.root.Array) (v) );
				int len = a.length;
				string[] o = new string[len];
				while (true) {
					int lowerBound = 0;
					// previousLength keeps len's value before the decrement. For length 3 the body
					// runs with i = 2, 1, 0 and stops when previousLength reaches 0, so an empty
					// array yields an empty string[].
					int previousLength = len--;
					if (!(( previousLength > lowerBound ))) {
						break;
					}
					// Each element is converted with Runtime.toString, so non-string entries are
					// stored in their string form.
					int i = len;
					((string[]) (o) )[i] = global::haxe.lang.Runtime.toString(a.__get(i));
				}

				return o;
			}
		}
		
	}
}



namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Same key parsing as the Dispatch-side parser, but cached separately and used by the
	/// constructor.
	/// </summary>
	public class HeroCellRewardAbilitiesRecord_new_711__Fun_0 : Function {
		public   HeroCellRewardAbilitiesRecord_new_711__Fun_0() : base(1, 1) {
		}
		
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			string k = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (( (string) (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) )) : (( (string) (global::haxe.lang.Runtime.toString(__fn_dyn1)) ))) ;
			return ((double) (((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k))) )) );
		}
		
		
		public  static  HeroCellRewardAbilitiesRecord_new_711__Fun_0 __hx_current;
		
		public   int Delegate(string k) {
			unchecked {
				return ((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k))) );
			}
		}
		
	}
}



namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Same array copying as the Dispatch-side copier, but cached separately and used by the
	/// constructor.
	/// </summary>
	public class HeroCellRewardAbilitiesRecord_new_711__Fun : Function {
		public   HeroCellRewardAbilitiesRecord_new_711__Fun() : base(1, 0) {
		}
		
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object v = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((object) (__fn_float1) )) : (__fn_dyn1) );
			return this.Delegate(v);
		}
		
		
		public  static  HeroCellRewardAbilitiesRecord_new_711__Fun __hx_current;
		
		public   string[] Delegate(object v) {
			unchecked {
				global::haxe.root.Array a = ((global::haxe.root.Array) (v) );
				int len = a.length;
				string[] o = new string[len];
				while (true) {
					int lowerBound = 0;
					int previousLength = len--;
					if (!(( previousLength > lowerBound ))) {
						break;
					}
					int i = len;
					((string[]) (o) )[i] = global::haxe.lang.Runtime.toString(a.__get(i));
				}

				return o;
			}
		}
		
	}
}
