/*
 * Holds one clan member's data, built from a dynamic object and then kept current by path-based
 * change notifications. The constructor copies each field out of the source object. Optional
 * fields stay null when absent. Level, rating, role and userId are read every time. After that,
 * Dispatch takes a stack of field names plus a new value. It writes the named field and raises
 * that field's Changed event, or passes a deeper path on to one of the two dictionary fields.
 * Public properties are read-only, so in this class the backing fields change only through the
 * constructor and Dispatch.
 */
namespace lanvetor.evtedor.clanData {
	/// <summary>
	/// Implements IDispatcher, so a parent can offer a change to this object and fall back to other
	/// handling when Dispatch returns false.
	/// </summary>
	public class ClanMember : IDispatcher {
		/// <summary>
		/// The value argument is any object the haxe runtime can read fields from by name, such as
		/// an anonymous structure decoded from data.
		/// </summary>
		public ClanMember(object value) {
			// The optional fields follow the same pattern: they are read only when
			// Reflect.hasField reports them. Otherwise the nullable backing field keeps its
			// default of null, and the dictionary fields likewise stay null.
			if (haxe.root.Reflect.hasField(value, "clanHeroBoostConsumables")) {
				// The two function objects are created once and cached in their static
				// __hx_current fields through ??, so every instance reuses them. The first one
				// passes keys through as strings and the second converts values with
				// Runtime.toInt.
				this._clanHeroBoostConsumables = new DispatchingDictionary<string, int, int?>((ClanMember_new_711__Fun_2.__hx_current ?? (ClanMember_new_711__Fun_2.__hx_current = new ClanMember_new_711__Fun_2())).Delegate, (ClanMember_new_711__Fun_1.__hx_current ?? (ClanMember_new_711__Fun_1.__hx_current = new ClanMember_new_711__Fun_1())).Delegate, ((object) (((global::haxe.lang.Runtime.getField(value, "clanHeroBoostConsumables", 1256907549, true))) )));
			}
			
			if (haxe.root.Reflect.hasField(value, "creationTime")) {
				this._creationTime = ((double?) (global::haxe.lang.Runtime.toDouble(((object) (((global::haxe.lang.Runtime.getField(value, "creationTime", 60652492, true)))) ))) );
			}
			
			if (haxe.root.Reflect.hasField(value, "damageCount")) {
				this._damageCount = ((double?) (global::haxe.lang.Runtime.toDouble(((object) (((global::haxe.lang.Runtime.getField(value, "damageCount", 717173216, true)))) ))) );
			}
			
			if (haxe.root.Reflect.hasField(value, "donateCount")) {
				this._donateCount = new DispatchingDictionary<string, int, int?>((ClanMember_new_711__Fun_0.__hx_current ?? (ClanMember_new_711__Fun_0.__hx_current = new ClanMember_new_711__Fun_0())).Delegate, (ClanMember_new_711__Fun.__hx_current ?? (ClanMember_new_711__Fun.__hx_current = new ClanMember_new_711__Fun())).Delegate, ((object) (((global::haxe.lang.Runtime.getField(value, "donateCount", 509227232, true))) )));
			}
			
			// There is no hasField check, so the source must carry level and rating. The double
			// from getField_f is truncated toward zero by the int cast; for example, 7.9 becomes
			// 7.
			this._level = ((int) (((double) (global::haxe.lang.Runtime.getField_f(value, "level", 1919096196, true)) )) );
			this._rating = ((int) (((double) (global::haxe.lang.Runtime.getField_f(value, "rating", 998913053, true)) )) );
			// Role and userId are also read unconditionally, through Runtime.toString.
			this._role = global::haxe.lang.Runtime.toString(((object) (((global::haxe.lang.Runtime.getField(value, "role", 1269754742, true)))) ));
			if (haxe.root.Reflect.hasField(value, "skipHeadhunting")) {
				this._skipHeadhunting = ((bool?) (global::haxe.lang.Runtime.toBool(((object) (((global::haxe.lang.Runtime.getField(value, "skipHeadhunting", 1540681936, true)))) ))) );
			}
			
			if (haxe.root.Reflect.hasField(value, "skipWarsState")) {
				this._skipWarsState = global::haxe.lang.Runtime.toString(((object) (((global::haxe.lang.Runtime.getField(value, "skipWarsState", 1061410119, true)))) ));
			}
			
			if (haxe.root.Reflect.hasField(value, "speedupCount")) {
				this._speedupCount = ((double?) (global::haxe.lang.Runtime.toDouble(((object) (((global::haxe.lang.Runtime.getField(value, "speedupCount", 2138692557, true)))) ))) );
			}
			
			this._userId = global::haxe.lang.Runtime.toString(((object) (((global::haxe.lang.Runtime.getField(value, "userId", 1106197254, true)))) ));
		}
		
		
		#region userId
		/// <summary>
		/// Raised by Dispatch after _userId is assigned, with the new value as argument.
		/// </summary>
		public event System.Action<string> userIdChanged;
		protected string _userId;
		
