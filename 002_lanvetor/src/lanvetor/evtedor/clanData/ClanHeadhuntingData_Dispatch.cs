/*
 * Wraps small one-argument conversions as haxe.lang.Function objects that the Haxe runtime can
 * call as function values. Each class overrides one invoke entry point and takes its argument from
 * either the dynamic slot or the numeric slot. It then hands that argument to a typed Delegate
 * method, which does the real conversion. Some classes build ClanInfo or ClanHeadhuntingMemberData
 * objects from raw values, some turn a key string into an int, some coerce a value to int, and two
 * return their string key unchanged. The classes share no state, and this file never reads or
 * writes the static __hx_current fields.
 */
namespace lanvetor.evtedor.clanData {
	using System;
	using haxe.root;
	
	/// <summary>
	/// Turns one raw value into a ClanInfo and returns it through the object-returning entry point.
	/// </summary>
	public class ClanHeadhuntingData_Dispatch_711__Fun_1 : global::haxe.lang.Function {
		
		public static global::lanvetor.evtedor.clanData.ClanHeadhuntingData_Dispatch_711__Fun_1 __hx_current;
		
		/// <summary>
		/// Arity is 1. The second base argument is 0 here, matching the classes that override
		/// __hx_invoke1_o rather than __hx_invoke1_f.
		/// </summary>
		public ClanHeadhuntingData_Dispatch_711__Fun_1() : base(1, 0) {
			unchecked {
			}
			
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				object v1 = ((object) (__fn_dyn1) );
				// The runtime can pass a numeric argument in __fn_float1 and mark __fn_dyn1 with
				// Runtime.undefined. In that case the number is boxed and used instead, so a call
				// with 5.0 and undefined hands the boxed 5.0 to Delegate.
				if (( ((object) (__fn_dyn1) ) ==  ((object) (global::haxe.lang.Runtime.undefined) )) ) {
					v1 = ((object) (__fn_float1) );
				}
				
				return this.Delegate(v1);
			}
			
		}
		
		
		/// <summary>
		/// Passes the raw value straight to the ClanInfo constructor, which reads the id, logo and
		/// name fields from it.
		/// </summary>
		public global::lanvetor.evtedor.clanData.ClanInfo Delegate(object v1) {
			unchecked {
				return new global::lanvetor.evtedor.clanData.ClanInfo(((object) (v1) ));
			}
			
		}
		
	}
	
	
	/// <summary>
	/// Converts a key string to an int and returns it as a double through the numeric entry point,
	/// which is why this class uses base(1, 1).
	/// </summary>
	public class ClanHeadhuntingData_Dispatch_711__Fun_0 : global::haxe.lang.Function {
		
		public static global::lanvetor.evtedor.clanData.ClanHeadhuntingData_Dispatch_711__Fun_0 __hx_current;
		
		public ClanHeadhuntingData_Dispatch_711__Fun_0() : base(1, 1) {
			unchecked {
			}
			
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				// The dynamic argument is stringified first. If it was the undefined marker, that
				// string is replaced by the stringified numeric argument.
				string k2 = ((string) (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
				if (( ((object) (__fn_dyn1) ) ==  ((object) (global::haxe.lang.Runtime.undefined) )) ) {
					k2 = global::haxe.lang.Runtime.toString(((object) (__fn_float1) ));
				}
				
				return ((double) (this.Delegate(k2)) );
			}
			
		}
		
		
		/// <summary>
		/// Parses the key with Std.parseInt, then coerces the result with Runtime.toInt. For "42"
		/// the result is 42, which the caller receives as 42.0.
		/// </summary>
		public int Delegate(string k2) {
			unchecked {
				return global::haxe.lang.Runtime.toInt(((object) (global::haxe.root.Std.parseInt(((string) (k2) ))) ));
			}
			
		}
		
	}
	
	
	/// <summary>
	/// Coerces any value to int with Runtime.toInt and returns it through the numeric entry point.
	/// Argument selection is the same as in the classes above.
	/// </summary>
	public class ClanHeadhuntingData_Dispatch_711__Fun : global::haxe.lang.Function {
		
		public static global::lanvetor.evtedor.clanData.ClanHeadhuntingData_Dispatch_711__Fun __hx_current;
		
		public ClanHeadhuntingData_Dispatch_711__Fun() : base(1, 1) {
			unchecked {
			}
			
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				object v2 = ((object) (__fn_dyn1) );
				if (( ((object) (__fn_dyn1) ) ==  ((object) (global::haxe.lang.Runtime.undefined) )) ) {
					v2 = ((object) (__fn_float1) );
				}
				
				return ((double) (this.Delegate(v2)) );
			}
			
		}
		
		
		public int Delegate(object v2) {
			unchecked {
				return global::haxe.lang.Runtime.toInt(((object) (v2) ));
			}
			
		}
		
	}
	
}


namespace lanvetor.evtedor.clanData {
	using System;
	
	
	/// <summary>
	/// Returns its key argument as a string unchanged. A number passed in the numeric slot comes
	/// back in its Runtime.toString form.
	/// </summary>
	public class ClanHeadhuntingData_new_711__Fun_4 : global::haxe.lang.Function {
		
		public static global::lanvetor.evtedor.clanData.ClanHeadhuntingData_new_711__Fun_4 __hx_current;
		
