/*
 * Describes the rewards at stake in a battle: an array of consumables, an optional hero cell
 * reward, and two maps from string keys to ints, reputation and resources. Each part is optional
 * on input. The constructor reads only the fields that exist, and the two maps are built as
 * DispatchingDictionary instances. They use an identity key parser and an int value converter,
 * each cached in its own static slot. Dispatch either replaces a part wholesale, raising its
 * event, or forwards a deeper path into one of the dictionaries. Nested paths below consumables or
 * heroCellReward are refused with an exception.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.gameData {
	public class BattleRewardAtStake : IDispatcher {
		/// <summary>
		/// Null when the source lacked the field. Otherwise it is a fixed-length array in the same
		/// order as the source array.
		/// </summary>
		protected BattleRewardAtStake_consumables_element[] _consumables;

		/// <summary>
		/// Optional nested reward. When present, its own fields are optional too.
		/// </summary>
		protected BattleRewardAtStake_heroCellReward _heroCellReward;

		/// <summary>
		/// Keys are kept as the source strings, and values are converted to ints.
		/// </summary>
		protected DispatchingDictionary<string, int, int?> _reputation;
		
		/// <summary>
		/// Built the same way as reputation, but with its own cached parser and converter
		/// instances.
		/// </summary>
		protected DispatchingDictionary<string, int, int?> _resources;

		/// <summary>
		/// Each of the four parts is read only if Reflect.hasField finds it, so any combination of
		/// parts can be absent.
		/// </summary>
		public BattleRewardAtStake (object value) : base() {
			if (Reflect.hasField(value, "consumables")) {
				// The field is cast straight to a runtime Array, so a present but non-array value
				// fails here.
				global::haxe.root.Array new_consumables = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "consumables", 1021241968, true)) );
				int len = new_consumables.length;
				global::lanvetor.evtedor.gameData.BattleRewardAtStake_consumables_element[] _hx_tmp = new global::lanvetor.evtedor.gameData.BattleRewardAtStake_consumables_element[len];
				// The post-decrement loop fills from the end. With a length of 3 the body runs for
				// indices 2, 1 and 0, and with a length of 0 it never runs, leaving an empty
				// array.
				while (((len--) > 0)) {
					_hx_tmp[len] = new global::lanvetor.evtedor.gameData.BattleRewardAtStake_consumables_element(new_consumables.__get(len));
				}
				
				// The field is assigned only after every element is wrapped, so a failure inside
				// the loop leaves it null.
				this._consumables = _hx_tmp;
			}
			
			if (global::haxe.root.Reflect.hasField(value, "heroCellReward")) {
				this._heroCellReward = new global::lanvetor.evtedor.gameData.BattleRewardAtStake_heroCellReward(global::haxe.lang.Runtime.getField(value, "heroCellReward", 1003179851, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "reputation")) {
				// The alias is only used to write the dictionary field. It is the same object as
				// this.
				global::lanvetor.evtedor.gameData.BattleRewardAtStake  gr = ( this );
				global::lanvetor.evtedor.gameData.BattleRewardAtStake_new_711__Fun_2 f;
				// The cached instance is shared by all constructions that read reputation.
				if (( global::lanvetor.evtedor.gameData.BattleRewardAtStake_new_711__Fun_2.__hx_current != null )) {
					f = global::lanvetor.evtedor.gameData.BattleRewardAtStake_new_711__Fun_2.__hx_current;
				}
				 else {
					f = new global::lanvetor.evtedor.gameData.BattleRewardAtStake_new_711__Fun_2();
					global::lanvetor.evtedor.gameData.BattleRewardAtStake_new_711__Fun_2.__hx_current = f;
				}
				
				// Keys pass through unchanged because the dictionary's key type is string.
				Func<string, string> keyParser = new Func<string, string>(f.Delegate);
				global::lanvetor.evtedor.gameData.BattleRewardAtStake_new_711__Fun_1 default1;
				if (( global::lanvetor.evtedor.gameData.BattleRewardAtStake_new_711__Fun_1.__hx_current != null )) {
					default1 = global::lanvetor.evtedor.gameData.BattleRewardAtStake_new_711__Fun_1.__hx_current;
				}
				 else {
					default1 = new global::lanvetor.evtedor.gameData.BattleRewardAtStake_new_711__Fun_1();
					global::lanvetor.evtedor.gameData.BattleRewardAtStake_new_711__Fun_1.__hx_current = default1;
				}
				
				// Reputation and resources get separate function instances, but those instances
				// behave identically.
				gr._reputation = new DispatchingDictionary<string, int, int?>(keyParser, new Func<object, int>(default1.Delegate), global::haxe.lang.Runtime.getField(value, "reputation", 1779036217, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "resources")) {
				global::lanvetor.evtedor.gameData.BattleRewardAtStake  gr1 = ( this );
				global::lanvetor.evtedor.gameData.BattleRewardAtStake_new_711__Fun_0 f1;
				if (( global::lanvetor.evtedor.gameData.BattleRewardAtStake_new_711__Fun_0.__hx_current != null )) {
					f1 = global::lanvetor.evtedor.gameData.BattleRewardAtStake_new_711__Fun_0.__hx_current;
				}
				 else {
					f1 = new global::lanvetor.evtedor.gameData.BattleRewardAtStake_new_711__Fun_0();
					global::lanvetor.evtedor.gameData.BattleRewardAtStake_new_711__Fun_0.__hx_current = f1;
				}
				
				Func<string, string> keyParser1 = new Func<string, string>(f1.Delegate);
				global::lanvetor.evtedor.gameData.BattleRewardAtStake_new_711__Fun default2;
				if (( global::lanvetor.evtedor.gameData.BattleRewardAtStake_new_711__Fun.__hx_current != null )) {
					default2 = global::lanvetor.evtedor.gameData.BattleRewardAtStake_new_711__Fun.__hx_current;
				}
				 else {
					default2 = new global::lanvetor.evtedor.gameData.BattleRewardAtStake_new_711__Fun();
					global::lanvetor.evtedor.gameData.BattleRewardAtStake_new_711__Fun.__hx_current = default2;
				}
				
				// Resources use the second pair of cached instances. Apart from that, the steps
				// match reputation.
				gr1._resources = new DispatchingDictionary<string, int, int?>(keyParser1, new Func<object, int>(default2.Delegate), global::haxe.lang.Runtime.getField(value, "resources", 967890917, true));
			}
		}
		
		
		/// <summary>
		/// Each event fires only when Dispatch replaces the whole part. Changes forwarded into a
		/// dictionary do not raise them.
		/// </summary>
		public event Action<DispatchingDictionary<string, int, int?>> resourcesChanged;
		public event Action<DispatchingDictionary<string, int, int?>> reputationChanged;
		public event Action<BattleRewardAtStake_heroCellReward> heroCellRewardChanged;
		public event Action<BattleRewardAtStake_consumables_element[]> consumablesChanged;
		
		/// <summary>
		/// Properties expose the current references directly. An array returned by consumables is
		/// the stored array itself.
		/// </summary>
		public DispatchingDictionary<string, int, int?> resources { get {
			return _get_resources();
		}}
		
		public DispatchingDictionary<string, int, int?> reputation { get {
			return _get_reputation();
		}}
		
		public BattleRewardAtStake_heroCellReward heroCellReward { get {
			return _get_heroCellReward();
		}}
		
		public BattleRewardAtStake_consumables_element[] consumables { get {
			return _get_consumables();
		}}

		protected BattleRewardAtStake_consumables_element[] _get_consumables () {
			return this._consumables;
		}


		protected BattleRewardAtStake_heroCellReward _get_heroCellReward () {
			return this._heroCellReward;
		}


		protected DispatchingDictionary<string, int, int?> _get_reputation () {
			return this._reputation;
		}

		protected DispatchingDictionary<string, int, int?> _get_resources () {
			return this._resources;
		}

		/// <summary>
		/// Dispatch pops one segment; isFinal is true when more segments remain, so the "not
		/// isFinal" branches handle the leaf case. An unrecognised key is pushed back and false is
		/// returned.
		/// </summary>
		public virtual bool Dispatch (Stack<string> path, object value) {
			string key = ((string) path.Pop() );
			bool isFinal = path.Count > 0;
			switch (key) {
				case "consumables":{
					if ( ! ( isFinal ) ) {
						// A null value leaves new_consumables null, which clears the array and
						// reports null to handlers.
						BattleRewardAtStake_consumables_element[] new_consumables = null;
						if (value != null) {
							global::haxe.root.Array arr = ((global::haxe.root.Array) value);
							int len = arr.length;
							BattleRewardAtStake_consumables_element[] _hx_tmp = new BattleRewardAtStake_consumables_element[len];
							// Same back-to-front fill as the constructor. For example, a
							// two-element array writes index 1 first and then index 0.
							while (((len--) > 0)) {
								_hx_tmp[len] = new global::lanvetor.evtedor.gameData.BattleRewardAtStake_consumables_element(arr.__get(len));
							}
							
							new_consumables = _hx_tmp;
						}
						
						// The new array replaces the old one as a whole. Handlers that kept the
						// previous array still see its old contents.
						this._consumables = new_consumables;
						if (this.consumablesChanged != null) {
							this.consumablesChanged(this._consumables);
						}
					}
					 else {
						// Consumable elements are not addressed individually here. A change to any
						// of them must resend the entire array.
						throw new global::System.Exception("Invalid change dispatch: consumables");
					}
					break;
				}
				
				case "heroCellReward":{
					if ( ! ( isFinal ) ) {
						this._heroCellReward = (value == null) ? ((BattleRewardAtStake_heroCellReward) null ) : new global::lanvetor.evtedor.gameData.BattleRewardAtStake_heroCellReward(value);
						if (this.heroCellRewardChanged != null) {
							this.heroCellRewardChanged(this._heroCellReward);
						}
					}
					 else {
						// Even though the nested reward has its own Dispatch, paths below
						// heroCellReward are refused at this level, so the whole object must be
						// replaced.
						throw new global::System.Exception("Invalid change dispatch: heroCellReward");
					}
					break;
				}
				
				case "reputation":{
					if ( ! ( isFinal ) ) {
						global::lanvetor.evtedor.gameData.BattleRewardAtStake  gr = ( this );
						// A null value skips the build below, so the dictionary is cleared and
						// handlers receive null.
						global::lanvetor.DispatchingDictionary<string, int, int?> new_reputation = null;
						if (value != null) {
							global::lanvetor.evtedor.gameData.BattleRewardAtStake_Dispatch_711__Fun_2 f;
							if (( global::lanvetor.evtedor.gameData.BattleRewardAtStake_Dispatch_711__Fun_2.__hx_current != null )) {
								f = global::lanvetor.evtedor.gameData.BattleRewardAtStake_Dispatch_711__Fun_2.__hx_current;
							}
							 else {
								f = new global::lanvetor.evtedor.gameData.BattleRewardAtStake_Dispatch_711__Fun_2();
								global::lanvetor.evtedor.gameData.BattleRewardAtStake_Dispatch_711__Fun_2.__hx_current = f;
							}
							
							Func<string, string> keyParser = new Func<string, string>(f.Delegate);
							global::lanvetor.evtedor.gameData.BattleRewardAtStake_Dispatch_711__Fun_1 default1;
							if (( global::lanvetor.evtedor.gameData.BattleRewardAtStake_Dispatch_711__Fun_1.__hx_current != null )) {
								default1 = global::lanvetor.evtedor.gameData.BattleRewardAtStake_Dispatch_711__Fun_1.__hx_current;
							}
							 else {
								default1 = new global::lanvetor.evtedor.gameData.BattleRewardAtStake_Dispatch_711__Fun_1();
								global::lanvetor.evtedor.gameData.BattleRewardAtStake_Dispatch_711__Fun_1.__hx_current = default1;
							}
							
							// The new dictionary starts from the supplied raw object, and any
							// entries of the previous dictionary are dropped.
							new_reputation = new DispatchingDictionary<string, int, int?>(keyParser, new Func<object, int>(default1.Delegate), value);
						}
						
						// The field is assigned through the alias. The event then reads
						// this._reputation, which is the same field.
						gr._reputation = new_reputation;
						if (this.reputationChanged != null) {
							this.reputationChanged(this._reputation);
						}
					}
					 else {
						// Requires reputation to be non-null. A path like ["reputation", "k"]
						// aimed at a cleared dictionary fails at this call.
						this.reputation.Dispatch(path, value);
					}
					break;
				}
				
				case "resources":{
					if ( ! ( isFinal ) ) {
						global::lanvetor.evtedor.gameData.BattleRewardAtStake  gr1 = ( this );
						global::lanvetor.DispatchingDictionary<string, int, int?> new_resources = null;
						if (value != null) {
							global::lanvetor.evtedor.gameData.BattleRewardAtStake_Dispatch_711__Fun_0 f1;
							if (( global::lanvetor.evtedor.gameData.BattleRewardAtStake_Dispatch_711__Fun_0.__hx_current != null )) {
								f1 = global::lanvetor.evtedor.gameData.BattleRewardAtStake_Dispatch_711__Fun_0.__hx_current;
							}
							 else {
								f1 = new global::lanvetor.evtedor.gameData.BattleRewardAtStake_Dispatch_711__Fun_0();
								global::lanvetor.evtedor.gameData.BattleRewardAtStake_Dispatch_711__Fun_0.__hx_current = f1;
							}
							
							Func<string, string> keyParser1 = new Func<string, string>(f1.Delegate);
							global::lanvetor.evtedor.gameData.BattleRewardAtStake_Dispatch_711__Fun default2;
							if (( global::lanvetor.evtedor.gameData.BattleRewardAtStake_Dispatch_711__Fun.__hx_current != null )) {
								default2 = global::lanvetor.evtedor.gameData.BattleRewardAtStake_Dispatch_711__Fun.__hx_current;
							}
							 else {
								default2 = new global::lanvetor.evtedor.gameData.BattleRewardAtStake_Dispatch_711__Fun();
								global::lanvetor.evtedor.gameData.BattleRewardAtStake_Dispatch_711__Fun.__hx_current = default2;
							}
							
							// Built with the Dispatch-side cached instances, which are separate
							// from those the constructor uses.
							new_resources = new DispatchingDictionary<string, int, int?>(keyParser1, new Func<object, int>(default2.Delegate), value);
						}
						
						gr1._resources = new_resources;
						if (this.resourcesChanged != null) {
							this.resourcesChanged(this._resources);
						}
					}
					 else {
						// The same non-null precondition applies to resources.
						this.resources.Dispatch(path, value);
					}
					break;
				}
				
				default:{
					// Restores the popped key so the path is unchanged when the caller tries
					// another receiver.
					path.Push(key);
					return false;
				}
				
			}
			return true;
		}
	}
	
	
	/// <summary>
	/// The identity key parser for reputation dictionaries rebuilt in Dispatch.
	/// </summary>
	public class BattleRewardAtStake_Dispatch_711__Fun_2 : global::haxe.lang.Function {
		
		/// <summary>
		/// The arguments are base(1, 0); this class overrides the object-returning invoke rather
		/// than the double one.
		/// </summary>
		public BattleRewardAtStake_Dispatch_711__Fun_2() : base(1, 0) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// A numeric argument that arrives in the float slot is turned into a string. The
			// string Delegate then returns it unchanged.
			string Delegate = ( (  (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((string) (global::haxe.lang.Runtime.toString(__fn_float1)) )) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) )  );
			return this.Delegate(((string) (Delegate) ));
		}
		
		public string Delegate(string k) {
			return k;
		}
		
		public static global::lanvetor.evtedor.gameData.BattleRewardAtStake_Dispatch_711__Fun_2 __hx_current;
	}
	
	
	/// <summary>
	/// The value converter for reputation dictionaries rebuilt in Dispatch.
	/// </summary>
	public class BattleRewardAtStake_Dispatch_711__Fun_1 : global::haxe.lang.Function {
		
		public BattleRewardAtStake_Dispatch_711__Fun_1() : base(( (( 1 + 1 )) - 1 ), 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v = ( (  (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((object) (__fn_float1) )) : (__fn_dyn1) )  );
			return ((double) (this.Delegate(((object) (v) ))) );
		}
		
		
		/// <summary>
		/// Converts a raw value with the runtime int conversion. The result is then widened to
		/// double for the untyped invoke path.
		/// </summary>
		public int Delegate(object v) {
			return ((int) (global::haxe.lang.Runtime.toInt(v)) );
		}
		
		
		public static global::lanvetor.evtedor.gameData.BattleRewardAtStake_Dispatch_711__Fun_1 __hx_current;
	}
	
	
	/// <summary>
	/// The identity key parser for resources dictionaries rebuilt in Dispatch.
	/// </summary>
	public class BattleRewardAtStake_Dispatch_711__Fun_0 : global::haxe.lang.Function {
		
		public BattleRewardAtStake_Dispatch_711__Fun_0() : base(1, 0) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			string Delegate = ( (  (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((string) (global::haxe.lang.Runtime.toString(__fn_float1)) )) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) )  );
			return this.Delegate(((string) (Delegate) ));
		}
		
		public string Delegate(string k1) {
			return k1;
		}
		
		public static global::lanvetor.evtedor.gameData.BattleRewardAtStake_Dispatch_711__Fun_0 __hx_current;
	}
	
	
	/// <summary>
	/// The value converter for resources dictionaries rebuilt in Dispatch.
	/// </summary>
	public class BattleRewardAtStake_Dispatch_711__Fun : global::haxe.lang.Function {
		
		public BattleRewardAtStake_Dispatch_711__Fun() : base(( (( 1 + 1 )) - 1 ), 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v1 = ( (  (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((object) (__fn_float1) )) : (__fn_dyn1) )  );
			return ((double) (this.Delegate(((object) (v1) ))) );
		}
		
		
		public int Delegate(object v1) {
			return ((int) (global::haxe.lang.Runtime.toInt(v1)) );
		}
		
		
		public static global::lanvetor.evtedor.gameData.BattleRewardAtStake_Dispatch_711__Fun __hx_current;
	}
	
	
	/// <summary>
	/// The identity key parser the constructor uses for reputation.
	/// </summary>
	public class BattleRewardAtStake_new_711__Fun_2 : global::haxe.lang.Function {
		
		public BattleRewardAtStake_new_711__Fun_2() : base(1, 0) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			string Delegate = ( (  (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((string) (global::haxe.lang.Runtime.toString(__fn_float1)) )) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) )  );
			return this.Delegate(((string) (Delegate) ));
		}
		
		public string Delegate(string k) {
			return k;
		}
		
		public static global::lanvetor.evtedor.gameData.BattleRewardAtStake_new_711__Fun_2 __hx_current;
	}
	
	
	/// <summary>
	/// The value converter the constructor uses for reputation.
	/// </summary>
	public class BattleRewardAtStake_new_711__Fun_1 : global::haxe.lang.Function {
		
		public BattleRewardAtStake_new_711__Fun_1() : base(( (( 1 + 1 )) - 1 ), 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v = ( (  (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((object) (__fn_float1) )) : (__fn_dyn1) )  );
			return ((double) (this.Delegate(((object) (v) ))) );
		}
		
		
		public int Delegate(object v) {
			return ((int) (global::haxe.lang.Runtime.toInt(v)) );
		}
		
		
		public static global::lanvetor.evtedor.gameData.BattleRewardAtStake_new_711__Fun_1 __hx_current;
	}
	
	
	/// <summary>
	/// The identity key parser the constructor uses for resources.
	/// </summary>
	public class BattleRewardAtStake_new_711__Fun_0 : global::haxe.lang.Function {
		
		public BattleRewardAtStake_new_711__Fun_0() : base(1, 0) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			string Delegate = ( (  (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((string) (global::haxe.lang.Runtime.toString(__fn_float1)) )) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) )  );
			return this.Delegate(((string) (Delegate) ));
		}
		
		public string Delegate(string k1) {
			return k1;
		}
		
		public static global::lanvetor.evtedor.gameData.BattleRewardAtStake_new_711__Fun_0 __hx_current;
	}
	
	
	/// <summary>
	/// The value converter the constructor uses for resources.
	/// </summary>
	public class BattleRewardAtStake_new_711__Fun : global::haxe.lang.Function {
		
		public BattleRewardAtStake_new_711__Fun() : base(( (( 1 + 1 )) - 1 ), 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v1 = ( (  (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((object) (__fn_float1) )) : (__fn_dyn1) )  );
			return ((double) (this.Delegate(((object) (v1) ))) );
		}
		
		
		public int Delegate(object v1) {
			return ((int) (global::haxe.lang.Runtime.toInt(v1)) );
		}
		
		
		public static global::lanvetor.evtedor.gameData.BattleRewardAtStake_new_711__Fun __hx_current;
	}
}