		/// <summary>
		/// The getter goes through the protected _get_userId, which is the same shape every
		/// property below uses.
		/// </summary>
		public string userId {
			 get { return ((string) (this._get_userId()) ); }
		}
		
		protected string _get_userId() {
			return this._userId;
		}
		
		/// <summary>
		/// Consumes the top name on the path stack, which names a field of this object. If nothing
		/// remains below it, the field is replaced by value and its Changed event fires. If names
		/// remain, the two dictionary fields forward the rest of the path, and the scalar fields
		/// throw. An unrecognised name is pushed back and false is returned, leaving the stack as
		/// it arrived. For example, with "donateCount" on top and one key beneath it, the key is
		/// forwarded to donateCount.Dispatch.
		/// </summary>
		public virtual   bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			string field = path.Pop();
			// True when deeper names are left after the pop, meaning the change targets something
			// inside this field rather than the field itself.
			bool nextPath = ((int) (path.Count) ) > ((int) (0) );
			if (field == "clanHeroBoostConsumables") {
				if ((!( nextPath ))) {
					// A null value clears the dictionary to null. Any other value builds a fresh
					// dictionary from it, so the whole map is replaced, not merged.
					this._clanHeroBoostConsumables = ( (value == default(object)) ? (default(DispatchingDictionary<string, int, int?>)) : (new DispatchingDictionary<string, int, int?>((ClanMember_Dispatch_711__Fun_2.__hx_current ?? (ClanMember_Dispatch_711__Fun_2.__hx_current = new ClanMember_Dispatch_711__Fun_2())).Delegate, (ClanMember_Dispatch_711__Fun_1.__hx_current ?? (ClanMember_Dispatch_711__Fun_1.__hx_current = new ClanMember_Dispatch_711__Fun_1())).Delegate, ((object) (((value))) ))) );
					// The event fires after assignment, so handlers that read the property see the
					// new dictionary. It fires even when the incoming value equals the old one,
					// because nothing compares them.
					if (( this.clanHeroBoostConsumablesChanged != default(System.Action<DispatchingDictionary<string, int, int?>>) )) {
						this.clanHeroBoostConsumablesChanged(this._clanHeroBoostConsumables);
					}
					
				}
				 else  {
					// Nested changes go into the existing dictionary, which is read here without a
					// null check, so it must already exist. Its Dispatch result is not checked,
					// and this method still returns true.
					this.clanHeroBoostConsumables.Dispatch(path, ((object) (((value))) ));
				}
				
			}
			 else {
				if (field == "creationTime") {
					if ((!( nextPath ))) {
						this._creationTime = ( (value == default(object)) ? (default(double?)) : (((double?) (global::haxe.lang.Runtime.toDouble(((object) (((value))) ))) )) );
						if (( this.creationTimeChanged != default(System.Action<double?>) )) {
							this.creationTimeChanged(this._creationTime);
						}
						
					}
					 else  {
						// Scalar fields have no inner structure, so any path that goes deeper than
						// the field name is rejected with an exception.
						throw new global::System.Exception("Invalid change dispatch: creationTime");
					}
					
				}
				 else {
					if (field == "damageCount") {
						if ((!( nextPath ))) {
							this._damageCount = ( (value == default(object)) ? (default(double?)) : (((double?) (global::haxe.lang.Runtime.toDouble(((object) (((value))) ))) )) );
							if (( this.damageCountChanged != default(System.Action<double?>) )) {
								this.damageCountChanged(this._damageCount);
							}
							
						}
						 else  {
							throw new global::System.Exception("Invalid change dispatch: damageCount");
						}
						
					}
					 else {
						if (field == "donateCount") {
							if ((!( nextPath ))) {
								// Same rule as clanHeroBoostConsumables: null clears the field,
								// and anything else becomes a new dictionary built with the cached
								// Dispatch-side converters.
								this._donateCount = ( (value == default(object)) ? (default(DispatchingDictionary<string, int, int?>)) : (new DispatchingDictionary<string, int, int?>((ClanMember_Dispatch_711__Fun_0.__hx_current ?? (ClanMember_Dispatch_711__Fun_0.__hx_current = new ClanMember_Dispatch_711__Fun_0())).Delegate, (ClanMember_Dispatch_711__Fun.__hx_current ?? (ClanMember_Dispatch_711__Fun.__hx_current = new ClanMember_Dispatch_711__Fun())).Delegate, ((object) (((value))) ))) );
								if (( this.donateCountChanged != default(System.Action<DispatchingDictionary<string, int, int?>>) )) {
									this.donateCountChanged(this._donateCount);
								}
								
							}
							 else  {
								this.donateCount.Dispatch(path, ((object) (((value))) ));
							}
							
						}
						 else {
							if (field == "level") {
								if ((!( nextPath ))) {
									// Unlike the nullable fields, level, rating, role and userId
									// are not checked for null before conversion.
									this._level = global::haxe.lang.Runtime.toInt(((object) (((value))) ));
									if (( this.levelChanged != default(System.Action<int>) )) {
										this.levelChanged(this._level);
									}
									
								}
								 else  {
									throw new global::System.Exception("Invalid change dispatch: level");
								}
								
							}
							 else {
								if (field == "rating") {
									if ((!( nextPath ))) {
										this._rating = global::haxe.lang.Runtime.toInt(((object) (((value))) ));
										if (( this.ratingChanged != default(System.Action<int>) )) {
											this.ratingChanged(this._rating);
										}
										
									}
									 else  {
										throw new global::System.Exception("Invalid change dispatch: rating");
									}
									
								}
								 else {
									if (field == "role") {
										if ((!( nextPath ))) {
											this._role = global::haxe.lang.Runtime.toString(((object) (((value))) ));
											if (( this.roleChanged != default(System.Action<string>) )) {
												this.roleChanged(this._role);
											}
											
										}
										 else  {
											throw new global::System.Exception("Invalid change dispatch: role");
										}
										
									}
									 else {
										if (field == "skipHeadhunting") {
											if ((!( nextPath ))) {
												// Null clears the flag to null. Otherwise
												// Runtime.toBool converts the value, so a cleared
												// flag can be told apart from false.
												this._skipHeadhunting = ( (value == default(object)) ? (default(bool?)) : (((bool?) (global::haxe.lang.Runtime.toBool(((object) (((value))) ))) )) );
												if (( this.skipHeadhuntingChanged != default(System.Action<bool?>) )) {
													this.skipHeadhuntingChanged(this._skipHeadhunting);
												}
												
											}
											 else  {
												throw new global::System.Exception("Invalid change dispatch: skipHeadhunting");
											}
											
										}
										 else {
											if (field == "skipWarsState") {
												if ((!( nextPath ))) {
													this._skipWarsState = ( (value == default(object)) ? (default(string)) : (global::haxe.lang.Runtime.toString(((object) (((value))) ))) );
													if (( this.skipWarsStateChanged != default(System.Action<string>) )) {
														this.skipWarsStateChanged(this._skipWarsState);
													}
													
												}
												 else  {
													throw new global::System.Exception("Invalid change dispatch: skipWarsState");
												}
												
											}
											 else {
												if (field == "speedupCount") {
													if ((!( nextPath ))) {
														this._speedupCount = ( (value == default(object)) ? (default(double?)) : (((double?) (global::haxe.lang.Runtime.toDouble(((object) (((value))) ))) )) );
														if (( this.speedupCountChanged != default(System.Action<double?>) )) {
															this.speedupCountChanged(this._speedupCount);
														}
														
													}
													 else  {
														throw new global::System.Exception("Invalid change dispatch: speedupCount");
													}
													
												}
												 else {
													if (field == "userId") {
														if ((!( nextPath ))) {
															this._userId = global::haxe.lang.Runtime.toString(((object) (((value))) ));
															if (( this.userIdChanged != default(System.Action<string>) )) {
																this.userIdChanged(this._userId);
															}
															
														}
														 else  {
															throw new global::System.Exception("Invalid change dispatch: userId");
														}
														
													}
													 else {
														// Putting the name back restores the stack, so the
														// caller can offer the same path to another handler.
														path.Push(field);
														return ((bool) (false) );
													}
													
												}
												
											}
											
										}
										
									}
									
								}
								
							}
							
						}
						
					}
					
				}
				
			}
			