		public ClanHeadhuntingData_new_711__Fun_4() : base(1, 0) {
			unchecked {
			}
			
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				string k = ((string) (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
				if (( ((object) (__fn_dyn1) ) ==  ((object) (global::haxe.lang.Runtime.undefined) )) ) {
					k = global::haxe.lang.Runtime.toString(((object) (__fn_float1) ));
				}
				
				return ((object) (this.Delegate(k)) );
			}
			
		}
		
		
		public string Delegate(string k) {
			unchecked {
				return ((string) (k) );
			}
			
		}
		
	}
	
	
	/// <summary>
	/// Builds one ClanHeadhuntingMemberData from a raw member value. That constructor reads
	/// attacksCount, points, receivedRewardIdxs and userId, plus the optional currentBattle and
	/// finalRewardCollected.
	/// </summary>
	public class ClanHeadhuntingData_new_711__Fun_3 : global::haxe.lang.Function {
		
		public static global::lanvetor.evtedor.clanData.ClanHeadhuntingData_new_711__Fun_3 __hx_current;
		
		public ClanHeadhuntingData_new_711__Fun_3() : base(1, 0) {
			unchecked {
			}
			
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				object v = ((object) (__fn_dyn1) );
				if (( ((object) (__fn_dyn1) ) ==  ((object) (global::haxe.lang.Runtime.undefined) )) ) {
					v = ((object) (__fn_float1) );
				}
				
				return ((object) (this.Delegate(v)) );
			}
			
		}
		
		
		public global::lanvetor.evtedor.clanData.ClanHeadhuntingMemberData Delegate(object v) {
			unchecked {
				return new global::lanvetor.evtedor.clanData.ClanHeadhuntingMemberData(((object) (v) ));
			}
			
		}
		
	}
	
	
	/// <summary>
	/// Performs the same identity conversion as ClanHeadhuntingData_new_711__Fun_4, kept as a
	/// separate function object.
	/// </summary>
	public class ClanHeadhuntingData_new_711__Fun_2 : global::haxe.lang.Function {
		
		public static global::lanvetor.evtedor.clanData.ClanHeadhuntingData_new_711__Fun_2 __hx_current;
		
		public ClanHeadhuntingData_new_711__Fun_2() : base(1, 0) {
			unchecked {
			}
			
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				string k1 = ((string) (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
				if (( ((object) (__fn_dyn1) ) ==  ((object) (global::haxe.lang.Runtime.undefined) )) ) {
					k1 = global::haxe.lang.Runtime.toString(((object) (__fn_float1) ));
				}
				
				return ((object) (this.Delegate(k1)) );
			}
			
		}
		
		
		public string Delegate(string k1) {
			unchecked {
				return ((string) (k1) );
			}
			
		}
		
	}
	
	
	/// <summary>
	/// Works like ClanHeadhuntingData_Dispatch_711__Fun_1: one raw value in, one new ClanInfo out.
	/// </summary>
	public class ClanHeadhuntingData_new_711__Fun_1 : global::haxe.lang.Function {
		
		public static global::lanvetor.evtedor.clanData.ClanHeadhuntingData_new_711__Fun_1 __hx_current;
		
		public ClanHeadhuntingData_new_711__Fun_1() : base(1, 0) {
			unchecked {
			}
			
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				object v1 = ((object) (__fn_dyn1) );
				if (( ((object) (__fn_dyn1) ) ==  ((object) (global::haxe.lang.Runtime.undefined) )) ) {
					v1 = ((object) (__fn_float1) );
				}
				
				return ((object) (this.Delegate(v1)) );
			}
			
		}
		
		
		public global::lanvetor.evtedor.clanData.ClanInfo Delegate(object v1) {
			unchecked {
				return new global::lanvetor.evtedor.clanData.ClanInfo(((object) (v1) ));
			}
			
		}
		
	}
	
	
	/// <summary>
	/// Performs the same key-to-int parse as ClanHeadhuntingData_Dispatch_711__Fun_0. For example,
	/// "7" gives 7, returned as 7.0.
	/// </summary>
	public class ClanHeadhuntingData_new_711__Fun_0 : global::haxe.lang.Function {
		
		public static global::lanvetor.evtedor.clanData.ClanHeadhuntingData_new_711__Fun_0 __hx_current;
		
		public ClanHeadhuntingData_new_711__Fun_0() : base(1, 1) {
			unchecked {
			}
			
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				string k2 = ((string) (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
				if (( ((object) (__fn_dyn1) ) ==  ((object) (global::haxe.lang.Runtime.undefined) )) ) {
					k2 = global::haxe.lang.Runtime.toString(((object) (__fn_float1) ));
				}
				
				return ((double) (this.Delegate(k2)) );
			}
			
		}
		
		
		public int Delegate(string k2) {
			unchecked {
				return global::haxe.lang.Runtime.toInt(((object) (global::haxe.root.Std.parseInt(((string) (k2) ))) ));
			}
			
		}
		
	}
	
	
	/// <summary>
	/// Performs the same value-to-int coercion as ClanHeadhuntingData_Dispatch_711__Fun and returns
	/// the result through the double entry point.
	/// </summary>
	public class ClanHeadhuntingData_new_711__Fun : global::haxe.lang.Function {
		
		public static global::lanvetor.evtedor.clanData.ClanHeadhuntingData_new_711__Fun __hx_current;
		
		public ClanHeadhuntingData_new_711__Fun() : base(1, 1) {
			unchecked {
			}
			
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				object v2 = ((object) (__fn_dyn1) );
				if (( ((object) (__fn_dyn1) ) ==  ((object) (global::haxe.lang.Runtime.undefined) )) ) {
					v2 = ((object) (__fn_float1) );
				}
				
				return ((double) (this.Delegate(v2)) );
			}
			
		}
		
		
		public int Delegate(object v2) {
			unchecked {
				return global::haxe.lang.Runtime.toInt(((object) (v2) ));
			}
			
		}
		
	}
	
}
