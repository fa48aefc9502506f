/*
 * Adapts .NET callbacks so that Haxe runtime code can call them as one-argument dynamic functions.
 * Each class stores one delegate. Its __hx_invoke1_o entry point unwraps the runtime's
 * float-or-object argument and passes it to Delegate. Delegate turns that value into the type the
 * stored delegate expects: no value for a plain Action, a bool, a string, or an OpenChestResult
 * array built element by element. When the stored callback is null, an invocation does nothing and
 * still returns null to the runtime.
 */
using haxe.root;

namespace lanvetor {
	/// <summary>
	/// Wraps a parameterless callback, so the value the runtime supplies is discarded.
	/// </summary>
	public class CommandAPI_SkipClanChatTutorial_70__Fun : global::haxe.lang.Function {
		
		
		/// <summary>
		/// base(1, 0) gives haxe.lang.Function an arity of one, which matches the single
		/// __hx_invoke1_o override below. The callback passed in may be null.
		/// </summary>
		public CommandAPI_SkipClanChatTutorial_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		
		/// <summary>
		/// The runtime passes a number through __fn_float1 and marks __fn_dyn1 as
		/// Runtime.undefined, so the float is boxed only in that case. Any other value, null
		/// included, is taken from __fn_dyn1 as it is.
		/// </summary>
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1 );
			this.Delegate(a);
			// Returns null because none of the wrapped delegates produces a value for the caller.
			return null;
		}
		
		
		/// <summary>
		/// The argument keeps the shape shared by these wrappers but is never read here.
		/// </summary>
		public  void Delegate(object a) {
			// Skipping a null callback lets a caller pass no handler without the invocation
			// throwing.
			if (( this._callback != null )) {
				this._callback();
			}
		}
		
		
		/// <summary>
		/// The field is public and writable, so the target can be replaced or cleared after
		/// construction. The next invocation uses whatever is stored at that moment.
		/// </summary>
		public global::System.Action _callback;
		
	}
}


namespace lanvetor {
	/// <summary>
	/// Same adapter shape as the first class: the runtime argument is dropped and only the call
	/// itself is forwarded.
	/// </summary>
	public class CommandAPI_BornRareHero_70__Fun : global::haxe.lang.Function {
		
		
		public CommandAPI_BornRareHero_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1 );
			this.Delegate(a);
			return null;
		}
		
		
		public  void Delegate(object a) {
			if (( this._callback != null )) {
				this._callback();
			}
		}
		
		
		public global::System.Action _callback;
		
	}
}


namespace lanvetor {
	public class CommandAPI_StartLockHeroTutorial_70__Fun : global::haxe.lang.Function {
		
		
		public CommandAPI_StartLockHeroTutorial_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1 );
			this.Delegate(a);
			return null;
		}
		
		
		public  void Delegate(object a) {
			if (( this._callback != null )) {
				this._callback();
			}
		}
		
		
		public global::System.Action _callback;
		
	}
}


namespace lanvetor {
	/// <summary>
	/// Forwards the runtime result as a bool, so the callback receives exactly one value per
	/// invocation.
	/// </summary>
	public class CommandAPI_ApplyDeepLinkCampaign_88__Fun : global::haxe.lang.Function {
		
		
		public CommandAPI_ApplyDeepLinkCampaign_88__Fun(global::System.Action<bool> _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1 );
			this.Delegate(a);
			return null;
		}
		
		
		public  void Delegate(object result) {
			if (( this._callback != null )) {
				// Runtime.toBool converts the dynamic result, which may also be a float boxed by
				// __hx_invoke1_o.
				this._callback(global::haxe.lang.Runtime.toBool(result));
			}
		}
		
		
		public global::System.Action<bool> _callback;
		
	}
}


namespace lanvetor {
	/// <summary>
	/// Forwards the runtime result to the callback as a string.
	/// </summary>
	public class CommandAPI_AddAbilitiesCardsForTutorial_88__Fun : global::haxe.lang.Function {
		
		
		public CommandAPI_AddAbilitiesCardsForTutorial_88__Fun(global::System.Action<string> _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1 );
			this.Delegate(a);
			return null;
		}
		
		
		public  void Delegate(object result) {
			if (( this._callback != null )) {
				// A null result is passed on as a null string instead of going through
				// Runtime.toString. Any other value, such as a boxed float, is converted to its
				// text form.
				this._callback(( (result != null) ? global::haxe.lang.Runtime.toString(result) : default(string) ));
			}
		}
		
		
		public global::System.Action<string> _callback;
		
	}
}


namespace lanvetor {
	/// <summary>
	/// Another parameterless wrapper. It behaves exactly like the first class in this file.
	/// </summary>
	public class CommandAPI_SetHeroAbilitiesInSlots_70__Fun : global::haxe.lang.Function {
		
		
		public CommandAPI_SetHeroAbilitiesInSlots_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1 );
			this.Delegate(a);
			return null;
		}
		
		
		public  void Delegate(object a) {
			if (( this._callback != null )) {
				this._callback();
			}
		}
		
		
		public global::System.Action _callback;
		
	}
}


namespace lanvetor {
	public class CommandAPI_LevelUpAbilityFromHeroSlot_70__Fun : global::haxe.lang.Function {
		
		
		public CommandAPI_LevelUpAbilityFromHeroSlot_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1 );
			this.Delegate(a);
			return null;
		}
		
		
		public  void Delegate(object a) {
			if (( this._callback != null )) {
				this._callback();
			}
		}
		
		
		public global::System.Action _callback;
		
	}
}