			// Reached on every handled branch, including forwarded dictionary changes.
			return ((bool) (true) );
		}
		#endregion
		
		
		#region speedupCount
		/// <summary>
		/// Handlers get null when a change sets the count to null, so they must handle a missing
		/// value.
		/// </summary>
		public event System.Action<double?> speedupCountChanged;
		protected double? _speedupCount;
		
		public double? speedupCount {
			 get { return ((double?) (this._get_speedupCount()) ); }
		}
		
		protected double? _get_speedupCount() {
			return this._speedupCount;
		}
		#endregion
		
		
		#region skipWarsState
		/// <summary>
		/// The argument is null when the state was cleared through Dispatch or was missing at
		/// construction.
		/// </summary>
		public event System.Action<string> skipWarsStateChanged;
		protected string _skipWarsState;
		
		public string skipWarsState {
			 get { return ((string) (this._get_skipWarsState()) ); }
		}
		
		protected string _get_skipWarsState() {
			return this._skipWarsState;
		}
		#endregion
		
		
		#region skipHeadhunting
		public event System.Action<bool?> skipHeadhuntingChanged;
		protected bool? _skipHeadhunting;
		
		public bool? skipHeadhunting {
			 get { return ((bool?) (this._get_skipHeadhunting()) ); }
		}
		
