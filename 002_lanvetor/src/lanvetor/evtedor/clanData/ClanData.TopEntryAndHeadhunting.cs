/*
 * Holds clan records built from dynamic objects and keeps them current through path-based change
 * messages. Each record's constructor reads its fields by name from a dynamic value, and its
 * read-only properties expose what was stored. Dispatch pops one name from a Stack<string> path.
 * If no segments remain, it replaces the field and raises the matching event. If segments remain,
 * it either throws for plain fields or forwards the rest of the path to a nested dispatcher. An
 * unknown name is pushed back and Dispatch returns false. Small function classes each keep one
 * lazily created instance in __hx_current and act as key and value converters for
 * DispatchingDictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using haxe.lang;

namespace lanvetor.evtedor.clanData {
	/// <summary>
	/// One-argument function object whose Delegate turns a dynamic value into a
	/// DispatchingDictionary with string keys and int values. __hx_invoke1_o is the untyped entry
	/// point that unpacks its argument and forwards it to Delegate.
	/// </summary>
	public class ClanDataBase_new_711__Fun : haxe.lang.Function {
		
		/// <summary>
		/// Shared instance that stays null until a caller first checks it and assigns a new one.
		/// Later callers reuse it, so every converter delegate binds to the same object.
		/// </summary>
		public static lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun __hx_current;
		
		public ClanDataBase_new_711__Fun() : base(1, 0) {
			unchecked {
			}
			
		}
		
		
		public override   global::System.Object __hx_invoke1_o(double __fn_float1, global::System.Object __fn_dyn1) {
			unchecked {
				// The argument arrives in one of two slots. When the dynamic slot holds
				// Runtime.undefined, the argument was passed as a number, so the double is boxed
				// instead; a call carrying 3 in the float slot hands Delegate a boxed 3.0.
				object v2 = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((global::System.Object) (__fn_float1) ) : __fn_dyn1 );
				return this.Delegate(v2);
				
			}
			
		}
		
		
		public DispatchingDictionary<string, int, Nullable<int>> Delegate(global::System.Object v2) {
			{
				// Both converter instances must exist before the Func delegates below are created,
				// because binding a delegate to a method of a null reference fails. The null
				// checks create each instance once, and later calls reuse it.
				if (( lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_1.__hx_current == null )) {
					lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_1.__hx_current = new lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_1();
				}
				
				if (( lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_0.__hx_current == null )) {
					lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_0.__hx_current = new lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_0();
				}
				
				// Each call builds a new dictionary from v2, pairing a string-to-string key
				// function with an object-to-int value function. Nothing is cached between calls
				// apart from the two converter instances.
				return new DispatchingDictionary<string, int, Nullable<int>>(new global::System.Func<string, string>(lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_1.__hx_current.Delegate), new global::System.Func<global::System.Object, int>(lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_0.__hx_current.Delegate), ((object) (v2) ));
			}
			
		}
		
	}
	
	
}


namespace lanvetor.evtedor.clanData {
	/// <summary>
	/// One entry of a clan top list with five fields: id, logo, member count, name and rating. All
	/// five are set once from a dynamic object and afterwards change only through Dispatch, which
	/// also raises the matching Changed event.
	/// </summary>
	public class ClanDataTopEntry : IDispatcher {
		
		protected string _id;
		
		protected int _logo;
		
		protected int _memberCount;
		
		protected string _name;
		
		protected int _rating;
		
		/// <summary>
		/// Raised from Dispatch after _rating is replaced, carrying the new value. Like the other
		/// Changed events here, it fires on every dispatch of the field, even when the value equals
		/// the old one, because no comparison is made.
		/// </summary>
		public event global::System.Action<int> ratingChanged;



		
		/// <summary>
		/// All five fields are read by name from value. getField_f returns numeric fields as
		/// double, and the int cast drops the fraction toward zero, so 12.9 becomes 12 and -3.7
		/// becomes -3.
		/// </summary>
		public ClanDataTopEntry(object value) {
			unchecked {
				this._id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "id", 23515, true));
				this._logo = ((int) (global::haxe.lang.Runtime.getField_f(value, "logo", 1203216235, true)) );
				this._memberCount = ((int) (global::haxe.lang.Runtime.getField_f(value, "memberCount", 1281756181, true)) );
				this._name = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "name", 1224700491, true));
				this._rating = ((int) (global::haxe.lang.Runtime.getField_f(value, "rating", 998913053, true)) );
			}
			
		}
		
		
		/// <summary>
		/// Read-only view; the constructor sets the value and only Dispatch replaces it.
		/// </summary>
		public int rating {
			get {
				return this._get_rating();
			}
		}


		
		protected int _get_rating() {
			unchecked {
				return this._rating;
			}
			
		}


		public event global::System.Action<string> nameChanged;



		
		public string name {
			get {
				return this._get_name();
			}
		}


		
		protected string _get_name() {
			unchecked {
				return this._name;
			}
			
		}


		public event global::System.Action<int> memberCountChanged;



		
		public int memberCount {
			get {
				return this._get_memberCount();
			}
		}


		
		protected int _get_memberCount() {
			unchecked {
				return this._memberCount;
			}
			
		}


		public event global::System.Action<int> logoChanged;



		
		public int logo {
			get {
				return this._get_logo();
			}
		}


		
		protected int _get_logo() {
			unchecked {
				return this._logo;
			}
			
		}


		public event global::System.Action<string> idChanged;



		
		public string id {
			get {
				return this._get_id();
			}
		}


		
		protected string _get_id() {
			unchecked {
				return this._id;
			}
			
		}


		
		/// <summary>
		/// Applies one change whose target is described by path, with this object's property name
		/// on top. A stack holding only "rating" pops it, stores the value, raises ratingChanged
		/// and returns true. If more names lay below "rating", the change would aim inside a plain
		/// int, so it throws instead. An unknown name is pushed back and false is returned so the
		/// caller can route the change elsewhere. An empty stack makes Pop throw.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			unchecked {
				string prop = path.Pop();
				// True when more segments remain below the popped name, meaning the change targets
				// something nested inside this property rather than the property itself.
				bool local = ( ( path.Count ) > 0 );
				if (( prop == "id" )) {
					if ( ! (local) ) {
						this._id = global::haxe.lang.Runtime.toString(value);
						// An event with no subscribers is null, so it is checked before invoking.
						// The handler receives the stored, converted field, not the raw value.
						if (( this.idChanged != default(global::System.Action<string>) )) {
							this.idChanged(this._id);
						}
						
					}
					 else {
						// A thrown change leaves the stack one name shorter, because the popped
						// name is not pushed back on this path.
						throw new global::System.Exception("Invalid change dispatch: id");
					}
					
				}
				 else if (( prop == "logo" )) {
					if ( ! (local) ) {
						this._logo = global::haxe.lang.Runtime.toInt(value);
						if (( this.logoChanged != default(global::System.Action<int>) )) {
							this.logoChanged(this._logo);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: logo");
					}
					
				}
				 else if (( prop == "memberCount" )) {
					if ( ! (local) ) {
						this._memberCount = global::haxe.lang.Runtime.toInt(value);
						if (( this.memberCountChanged != default(global::System.Action<int>) )) {
							this.memberCountChanged(this._memberCount);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: memberCount");
					}
					
				}
				 else if (( prop == "name" )) {
					if ( ! (local) ) {
						this._name = global::haxe.lang.Runtime.toString(value);
						if (( this.nameChanged != default(global::System.Action<string>) )) {
							this.nameChanged(this._name);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: name");
					}
					
				}
				 else if (( prop == "rating" )) {
					if ( ! (local) ) {
						this._rating = global::haxe.lang.Runtime.toInt(value);
						if (( this.ratingChanged != default(global::System.Action<int>) )) {
							this.ratingChanged(this._rating);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: rating");
					}
					
				}
				 else {
					// Restores the popped name so the stack is unchanged for whoever tries the
					// path next.
					path.Push(prop);
					return false;
				}
				
				return true;
			}
			
		}
		
	}
	
	
}


namespace lanvetor.evtedor.clanData {
	/// <summary>
	/// State of one headhunting base: id, level, status and an optional searching time. It is built
	/// from a dynamic object and updated through Dispatch in the same way as ClanDataTopEntry.
	/// </summary>
	public class ClanHeadhuntingBaseData : IDispatcher {
		
		protected string _id;
		
		protected int _level;
		
		/// <summary>
		/// Nullable because the source may omit searchingTime; the field stays null in that case,
		/// and Dispatch can set it back to null.
		/// </summary>
		protected Nullable<double> _searchingTime;
		
		protected string _status;
		
		public event global::System.Action<string> statusChanged;



		
		/// <summary>
		/// id, level and status are read unconditionally. searchingTime is read only when
		/// Reflect.hasField reports it, so an object without that field leaves _searchingTime null
		/// instead of converting a missing value.
		/// </summary>
		public ClanHeadhuntingBaseData(object value) {
			unchecked {
				this._id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "id", 23515, true));
				this._level = ((int) (global::haxe.lang.Runtime.getField_f(value, "level", 1919096196, true)) );
				if (global::haxe.root.Reflect.hasField(value, "searchingTime")) {
					this._searchingTime = global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "searchingTime", 452180903, true));
				}
				
				this._status = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "status", 100394802, true));
			}
			
		}
		
		
		public string status {
			get {
				return this._get_status();
			}
		}


		
		protected string _get_status() {
			unchecked {
				return this._status;
			}
			
		}


		public event global::System.Action<Nullable<double>> searchingTimeChanged;



		
		/// <summary>
		/// Null when the value was never supplied or was last dispatched as null, so callers need
		/// to check HasValue before reading it.
		/// </summary>
		public Nullable<double> searchingTime {
			get {
				return this._get_searchingTime();
			}
		}


		
		protected Nullable<double> _get_searchingTime() {
			unchecked {
				return this._searchingTime;
			}
			
		}


		public event global::System.Action<int> levelChanged;



		
		public int level {
			get {
				return this._get_level();
			}
		}


		
		protected int _get_level() {
			unchecked {
				return this._level;
			}
			
		}


		public event global::System.Action<string> idChanged;



		
		public string id {
			get {
				return this._get_id();
			}
		}


		
		protected string _get_id() {
			unchecked {
				return this._id;
			}
			
		}


		
		/// <summary>
		/// Same routing as ClanDataTopEntry.Dispatch, but the recognised names are id, level,
		/// searchingTime and status. Any other name is pushed back and false is returned.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			unchecked {
				string prop = path.Pop();
				bool local = ( ( path.Count ) > 0 );
				if (( prop == "id" )) {
					if ( ! (local) ) {
						this._id = global::haxe.lang.Runtime.toString(value);
						if (( this.idChanged != default(global::System.Action<string>) )) {
							this.idChanged(this._id);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: id");
					}
					
				}
				 else if (( prop == "level" )) {
					if ( ! (local) ) {
						this._level = global::haxe.lang.Runtime.toInt(value);
						if (( this.levelChanged != default(global::System.Action<int>) )) {
							this.levelChanged(this._level);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: level");
					}
					
				}
				 else if (( prop == "searchingTime" )) {
					if ( ! (local) ) {
						this._searchingTime = ( (( value == null )) ? (default(Nullable<double>)) : (global::haxe.lang.Runtime.toDouble(value)) );
						if (( this.searchingTimeChanged != default(global::System.Action<Nullable<double>>) )) {
							this.searchingTimeChanged(this._searchingTime);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: searchingTime");
					}
					
				}
				 else if (( prop == "status" )) {
					if ( ! (local) ) {
						this._status = global::haxe.lang.Runtime.toString(value);
						if (( this.statusChanged != default(global::System.Action<string>) )) {
							this.statusChanged(this._status);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: status");
					}
					
				}
				 else {
					path.Push(prop);
					return false;
				}
				
				return true;
			}
			
		}
		
	}
	
	
}


namespace lanvetor.evtedor.clanData {
	/// <summary>
	/// Full state of a clan headhunting round: timing, points, base lists, members, rivals, chests
	/// and result. The constructor builds it from a dynamic object. Dispatch either replaces one
	/// property and raises its Changed event, or hands the rest of the path to the nested object's
	/// own Dispatch for members, result, rivalClansData and standbyBases.
	/// </summary>
	public class ClanHeadhuntingData : IDispatcher {
		
		protected int[] _activeBases;
		
		protected ClanHeadhuntingBaseData[] _bases;
		
		protected lanvetor.evtedor.defData.ClanHeadhuntingChestDef[] _chests;
		
		/// <summary>
		/// This field and the other nullable ones stay null when the source object lacks them,
		/// because the constructor reads them only behind a hasField check.
		/// </summary>
		protected Nullable<bool> _emptyMembersOnStart;
		
		protected double _endTime;
		
		protected Nullable<double> _lastPointsChangeTime;
		
		/// <summary>
		/// Always present after construction: the constructor builds it, and a whole-value dispatch
		/// replaces it with another new dictionary. Code holding the old reference should follow
		/// membersChanged to get the current one.
		/// </summary>
		protected DispatchingDictionary<string, ClanHeadhuntingMemberData, ClanHeadhuntingMemberData> _members;
		
		protected int _points;
		
		protected int _resetsCounter;
		
		/// <summary>
		/// Null until a source object or a dispatch supplies a result; nested changes under result
		/// are forwarded to this object.
		/// </summary>
		protected ClanHeadhuntingResult _result;
		
		protected Nullable<double> _rewardExpireTime;
		
		protected DispatchingDictionary<string, ClanInfo, ClanInfo> _rivalClansData;
		
		protected string _rivalGroupId;
		
		protected int[] _selectableBases;
		
		/// <summary>
		/// Int-keyed dictionary of int values built from the source's standbyBases field. Like
		/// members, it is always present after construction.
		/// </summary>
		protected DispatchingDictionary<int, int, Nullable<int>> _standbyBases;
		
		protected double _startTime;
		
		public event global::System.Action<double> startTimeChanged;



		
		public event global::System.Action<DispatchingDictionary<int, int, Nullable<int>>> standbyBasesChanged;



		
		public event global::System.Action<int[]> selectableBasesChanged;



		
		public event global::System.Action<string> rivalGroupIdChanged;



		
		public event global::System.Action<DispatchingDictionary<string, ClanInfo, ClanInfo>> rivalClansDataChanged;



		
		public event global::System.Action<Nullable<double>> rewardExpireTimeChanged;



		
		public event global::System.Action<global::lanvetor.evtedor.clanData.ClanHeadhuntingResult> resultChanged;



		
		public event global::System.Action<int> resetsCounterChanged;



		
		public event global::System.Action<int> pointsChanged;



		
		public event global::System.Action<DispatchingDictionary<string, ClanHeadhuntingMemberData, ClanHeadhuntingMemberData>> membersChanged;



		
		public event global::System.Action<Nullable<double>> lastPointsChangeTimeChanged;



		
		public event global::System.Action<double> endTimeChanged;



		
		public event global::System.Action<Nullable<bool>> emptyMembersOnStartChanged;



		
		public event global::System.Action<lanvetor.evtedor.defData.ClanHeadhuntingChestDef[]> chestsChanged;



		
		public event global::System.Action<lanvetor.evtedor.clanData.ClanHeadhuntingBaseData[]> basesChanged;



		
		public event global::System.Action<int[]> activeBasesChanged;



		
		/// <summary>
		/// Reads activeBases, bases, endTime, members, points, resetsCounter, selectableBases,
		/// standbyBases and startTime unconditionally. It reads chests, emptyMembersOnStart,
		/// lastPointsChangeTime, result, rewardExpireTime, rivalClansData and rivalGroupId only
		/// when hasField finds them.
		/// </summary>
		public ClanHeadhuntingData(object value) {
			unchecked {
				global::haxe.root.Array @__hx_arr = ( (global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "activeBases", 167716764, true)) );
				int __hx_len = @__hx_arr.length;
				int[] __hx_valueArr = new int[__hx_len];
				// The post-decrement loop fills the array from the last index down. For length 3
				// it writes indexes 2, 1 and 0, stopping once the counter reaches 0; a length of 0
				// leaves an empty array.
				while (( (__hx_len--) > 0 )) {
					__hx_valueArr[__hx_len] = global::haxe.lang.Runtime.toInt(@__hx_arr.__get(__hx_len));
				}
				
				this._activeBases = __hx_valueArr;
				global::haxe.root.Array baseArr = ( (global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "bases", 767174466, true)) );
				int len = baseArr.length;
				global::lanvetor.evtedor.clanData.ClanHeadhuntingBaseData[] val = new global::lanvetor.evtedor.clanData.ClanHeadhuntingBaseData[len];
				while (( (len--) > 0 )) {
					// Each element becomes its own ClanHeadhuntingBaseData, so the base objects
					// are new instances built from the source elements.
					val[len] = new global::lanvetor.evtedor.clanData.ClanHeadhuntingBaseData(baseArr.__get(len));
				}
				
				this._bases = val;
				if (global::haxe.root.Reflect.hasField(value, "chests")) {
					global::haxe.root.Array chestArr = ( (global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "chests", 974865042, true)) );
					int len1 = chestArr.length;
					global::lanvetor.evtedor.defData.ClanHeadhuntingChestDef[] val1 = new global::lanvetor.evtedor.defData.ClanHeadhuntingChestDef[len1];
					while (( (len1--) > 0 )) {
						val1[len1] = new global::lanvetor.evtedor.defData.ClanHeadhuntingChestDef(chestArr.__get(len1));
					}
					
					this._chests = val1;
				}
				
				if (global::haxe.root.Reflect.hasField(value, "emptyMembersOnStart")) {
					this._emptyMembersOnStart = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "emptyMembersOnStart", 386045527, true));
				}
				
				// endTime and startTime are kept as doubles straight from getField_f, with no int
				// cast, so fractions survive.
				this._endTime = global::haxe.lang.Runtime.getField_f(value, "endTime", 790726024, true);
				if (global::haxe.root.Reflect.hasField(value, "lastPointsChangeTime")) {
					this._lastPointsChangeTime = global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "lastPointsChangeTime", 744272918, true));
				}
				
				// Converter instances are created before the Func delegates that bind to their
				// Delegate methods, because a delegate cannot be bound to a method on a null
				// reference.
				if (( lanvetor.evtedor.clanData.ClanHeadhuntingData_new_711__Fun_4.__hx_current == null )) {
					lanvetor.evtedor.clanData.ClanHeadhuntingData_new_711__Fun_4.__hx_current = new lanvetor.evtedor.clanData.ClanHeadhuntingData_new_711__Fun_4();
				}
				
				if (( lanvetor.evtedor.clanData.ClanHeadhuntingData_new_711__Fun_3.__hx_current == null )) {
					lanvetor.evtedor.clanData.ClanHeadhuntingData_new_711__Fun_3.__hx_current = new lanvetor.evtedor.clanData.ClanHeadhuntingData_new_711__Fun_3();
				}
				
				// The dictionary receives a string key function, an
				// object-to-ClanHeadhuntingMemberData value function and the raw members value to
				// build from.
				this._members = new global::lanvetor.DispatchingDictionary<string, ClanHeadhuntingMemberData, ClanHeadhuntingMemberData>(new global::System.Func<string, string>(lanvetor.evtedor.clanData.ClanHeadhuntingData_new_711__Fun_4.__hx_current.Delegate), new global::System.Func<global::System.Object, global::lanvetor.evtedor.clanData.ClanHeadhuntingMemberData>(lanvetor.evtedor.clanData.ClanHeadhuntingData_new_711__Fun_3.__hx_current.Delegate), global::haxe.lang.Runtime.getField(value, "members", 443559129, true));
				// points and resetsCounter are truncated to int like the numeric fields of the
				// other records, so 7.8 becomes 7.
				this._points = ((int) (global::haxe.lang.Runtime.getField_f(value, "points", 1999508003, true)) );
				this._resetsCounter = ((int) (global::haxe.lang.Runtime.getField_f(value, "resetsCounter", 1933659032, true)) );
				if (global::haxe.root.Reflect.hasField(value, "result")) {
					this._result = new global::lanvetor.evtedor.clanData.ClanHeadhuntingResult(global::haxe.lang.Runtime.getField(value, "result", 142895325, true));
				}
				
				if (global::haxe.root.Reflect.hasField(value, "rewardExpireTime")) {
					this._rewardExpireTime = global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "rewardExpireTime", 1123235803, true));
				}
				
				// The rivalClansData converter instances are created only when the field is
				// present, since nothing else in the constructor uses them.
				if (global::haxe.root.Reflect.hasField(value, "rivalClansData")) {
					if (( lanvetor.evtedor.clanData.ClanHeadhuntingData_new_711__Fun_2.__hx_current == null )) {
						lanvetor.evtedor.clanData.ClanHeadhuntingData_new_711__Fun_2.__hx_current = new lanvetor.evtedor.clanData.ClanHeadhuntingData_new_711__Fun_2();
					}
					
					if (( lanvetor.evtedor.clanData.ClanHeadhuntingData_new_711__Fun_1.__hx_current == null )) {
						lanvetor.evtedor.clanData.ClanHeadhuntingData_new_711__Fun_1.__hx_current = new lanvetor.evtedor.clanData.ClanHeadhuntingData_new_711__Fun_1();
					}
					
					this._rivalClansData = new global::lanvetor.DispatchingDictionary<string, ClanInfo, ClanInfo>(new global::System.Func<string, string>(lanvetor.evtedor.clanData.ClanHeadhuntingData_new_711__Fun_2.__hx_current.Delegate), new global::System.Func<global::System.Object, global::lanvetor.evtedor.clanData.ClanInfo>(lanvetor.evtedor.clanData.ClanHeadhuntingData_new_711__Fun_1.__hx_current.Delegate), global::haxe.lang.Runtime.getField(value, "rivalClansData", 112975805, true));
				}
				
				if (global::haxe.root.Reflect.hasField(value, "rivalGroupId")) {
					this._rivalGroupId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "rivalGroupId", 668313232, true));
				}
				
				global::haxe.root.Array @__hx_arr1 = ( (global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "selectableBases", 296829132, true)) );
				int __hx_len1 = @__hx_arr1.length;
				int[] __hx_valueArr1 = new int[__hx_len1];
				while (( (__hx_len1--) > 0 )) {
					__hx_valueArr1[__hx_len1] = global::haxe.lang.Runtime.toInt(@__hx_arr1.__get(__hx_len1));
				}
				
				this._selectableBases = __hx_valueArr1;
				if (( lanvetor.evtedor.clanData.ClanHeadhuntingData_new_711__Fun_0.__hx_current == null )) {
					lanvetor.evtedor.clanData.ClanHeadhuntingData_new_711__Fun_0.__hx_current = new lanvetor.evtedor.clanData.ClanHeadhuntingData_new_711__Fun_0();
				}
				
				if (( lanvetor.evtedor.clanData.ClanHeadhuntingData_new_711__Fun.__hx_current == null )) {
					lanvetor.evtedor.clanData.ClanHeadhuntingData_new_711__Fun.__hx_current = new lanvetor.evtedor.clanData.ClanHeadhuntingData_new_711__Fun();
				}
				
				// Unlike members, the key function here maps a string to an int, matching the int
				// key type of standbyBases.
				this._standbyBases = new global::lanvetor.DispatchingDictionary<int, int, Nullable<int>>(new global::System.Func<string, int>(lanvetor.evtedor.clanData.ClanHeadhuntingData_new_711__Fun_0.__hx_current.Delegate), new global::System.Func<global::System.Object, int>(lanvetor.evtedor.clanData.ClanHeadhuntingData_new_711__Fun.__hx_current.Delegate), global::haxe.lang.Runtime.getField(value, "standbyBases", 1388030933, true));
				this._startTime = global::haxe.lang.Runtime.getField_f(value, "startTime", 99632527, true);
			}
			
		}


		
		public double startTime {
			get {
				return this._get_startTime();
			}
		}


		
		protected double _get_startTime() {
			unchecked {
				return this._startTime;
			}
			
		}


		public DispatchingDictionary<int, int, Nullable<int>> standbyBases {
			get {
				return this._get_standbyBases();
			}
		}


		
		protected DispatchingDictionary<int, int, Nullable<int>> _get_standbyBases() {
			unchecked {
				return this._standbyBases;
			}
			
		}


		public int[] selectableBases {
			get {
				return this._get_selectableBases();
			}
		}


		
		protected int[] _get_selectableBases() {
			unchecked {
				return this._selectableBases;
			}
			
		}


		public string rivalGroupId {
			get {
				return this._get_rivalGroupId();
			}
		}


		
		protected string _get_rivalGroupId() {
			unchecked {
				return this._rivalGroupId;
			}
			
		}


		public DispatchingDictionary<string, ClanInfo, ClanInfo> rivalClansData {
			get {
				return this._get_rivalClansData();
			}
		}


		
		protected DispatchingDictionary<string, ClanInfo, ClanInfo> _get_rivalClansData() {
			unchecked {
				return this._rivalClansData;
			}
			
		}


		public Nullable<double> rewardExpireTime {
			get {
				return this._get_rewardExpireTime();
			}
		}


		
		protected Nullable<double> _get_rewardExpireTime() {
			unchecked {
				return this._rewardExpireTime;
			}
			
		}


		public global::lanvetor.evtedor.clanData.ClanHeadhuntingResult result {
			get {
				return this._get_result();
			}
		}


		
		protected global::lanvetor.evtedor.clanData.ClanHeadhuntingResult _get_result() {
			unchecked {
				return this._result;
			}
			
		}


		public int resetsCounter {
			get {
				return this._get_resetsCounter();
			}
		}


		
		protected int _get_resetsCounter() {
			unchecked {
				return this._resetsCounter;
			}
			
		}


		public int points {
			get {
				return this._get_points();
			}
		}


		
		protected int _get_points() {
			unchecked {
				return this._points;
			}
			
		}


		public DispatchingDictionary<string, ClanHeadhuntingMemberData, ClanHeadhuntingMemberData> members {
			get {
				return this._get_members();
			}
		}


		
		protected DispatchingDictionary<string, ClanHeadhuntingMemberData, ClanHeadhuntingMemberData> _get_members() {
			unchecked {
				return this._members;
			}
			
		}


		public Nullable<double> lastPointsChangeTime {
			get {
				return this._get_lastPointsChangeTime();
			}
		}


		
		protected Nullable<double> _get_lastPointsChangeTime() {
			unchecked {
				return this._lastPointsChangeTime;
			}
			
		}


		public double endTime {
			get {
				return this._get_endTime();
			}
		}


		
		protected double _get_endTime() {
			unchecked {
				return this._endTime;
			}
			
		}


		public Nullable<bool> emptyMembersOnStart {
			get {
				return this._get_emptyMembersOnStart();
			}
		}


		
		protected Nullable<bool> _get_emptyMembersOnStart() {
			unchecked {
				return this._emptyMembersOnStart;
			}
			
		}


		public lanvetor.evtedor.defData.ClanHeadhuntingChestDef[] chests {
			get {
				return this._get_chests();
			}
		}


		
		protected lanvetor.evtedor.defData.ClanHeadhuntingChestDef[] _get_chests() {
			unchecked {
				return this._chests;
			}
			
		}


		public ClanHeadhuntingBaseData[] bases {
			get {
				return this._get_bases();
			}
		}


		
		protected ClanHeadhuntingBaseData[] _get_bases() {
			unchecked {
				return this._bases;
			}
			
		}


		public int[] activeBases {
			get {
				return this._get_activeBases();
			}
		}


		
		protected int[] _get_activeBases() {
			unchecked {
				return this._activeBases;
			}
			
		}


		
		/// <summary>
		/// Routes one change through path. Plain properties work as in the other Dispatch methods.
		/// For members, result, rivalClansData and standbyBases, deeper segments go to the nested
		/// object's Dispatch with this name already popped. A path of members, then a member id,
		/// then a field name pops members and lets the dictionary handle the rest. The nested
		/// call's return value is not used, and this method still returns true.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			unchecked {
				// These locals are declared up front and reused by the array-rebuilding branches
				// below.
				global::haxe.root.Array baseArr;
				int len;
				global::haxe.root.Array @__hx_arr;
				string prop = path.Pop();
				bool local = ( ( path.Count ) > 0 );
				if (( prop == "activeBases" )) {
					if ( ! (local) ) {
						// A whole-array change builds a fresh int array from the dynamic array,
						// converting each element with Runtime.toInt. It then swaps the reference
						// rather than editing the old array, so holders of the old array keep the
						// old contents.
						@__hx_arr = ( (global::haxe.root.Array) (value) );
						int count = @__hx_arr.length;
						int[] ints = new int[count];
						while (( (count--) > 0 )) {
							ints[count] = global::haxe.lang.Runtime.toInt(@__hx_arr.__get(count));
						}
						
						this._activeBases = ints;
						if (( this.activeBasesChanged != default(global::System.Action<int[]>) )) {
							this.activeBasesChanged(this._activeBases);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: activeBases");
					}
					
				}
				 else if (( prop == "bases" )) {
					if ( ! (local) ) {
						baseArr = ( (global::haxe.root.Array) (value) );
						len = baseArr.length;
						global::lanvetor.evtedor.clanData.ClanHeadhuntingBaseData[] val = new global::lanvetor.evtedor.clanData.ClanHeadhuntingBaseData[len];
						while (( (len--) > 0 )) {
							val[len] = new global::lanvetor.evtedor.clanData.ClanHeadhuntingBaseData(baseArr.__get(len));
						}
						
						this._bases = val;
						if (( this.basesChanged != default(global::System.Action<lanvetor.evtedor.clanData.ClanHeadhuntingBaseData[]>) )) {
							this.basesChanged(this._bases);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: bases");
					}
					
				}
				 else if (( prop == "chests" )) {
					if ( ! (local) ) {
						// A null value clears chests to null. Otherwise each element becomes a new
						// ClanHeadhuntingChestDef, in the same order, using the same back-to-front
						// loop as the constructor.
						lanvetor.evtedor.defData.ClanHeadhuntingChestDef[] val1 = null;
						if (( value == null )) {
							val1 = null;
						}
						 else {
							global::haxe.root.Array chestArr = ( (global::haxe.root.Array) (value) );
							int len1 = chestArr.length;
							global::lanvetor.evtedor.defData.ClanHeadhuntingChestDef[] val2 = new global::lanvetor.evtedor.defData.ClanHeadhuntingChestDef[len1];
							while (( (len1--) > 0 )) {
								val2[len1] = new global::lanvetor.evtedor.defData.ClanHeadhuntingChestDef(chestArr.__get(len1));
							}
							
							val1 = val2;
						}
						
						this._chests = val1;
						if (( this.chestsChanged != default(global::System.Action<lanvetor.evtedor.defData.ClanHeadhuntingChestDef[]>) )) {
							this.chestsChanged(this._chests);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: chests");
					}
					
				}
				 else if (( prop == "emptyMembersOnStart" )) {
					if ( ! (local) ) {
						this._emptyMembersOnStart = ( (( value == null )) ? (default(Nullable<bool>)) : (global::haxe.lang.Runtime.toBool(value)) );
						if (( this.emptyMembersOnStartChanged != default(global::System.Action<Nullable<bool>>) )) {
							this.emptyMembersOnStartChanged(this._emptyMembersOnStart);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: emptyMembersOnStart");
					}
					
				}
				 else if (( prop == "endTime" )) {
					if ( ! (local) ) {
						this._endTime = global::haxe.lang.Runtime.toDouble(value);
						if (( this.endTimeChanged != default(global::System.Action<double>) )) {
							this.endTimeChanged(this._endTime);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: endTime");
					}
					
				}
				 else if (( prop == "lastPointsChangeTime" )) {
					if ( ! (local) ) {
						this._lastPointsChangeTime = ( (( value == null )) ? (default(Nullable<double>)) : (global::haxe.lang.Runtime.toDouble(value)) );
						if (( this.lastPointsChangeTimeChanged != default(global::System.Action<Nullable<double>>) )) {
							this.lastPointsChangeTimeChanged(this._lastPointsChangeTime);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: lastPointsChangeTime");
					}
					
				}
				 else if (( prop == "members" )) {
					if ( ! (local) ) {
						if (( lanvetor.evtedor.clanData.ClanHeadhuntingData_Dispatch_711__Fun_4.__hx_current == null )) {
							lanvetor.evtedor.clanData.ClanHeadhuntingData_Dispatch_711__Fun_4.__hx_current = new lanvetor.evtedor.clanData.ClanHeadhuntingData_Dispatch_711__Fun_4();
						}
						
						if (( lanvetor.evtedor.clanData.ClanHeadhuntingData_Dispatch_711__Fun_3.__hx_current == null )) {
							lanvetor.evtedor.clanData.ClanHeadhuntingData_Dispatch_711__Fun_3.__hx_current = new lanvetor.evtedor.clanData.ClanHeadhuntingData_Dispatch_711__Fun_3();
						}
						
						// Replacing members builds a new dictionary from value with the
						// ClanHeadhuntingData_Dispatch_711__Fun_4 and _Fun_3 instances instead of
						// editing the existing one. Handlers of membersChanged receive the new
						// instance.
						this._members = new global::lanvetor.DispatchingDictionary<string, ClanHeadhuntingMemberData, ClanHeadhuntingMemberData>(new global::System.Func<string, string>(lanvetor.evtedor.clanData.ClanHeadhuntingData_Dispatch_711__Fun_4.__hx_current.Delegate), new global::System.Func<global::System.Object, global::lanvetor.evtedor.clanData.ClanHeadhuntingMemberData>(lanvetor.evtedor.clanData.ClanHeadhuntingData_Dispatch_711__Fun_3.__hx_current.Delegate), value);
						if (( this.membersChanged != default(global::System.Action<DispatchingDictionary<string, ClanHeadhuntingMemberData, ClanHeadhuntingMemberData>>) )) {
							this.membersChanged(this._members);
						}
						
					}
					 else {
						// members is non-null here, because both the constructor and a whole-value
						// dispatch always build a dictionary. The stack passed on now starts with
						// the segment below members.
						this.members.Dispatch(path, value);
					}
					
				}
				 else if (( prop == "points" )) {
					if ( ! (local) ) {
						this._points = global::haxe.lang.Runtime.toInt(value);
						if (( this.pointsChanged != default(global::System.Action<int>) )) {
							this.pointsChanged(this._points);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: points");
					}
					
				}
				 else if (( prop == "resetsCounter" )) {
					if ( ! (local) ) {
						this._resetsCounter = global::haxe.lang.Runtime.toInt(value);
						if (( this.resetsCounterChanged != default(global::System.Action<int>) )) {
							this.resetsCounterChanged(this._resetsCounter);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: resetsCounter");
					}
					
				}
				 else if (( prop == "result" )) {
					if ( ! (local) ) {
						// A null value clears the result; anything else is wrapped in a new
						// ClanHeadhuntingResult that replaces the previous object.
						this._result = ( (( value == null )) ? (default(global::lanvetor.evtedor.clanData.ClanHeadhuntingResult)) : (new global::lanvetor.evtedor.clanData.ClanHeadhuntingResult(value)) );
						if (( this.resultChanged != default(global::System.Action<global::lanvetor.evtedor.clanData.ClanHeadhuntingResult>) )) {
							this.resultChanged(this._result);
						}
						
					}
					 else {
						// Nested changes under result expect _result to already hold an object,
						// set either by the constructor or by an earlier whole-value dispatch.
						this.result.Dispatch(path, value);
					}
					
				}
				 else if (( prop == "rewardExpireTime" )) {
					if ( ! (local) ) {
						this._rewardExpireTime = ( (( value == null )) ? (default(Nullable<double>)) : (global::haxe.lang.Runtime.toDouble(value)) );
						if (( this.rewardExpireTimeChanged != default(global::System.Action<Nullable<double>>) )) {
							this.rewardExpireTimeChanged(this._rewardExpireTime);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: rewardExpireTime");
					}
					
				}
				 else if (( prop == "rivalClansData" )) {
					if ( ! (local) ) {
						// The converters are prepared only for a non-null value, because the null
						// branch below assigns null without building a dictionary.
						if (( value != null )) {
							if (( lanvetor.evtedor.clanData.ClanHeadhuntingData_Dispatch_711__Fun_2.__hx_current == null )) {
								lanvetor.evtedor.clanData.ClanHeadhuntingData_Dispatch_711__Fun_2.__hx_current = new lanvetor.evtedor.clanData.ClanHeadhuntingData_Dispatch_711__Fun_2();
							}
							
							if (( lanvetor.evtedor.clanData.ClanHeadhuntingData_Dispatch_711__Fun_1.__hx_current == null )) {
								lanvetor.evtedor.clanData.ClanHeadhuntingData_Dispatch_711__Fun_1.__hx_current = new lanvetor.evtedor.clanData.ClanHeadhuntingData_Dispatch_711__Fun_1();
							}
							
						}
						
						this._rivalClansData = ( (( value == null )) ? (default(global::lanvetor.DispatchingDictionary<string, ClanInfo, ClanInfo>)) : (new global::lanvetor.DispatchingDictionary<string, ClanInfo, ClanInfo>(new global::System.Func<string, string>(lanvetor.evtedor.clanData.ClanHeadhuntingData_Dispatch_711__Fun_2.__hx_current.Delegate), new global::System.Func<global::System.Object, global::lanvetor.evtedor.clanData.ClanInfo>(lanvetor.evtedor.clanData.ClanHeadhuntingData_Dispatch_711__Fun_1.__hx_current.Delegate), value)) );
						if (( this.rivalClansDataChanged != default(global::System.Action<DispatchingDictionary<string, ClanInfo, ClanInfo>>) )) {
							this.rivalClansDataChanged(this._rivalClansData);
						}
						
					}
					 else {
						// As with result, nested rival clan changes expect rivalClansData to have
						// been set by the constructor or an earlier whole-value dispatch.
						this.rivalClansData.Dispatch(path, value);
					}
					
				}
				 else if (( prop == "rivalGroupId" )) {
					if ( ! (local) ) {
						// rivalGroupId keeps null as null; any other value is converted to its
						// string form.
						this._rivalGroupId = ( (( value == null )) ? (default(string)) : (global::haxe.lang.Runtime.toString(value)) );
						if (( this.rivalGroupIdChanged != default(global::System.Action<string>) )) {
							this.rivalGroupIdChanged(this._rivalGroupId);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: rivalGroupId");
					}
					
				}
				 else if (( prop == "selectableBases" )) {
					if ( ! (local) ) {
						// Reuses the shared @__hx_arr local from the top of the method, the same
						// variable the activeBases branch uses.
						@__hx_arr = ( (global::haxe.root.Array) (value) );
						int count1 = @__hx_arr.length;
						int[] ints1 = new int[count1];
						while (( (count1--) > 0 )) {
							ints1[count1] = global::haxe.lang.Runtime.toInt(@__hx_arr.__get(count1));
						}
						
						this._selectableBases = ints1;
						if (( this.selectableBasesChanged != default(global::System.Action<int[]>) )) {
							this.selectableBasesChanged(this._selectableBases);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: selectableBases");
					}
					
				}
				 else if (( prop == "standbyBases" )) {
					if ( ! (local) ) {
						if (( lanvetor.evtedor.clanData.ClanHeadhuntingData_Dispatch_711__Fun_0.__hx_current == null )) {
							lanvetor.evtedor.clanData.ClanHeadhuntingData_Dispatch_711__Fun_0.__hx_current = new lanvetor.evtedor.clanData.ClanHeadhuntingData_Dispatch_711__Fun_0();
						}
						
						if (( lanvetor.evtedor.clanData.ClanHeadhuntingData_Dispatch_711__Fun.__hx_current == null )) {
							lanvetor.evtedor.clanData.ClanHeadhuntingData_Dispatch_711__Fun.__hx_current = new lanvetor.evtedor.clanData.ClanHeadhuntingData_Dispatch_711__Fun();
						}
						
						// A whole-value change builds a new int-keyed dictionary from value with
						// the ClanHeadhuntingData_Dispatch_711__Fun_0 and _Fun instances and
						// reports it through standbyBasesChanged.
						this._standbyBases = new global::lanvetor.DispatchingDictionary<int, int, Nullable<int>>(new global::System.Func<string, int>(lanvetor.evtedor.clanData.ClanHeadhuntingData_Dispatch_711__Fun_0.__hx_current.Delegate), new global::System.Func<global::System.Object, int>(lanvetor.evtedor.clanData.ClanHeadhuntingData_Dispatch_711__Fun.__hx_current.Delegate), value);
						if (( this.standbyBasesChanged != default(global::System.Action<DispatchingDictionary<int, int, Nullable<int>>>) )) {
							this.standbyBasesChanged(this._standbyBases);
						}
						
					}
					 else {
						// standbyBases is never null, because the constructor and the whole-value
						// branch always build a dictionary, so nested changes can go straight to
						// it.
						this.standbyBases.Dispatch(path, value);
					}
					
				}
				 else if (( prop == "startTime" )) {
					if ( ! (local) ) {
						this._startTime = global::haxe.lang.Runtime.toDouble(value);
						if (( this.startTimeChanged != default(global::System.Action<double>) )) {
							this.startTimeChanged(this._startTime);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: startTime");
					}
					
				}
				 else {
					path.Push(prop);
					return false;
				}
				
				return true;
			}
			
		}
		
	}
	
	
}


namespace lanvetor.evtedor.clanData {
	/// <summary>
	/// Identity key function for the members dictionary that Dispatch builds: string keys pass
	/// through unchanged.
	/// </summary>
	public class ClanHeadhuntingData_Dispatch_711__Fun_4 : haxe.lang.Function {
		
		public static lanvetor.evtedor.clanData.ClanHeadhuntingData_Dispatch_711__Fun_4 __hx_current;
		
		public ClanHeadhuntingData_Dispatch_711__Fun_4() : base(1, 0) {
			unchecked {
			}
			
		}
		
		
		public override   global::System.Object __hx_invoke1_o(double __fn_float1, global::System.Object __fn_dyn1) {
			unchecked {
				// Whichever slot the key arrives in, Runtime.toString converts it, so a key passed
				// as a number reaches Delegate as that number's string form.
				string k = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(((object) (__fn_dyn1) ))) );
				return this.Delegate(k);
				
			}
			
		}
		
		
		public string Delegate(string k) {
			{
				return k;
			}
			
		}
		
	}
	
	
}


namespace lanvetor.evtedor.clanData {
	/// <summary>
	/// Value function for the members dictionary that Dispatch builds: each raw member value
	/// becomes a new ClanHeadhuntingMemberData.
	/// </summary>
	public class ClanHeadhuntingData_Dispatch_711__Fun_3 : haxe.lang.Function {
		
		public static lanvetor.evtedor.clanData.ClanHeadhuntingData_Dispatch_711__Fun_3 __hx_current;
		
		public ClanHeadhuntingData_Dispatch_711__Fun_3() : base(1, 0) {
			unchecked {
			}
			
		}
		
		
		public override   global::System.Object __hx_invoke1_o(double __fn_float1, global::System.Object __fn_dyn1) {
			unchecked {
				// A numeric argument in the float slot is boxed as a double before it reaches the
				// ClanHeadhuntingMemberData constructor.
				object v = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((global::System.Object) (__fn_float1) ) : __fn_dyn1 );
				return this.Delegate(v);
				
			}
			
		}
		
		
		public global::lanvetor.evtedor.clanData.ClanHeadhuntingMemberData Delegate(global::System.Object v) {
			{
				return new global::lanvetor.evtedor.clanData.ClanHeadhuntingMemberData(((object) (v) ));
			}
			
		}
		
	}
	
	
}


namespace lanvetor.evtedor.clanData {
	/// <summary>
	/// Identity key function for the rivalClansData dictionary that Dispatch builds. Delegate
	/// returns k1 as given, and __hx_invoke1_o first turns the argument into a string, the same way
	/// ClanHeadhuntingData_Dispatch_711__Fun_4 does.
	/// </summary>
	public class ClanHeadhuntingData_Dispatch_711__Fun_2 : haxe.lang.Function {
		
		public static lanvetor.evtedor.clanData.ClanHeadhuntingData_Dispatch_711__Fun_2 __hx_current;
		
		public ClanHeadhuntingData_Dispatch_711__Fun_2() : base(1, 0) {
			unchecked {
			}
			
		}
		
		
		public override   global::System.Object __hx_invoke1_o(double __fn_float1, global::System.Object __fn_dyn1) {
			unchecked {
				string k1 = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(((object) (__fn_dyn1) ))) );
				return this.Delegate(k1);
				
			}
			
		}
		
		
		public string Delegate(string k1) {
			{
				return k1;
			}
			
		}
		
	}
	
	
}