namespace lanvetor {
	public class CommandAPI_SacrificeCardsToLevelUpAbilities_70__Fun : global::haxe.lang.Function {
		
		
		public CommandAPI_SacrificeCardsToLevelUpAbilities_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1 );
			this.Delegate(a);
			return null;
		}
		
		
		public  void Delegate(object a) {
			if (( this._callback != null )) {
				this._callback();
			}
		}
		
		
		public global::System.Action _callback;
		
	}
}


namespace lanvetor {
	public class CommandAPI_ClearLastVideoOfferData_70__Fun : global::haxe.lang.Function {
		
		
		public CommandAPI_ClearLastVideoOfferData_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1 );
			this.Delegate(a);
			return null;
		}
		
		
		public  void Delegate(object a) {
			if (( this._callback != null )) {
				this._callback();
			}
		}
		
		
		public global::System.Action _callback;
		
	}
}


namespace lanvetor {
	public class CommandAPI_SellExpertiseCard_70__Fun : global::haxe.lang.Function {
		
		
		public CommandAPI_SellExpertiseCard_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1 );
			this.Delegate(a);
			return null;
		}
		
		
		public  void Delegate(object a) {
			if (( this._callback != null )) {
				this._callback();
			}
		}
		
		
		public global::System.Action _callback;
		
	}
}


namespace lanvetor {
	public class CommandAPI_SellHeroAbilityCard_70__Fun : global::haxe.lang.Function {
		
		
		public CommandAPI_SellHeroAbilityCard_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1 );
			this.Delegate(a);
			return null;
		}
		
		
		public  void Delegate(object a) {
			if (( this._callback != null )) {
				this._callback();
			}
		}
		
		
		public global::System.Action _callback;
		
	}
}


namespace lanvetor {
	/// <summary>
	/// Converts a Haxe array of raw results into an OpenChestResult[] before calling back.
	/// </summary>
	public class CommandAPI_RecieveGift_88__Fun : global::haxe.lang.Function {
		
		
		public CommandAPI_RecieveGift_88__Fun(global::System.Action<lanvetor.evtedor.gameData.OpenChestResult[]> _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1 );
			this.Delegate(a);
			return null;
		}
		
		
		public  void Delegate(object result) {
			if (( this._callback != null )) {
				// Stays null when the result is null, so the callback then receives null rather
				// than an empty array.
				lanvetor.evtedor.gameData.OpenChestResult[] _result = null;
				if (( result != null )) {
					// The explicit cast needs the result to be a Haxe Array<object>. Any other
					// non-null type throws InvalidCastException before the callback runs.
					global::haxe.root.Array<object> r = ((global::haxe.root.Array<object>) (result) );
					int l = r.length;
					lanvetor.evtedor.gameData.OpenChestResult[] o = new lanvetor.evtedor.gameData.OpenChestResult[l];
					
					// Fills the array from the last index down. l is decremented first and i keeps
					// its previous value, so for length 3 the body writes o[2], o[1] and o[0];
					// then l becomes -1, i becomes 0 and the loop stops. An empty source array
					// exits at once and produces a zero-length result.
					while (( true )) {
						int i = 0;
						l--;
						i = ( l + 1 );
						if (( i <= 0 )) {
							break;
						}
						
						// Each raw element goes to the OpenChestResult constructor and keeps the
						// same index it had in the source array.
						o[l] = new global::lanvetor.evtedor.gameData.OpenChestResult(r[l]);
					}
					
					_result = o;
				}
				
				// Called only once, after the whole array has been built.
				this._callback(_result);
			}
		}
		
		
		public global::System.Action<lanvetor.evtedor.gameData.OpenChestResult[]> _callback;
		
	}
}


namespace lanvetor {
	/// <summary>
	/// Parameterless wrapper: the completion is reported to the callback with no data.
	/// </summary>
	public class CommandAPI_SetInformersEventFirstShown_70__Fun : global::haxe.lang.Function {
		
		
		public CommandAPI_SetInformersEventFirstShown_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1 );
			this.Delegate(a);
			return null;
		}
		
		
		public  void Delegate(object a) {
			if (( this._callback != null )) {
				this._callback();
			}
		}
		
		
		public global::System.Action _callback;
		
	}
}


namespace lanvetor {
	public class CommandAPI_SetInformersBaseFirstShown_70__Fun : global::haxe.lang.Function {
		
		
		public CommandAPI_SetInformersBaseFirstShown_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1 );
			this.Delegate(a);
			return null;
		}
		
		
		public  void Delegate(object a) {
			if (( this._callback != null )) {
				this._callback();
			}
		}
		
		
		public global::System.Action _callback;
		
	}
}


namespace lanvetor {
	/// <summary>
	/// Last parameterless wrapper in the file. A null _callback makes its invocation a no-op.
	/// </summary>
	public class CommandAPI_WipeProgressOnInformersBase_70__Fun : global::haxe.lang.Function {
		
		
		public CommandAPI_WipeProgressOnInformersBase_70__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1 );
			this.Delegate(a);
			return null;
		}
		
		
		public  void Delegate(object a) {
			if (( this._callback != null )) {
				this._callback();
			}
		}
		
		
		public global::System.Action _callback;
		
	}
}