		protected bool? _get_skipHeadhunting() {
			return this._skipHeadhunting;
		}
		#endregion
		
		
		#region role
		public event System.Action<string> roleChanged;
		protected string _role;
		
		public string role {
			 get { return ((string) (this._get_role()) ); }
		}
		
		protected string _get_role() {
			return this._role;
		}
		#endregion
		
		
		#region rating
		public event System.Action<int> ratingChanged;
		/// <summary>
		/// Always holds a number, never null, because the constructor requires it and Dispatch
		/// converts every value with toInt.
		/// </summary>
		protected int _rating;
		
		public int rating {
			 get { return ((int) (this._get_rating()) ); }
		}
		
		protected int _get_rating() {
			return this._rating;
		}
		#endregion
		
		
		#region level
		public event System.Action<int> levelChanged;
		protected int _level;
		
		public int level {
			 get { return ((int) (this._get_level()) ); }
		}
		
		protected int _get_level() {
			return this._level;
		}
		#endregion
		
		
		#region donateCount
		/// <summary>
		/// Handlers receive the newly built dictionary instance, or null. References taken earlier
		/// still point to the replaced one.
		/// </summary>
		public event System.Action<DispatchingDictionary<string, int, int?>> donateCountChanged;
		protected DispatchingDictionary<string, int, int?> _donateCount;
		
		public DispatchingDictionary<string, int, int?> donateCount {
			 get { return ((DispatchingDictionary<string, int, int?>) (this._get_donateCount()) ); }
		}
		
		protected DispatchingDictionary<string, int, int?> _get_donateCount() {
			return this._donateCount;
		}
		#endregion
		
		
		#region damageCount
		public event System.Action<double?> damageCountChanged;
		protected double? _damageCount;
		
		public double? damageCount {
			 get { return ((double?) (this._get_damageCount()) ); }
		}
		
		protected double? _get_damageCount() {
			return this._damageCount;
		}
		#endregion
		
		
		#region creationTime
		public event System.Action<double?> creationTimeChanged;
		protected double? _creationTime;
		
		public double? creationTime {
			 get { return ((double?) (this._get_creationTime()) ); }
		}
		
		protected double? _get_creationTime() {
			return this._creationTime;
		}
		#endregion
		
		
		#region clanHeroBoostConsumables
		/// <summary>
		/// Fires only when the whole dictionary is replaced. Changes forwarded into the dictionary
		/// do not raise it.
		/// </summary>
		public event System.Action<DispatchingDictionary<string, int, int?>> clanHeroBoostConsumablesChanged;
		protected DispatchingDictionary<string, int, int?> _clanHeroBoostConsumables;
		
		public DispatchingDictionary<string, int, int?> clanHeroBoostConsumables {
			 get { return ((DispatchingDictionary<string, int, int?>) (this._get_clanHeroBoostConsumables()) ); }
		}
		
		protected DispatchingDictionary<string, int, int?> _get_clanHeroBoostConsumables() {
			return this._clanHeroBoostConsumables;
		}
		#endregion
	}
	
	
	/// <summary>
	/// Key converter for clanHeroBoostConsumables in Dispatch. It returns each key unchanged as a
	/// string.
	/// </summary>
	public class ClanMember_Dispatch_711__Fun_2 : global::haxe.lang.Function {
		public static ClanMember_Dispatch_711__Fun_2 __hx_current;
		
		/// <summary>
		/// Arity 1; the second argument selects the object-returning invoke path that this class
		/// overrides.
		/// </summary>
		public ClanMember_Dispatch_711__Fun_2() : base(1, 0) {
		}
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// When __fn_dyn1 is the runtime's undefined marker, the argument arrived in the double
			// slot, so the number is converted to a string instead.
			string key = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return this.Delegate(key);
		}
		
		public string Delegate(string k) {
			return k;
		}
	}
	
	
	/// <summary>
	/// Value converter for clanHeroBoostConsumables in Dispatch. It turns each raw value into an
	/// int.
	/// </summary>
	public class ClanMember_Dispatch_711__Fun_1 : global::haxe.lang.Function {
		public static ClanMember_Dispatch_711__Fun_1 __hx_current;
		
		/// <summary>
		/// The second argument 1 selects the double-returning invoke path, so the int result is
		/// widened to double on return.
		/// </summary>
		public ClanMember_Dispatch_711__Fun_1() : base(1, 1) {
		}
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// Reboxes a number that arrived in the double slot so that Delegate always receives an
			// object.
			object item = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? (((object) (__fn_float1) )) : (__fn_dyn1) );
			return this.Delegate(item);
		}
		
		public int Delegate(object v) {
			// Runtime.toInt performs the actual conversion, so whatever it does with fractional
			// values also applies here.
			return global::haxe.lang.Runtime.toInt(v);
		}
	}
	
	
	/// <summary>
	/// Key converter for donateCount in Dispatch, behaving the same as
	/// ClanMember_Dispatch_711__Fun_2.
	/// </summary>
	public class ClanMember_Dispatch_711__Fun_0 : global::haxe.lang.Function {
		public static ClanMember_Dispatch_711__Fun_0 __hx_current;
		
		public ClanMember_Dispatch_711__Fun_0() : base(1, 0) {
		}
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			string key = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return this.Delegate(key);
		}
		
		public string Delegate(string k1) {
			return k1;
		}
	}
	
	
	/// <summary>
	/// Value converter for donateCount in Dispatch, behaving the same as
	/// ClanMember_Dispatch_711__Fun_1.
	/// </summary>
	public class ClanMember_Dispatch_711__Fun : global::haxe.lang.Function {
		public static ClanMember_Dispatch_711__Fun __hx_current;
		
		public ClanMember_Dispatch_711__Fun() : base(1, 1) {
		}
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object item = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? (((object) (__fn_float1) )) : (__fn_dyn1) );
			return this.Delegate(item);
		}
		
		public int Delegate(object v1) {
			return global::haxe.lang.Runtime.toInt(v1);
		}
	}
	
	
	/// <summary>
	/// Constructor-side key converter for clanHeroBoostConsumables. It is kept as its own cached
	/// instance but behaves like the Dispatch one.
	/// </summary>
	public class ClanMember_new_711__Fun_2 : global::haxe.lang.Function {
		public static ClanMember_new_711__Fun_2 __hx_current;
		
		public ClanMember_new_711__Fun_2() : base(1, 0) {
		}
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			string key = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return this.Delegate(key);
		}
		
		public string Delegate(string k) {
			return k;
		}
	}
	
	
	/// <summary>
	/// Constructor-side value converter for clanHeroBoostConsumables, converting with
	/// Runtime.toInt.
	/// </summary>
	public class ClanMember_new_711__Fun_1 : global::haxe.lang.Function {
		public static ClanMember_new_711__Fun_1 __hx_current;
		
		public ClanMember_new_711__Fun_1() : base(1, 1) {
		}
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object item = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? (((object) (__fn_float1) )) : (__fn_dyn1) );
			return this.Delegate(item);
		}
		
		public int Delegate(object v) {
			return global::haxe.lang.Runtime.toInt(v);
		}
	}
	
	
	/// <summary>
	/// Constructor-side key converter for donateCount, which passes keys through as strings.
	/// </summary>
	public class ClanMember_new_711__Fun_0 : global::haxe.lang.Function {
		public static ClanMember_new_711__Fun_0 __hx_current;
		
		public ClanMember_new_711__Fun_0() : base(1, 0) {
		}
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			string key = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return this.Delegate(key);
		}
		
		public string Delegate(string k1) {
			return k1;
		}
	}
	
	
	/// <summary>
	/// Constructor-side value converter for donateCount, which converts values with Runtime.toInt.
	/// </summary>
	public class ClanMember_new_711__Fun : global::haxe.lang.Function {
		public static ClanMember_new_711__Fun __hx_current;
		
		public ClanMember_new_711__Fun() : base(1, 1) {
		}
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object item = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? (((object) (__fn_float1) )) : (__fn_dyn1) );
			return this.Delegate(item);
		}
		
		public int Delegate(object v1) {
			return global::haxe.lang.Runtime.toInt(v1);
		}
	}
}
