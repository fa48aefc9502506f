/*
 * Holds one clan war member's record and keeps it in step with incoming changes. The constructor
 * copies fields out of a dynamic record. It fills the required numbers and the user id without a
 * check, and fills the five optional fields only when they are present. Nested data becomes a
 * ClanWarMemberCurrentBattleData or a DispatchingDictionary. After construction, code outside this
 * class and its subclasses changes the record only through Dispatch, which pops a field name off a
 * path stack and either replaces that field and raises its Changed event or hands the rest of the
 * path to the nested object. The small function classes at the end supply the key and value
 * conversions the reward dictionary needs, each created once and then reused.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
namespace lanvetor.evtedor.clanData{
	public class ClanWarMember : IDispatcher {
		
		/// <summary>
		/// value is read through the haxe runtime's dynamic field access, so it can be any object
		/// that carries these field names; the required fields are read without a presence check,
		/// so the record is expected to have them.
		/// </summary>
		public ClanWarMember(object value){
			// Optional fields are read only when present; when absent the field keeps its default
			// of null, which is how a missing attackTime can be told apart from a zero.
			if (global::haxe.root.Reflect.hasField(value, @"attackTime")) 
			{
				this._attackTime = ((global::System.Nullable<double>) (global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, @"attackTime", ((int) (119764981)), true))) );
			}
			
			// Required integer fields are read as numbers through getField_f and cast to int, so
			// any fractional part is dropped rather than rounded, and 3.7 would be stored as 3.
			this._attacksUsed = ((int) (global::haxe.lang.Runtime.getField_f(value, @"attacksUsed", ((int) (69059464)), true)) );
			if (global::haxe.root.Reflect.hasField(value, @"currentBattle")) 
			{
				// The nested record becomes its own dispatcher, which is what lets a later path
				// such as currentBattle then endTime reach it through Dispatch.
				this._currentBattle = new global::lanvetor.evtedor.clanData.ClanWarMemberCurrentBattleData(global::haxe.lang.Runtime.getField(value, @"currentBattle", ((int) (960054865)), true));
			}
			
			this._orderId = ((int) (global::haxe.lang.Runtime.getField_f(value, @"orderId", ((int) (1940451337)), true)) );
			this._points = ((int) (global::haxe.lang.Runtime.getField_f(value, @"points", ((int) (1999508003)), true)) );
			if (global::haxe.root.Reflect.hasField(value, @"resourceReward")) 
			{
				// Both function objects are created on first use and kept in their static
				// __hx_current slot, so every member built afterwards reuses the same pair; keyFun
				// passes keys through unchanged and valueFun turns each raw value into an int with
				// Runtime.toInt.
				global::lanvetor.evtedor.clanData.ClanWarMember_new_711__Fun_0 keyFun = global::lanvetor.evtedor.clanData.ClanWarMember_new_711__Fun_0.__hx_current ?? (global::lanvetor.evtedor.clanData.ClanWarMember_new_711__Fun_0.__hx_current = new global::lanvetor.evtedor.clanData.ClanWarMember_new_711__Fun_0());
				global::lanvetor.evtedor.clanData.ClanWarMember_new_711__Fun valueFun = global::lanvetor.evtedor.clanData.ClanWarMember_new_711__Fun.__hx_current ?? (global::lanvetor.evtedor.clanData.ClanWarMember_new_711__Fun.__hx_current = new global::lanvetor.evtedor.clanData.ClanWarMember_new_711__Fun());
				// The dictionary is handed the raw resourceReward record along with the key and
				// value conversions to apply to it.
				this._resourceReward = new global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>(new global::System.Func<string, string>(keyFun.Delegate), new global::System.Func<object, int>(valueFun.Delegate), global::haxe.lang.Runtime.getField(value, @"resourceReward", ((int) (927038173)), true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, @"successfullDefenceCount")) 
			{
				this._successfullDefenceCount = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, @"successfullDefenceCount", ((int) (1098865425)), true))) );
			}
			
			// userId is required and is passed through Runtime.toString rather than cast, so a
			// non-string value in the record is converted to text.
			this._userId = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, @"userId", ((int) (1106197254)), true))) );
			this._warDamage = ((int) (global::haxe.lang.Runtime.getField_f(value, @"warDamage", ((int) (291304375)), true)) );
			if (global::haxe.root.Reflect.hasField(value, @"winsCount")) 
			{
				this._winsCount = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, @"winsCount", ((int) (985454712)), true))) );
			}
			
		}
		
		
		/// <summary>
		/// Each Changed event is raised only from Dispatch, after the backing field has been
		/// replaced, and it passes the new value; building the object raises none of them.
		/// </summary>
		public event System.Action<global::System.Nullable<int>> winsCountChanged;
		
		public event System.Action<int> warDamageChanged;
		
		public event System.Action<string> userIdChanged;
		
		public event System.Action<global::System.Nullable<int>> successfullDefenceCountChanged;
		
		public event System.Action<global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> > resourceRewardChanged;
		
		public event System.Action<int> pointsChanged;
		
		public event System.Action<int> orderIdChanged;
		
		public event System.Action<global::lanvetor.evtedor.clanData.ClanWarMemberCurrentBattleData> currentBattleChanged;
		
		public event System.Action<int> attacksUsedChanged;
		
		public event System.Action<global::System.Nullable<double>> attackTimeChanged;
		
		/// <summary>
		/// Every public property here is read-only; it goes through its protected _get_ method,
		/// which returns the backing field as stored.
		/// </summary>
		public global::System.Nullable<int> winsCount{
			get {
				return ((global::System.Nullable<int>) (this._get_winsCount()) );
			}
			
		}
		
		
		public int warDamage{
			get {
				return ((int) (this._get_warDamage()) );
			}
			
		}
		
		
		public string userId{
			get {
				return ((string) (this._get_userId()) );
			}
			
		}
		
		
		public global::System.Nullable<int> successfullDefenceCount{
			get {
				return ((global::System.Nullable<int>) (this._get_successfullDefenceCount()) );
			}
			
		}
		
		
		public global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> resourceReward{
			get {
				return ((global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>) (this._get_resourceReward()) );
			}
			
		}
		
		
		public int points{
			get {
				return ((int) (this._get_points()) );
			}
			
		}
		
		
		public int orderId{
			get {
				return ((int) (this._get_orderId()) );
			}
			
		}
		
		
		public global::lanvetor.evtedor.clanData.ClanWarMemberCurrentBattleData currentBattle{
			get {
				return ((global::lanvetor.evtedor.clanData.ClanWarMemberCurrentBattleData) (this._get_currentBattle()) );
			}
			
		}
		
		
		public int attacksUsed{
			get {
				return ((int) (this._get_attacksUsed()) );
			}
			
		}
		
		
		public global::System.Nullable<double> attackTime{
			get {
				return ((global::System.Nullable<double>) (this._get_attackTime()) );
			}
			
		}
		
		
		protected global::System.Nullable<double> _get_attackTime(){
			return this._attackTime;
		}
		
		
		protected int _get_attacksUsed(){
			return this._attacksUsed;
		}
		
		
		protected global::lanvetor.evtedor.clanData.ClanWarMemberCurrentBattleData _get_currentBattle(){
			return this._currentBattle;
		}
		
		
		protected int _get_orderId(){
			return this._orderId;
		}
		
		
		protected int _get_points(){
			return this._points;
		}
		
		
		protected global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> _get_resourceReward(){
			return this._resourceReward;
		}
		
		
		protected global::System.Nullable<int> _get_successfullDefenceCount(){
			return this._successfullDefenceCount;
		}
		
		
		protected string _get_userId(){
			return this._userId;
		}
		
		
		protected int _get_warDamage(){
			return this._warDamage;
		}
		
		
		protected global::System.Nullable<int> _get_winsCount(){
			return this._winsCount;
		}
		
		
		/// <summary>
		/// Applies one change described by a path of field names, with the name for this level on
		/// top of the stack and deeper names below it. For example, a stack holding currentBattle
		/// on top and endTime beneath pops currentBattle, sees one name left and passes the stack
		/// on; ClanWarMemberCurrentBattleData then pops endTime, finds no names left, stores the
		/// value and raises endTimeChanged. Returns true when the name belongs to this class and
		/// false otherwise.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value){
			// Pop removes the name for this level, so path must hold at least one entry; Stack.Pop
			// throws InvalidOperationException on an empty stack.
			string k = ((string) (path.Pop()) );
			// True when deeper names remain, which means the change targets something inside this
			// field rather than the field itself.
			bool greaterThanOne = path.Count > 0;
			switch (k){
				case "attackTime":
				{
					if (!greaterThanOne) 
					{
						this._attackTime = ((global::System.Nullable<double>) ((value == null) ? default(global::System.Nullable<double>) : global::haxe.lang.Runtime.toDouble(value)) );
						// The event fires only when there are subscribers, and only after the
						// field is set, so a handler that reads the property sees the new value.
						if (this.attackTimeChanged != default(System.Action<global::System.Nullable<double>>)) 
						{
							this.attackTimeChanged(this._attackTime);
						}
						
					}
					 else 
					{
						// A scalar field has nothing below it, so a longer path that names it is
						// rejected with an exception instead of being ignored.
						throw new global::System.Exception("Invalid change dispatch: " + global::haxe.lang.Runtime.concat("attackTime", ""));
					}
					
					return true;
					
				}
				case "attacksUsed":
				{
					if (!greaterThanOne) 
					{
						// attacksUsed is a plain int, so unlike the nullable fields there is no
						// null branch and the value goes straight through Runtime.toInt.
						this._attacksUsed = ((int) (global::haxe.lang.Runtime.toInt(value)) );
						if (this.attacksUsedChanged != default(System.Action<int>)) 
						{
							this.attacksUsedChanged(this._attacksUsed);
						}
						
					}
					 else 
					{
						throw new global::System.Exception("Invalid change dispatch: " + global::haxe.lang.Runtime.concat("attacksUsed", ""));
					}
					
					return true;
					
				}
				case "currentBattle":
				{
					if (!greaterThanOne) 
					{
						// A null value clears currentBattle; otherwise a new object is built from
						// value and replaces the old one, so handlers attached to the old object's
						// events stay on that object and see no later changes.
						this._currentBattle = ((global::lanvetor.evtedor.clanData.ClanWarMemberCurrentBattleData) ((value == null) ? default(global::lanvetor.evtedor.clanData.ClanWarMemberCurrentBattleData) : new global::lanvetor.evtedor.clanData.ClanWarMemberCurrentBattleData(value)) );
						if (this.currentBattleChanged != default(System.Action<global::lanvetor.evtedor.clanData.ClanWarMemberCurrentBattleData>)) 
						{
							this.currentBattleChanged(this._currentBattle);
						}
						
					}
					 else 
					{
						// The remaining path goes to the existing object, so currentBattle must
						// already be set or this call fails with a null reference; this case
						// returns true whatever the nested Dispatch returns.
						this.currentBattle.Dispatch(path, value);
					}
					
					return true;
					
				}
				case "orderId":
				{
					if (!greaterThanOne) 
					{
						this._orderId = ((int) (global::haxe.lang.Runtime.toInt(value)) );
						if (this.orderIdChanged != default(System.Action<int>)) 
						{
							this.orderIdChanged(this._orderId);
						}
						
					}
					 else 
					{
						throw new global::System.Exception("Invalid change dispatch: " + global::haxe.lang.Runtime.concat("orderId", ""));
					}
					
					return true;
					
				}
				case "points":
				{
					if (!greaterThanOne) 
					{
						this._points = ((int) (global::haxe.lang.Runtime.toInt(value)) );
						if (this.pointsChanged != default(System.Action<int>)) 
						{
							this.pointsChanged(this._points);
						}
						
					}
					 else 
					{
						throw new global::System.Exception("Invalid change dispatch: " + global::haxe.lang.Runtime.concat("points", ""));
					}
					
					return true;
					
				}
				case "resourceReward":
				{
					if (!greaterThanOne) 
					{
						// Replacing the whole reward map: a null value leaves reward null and
						// clears the field, otherwise a new dictionary is built with key and value
						// conversions that behave like the constructor's.
						global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> reward = null;
						if (value != null) 
						{
							global::lanvetor.evtedor.clanData.ClanWarMember_Dispatch_711__Fun_0 keyFun = global::lanvetor.evtedor.clanData.ClanWarMember_Dispatch_711__Fun_0.__hx_current ?? (global::lanvetor.evtedor.clanData.ClanWarMember_Dispatch_711__Fun_0.__hx_current = new global::lanvetor.evtedor.clanData.ClanWarMember_Dispatch_711__Fun_0());
							global::lanvetor.evtedor.clanData.ClanWarMember_Dispatch_711__Fun valueFun = global::lanvetor.evtedor.clanData.ClanWarMember_Dispatch_711__Fun.__hx_current ?? (global::lanvetor.evtedor.clanData.ClanWarMember_Dispatch_711__Fun.__hx_current = new global::lanvetor.evtedor.clanData.ClanWarMember_Dispatch_711__Fun());
							reward = new global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>(new global::System.Func<string, string>(keyFun.Delegate), new global::System.Func<object, int>(valueFun.Delegate), value);
						}
						
						this._resourceReward = reward;
						if (this.resourceRewardChanged != default(System.Action<global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>>)) 
						{
							this.resourceRewardChanged(this._resourceReward);
						}
						
					}
					 else 
					{
						// Deeper paths go into the existing dictionary's own Dispatch, which needs
						// resourceReward to be non-null at this point; its result is not passed
						// up.
						this.resourceReward.Dispatch(path, value);
					}
					
					return true;
					
				}
				case "successfullDefenceCount":
				{
					if (!greaterThanOne) 
					{
						// Same null rule as attackTime: null clears the count, and anything else
						// is converted with Runtime.toInt.
						this._successfullDefenceCount = ((global::System.Nullable<int>) ((value == null) ? default(global::System.Nullable<int>) : global::haxe.lang.Runtime.toInt(value)) );
						if (this.successfullDefenceCountChanged != default(System.Action<global::System.Nullable<int>>)) 
						{
							this.successfullDefenceCountChanged(this._successfullDefenceCount);
						}
						
					}
					 else 
					{
						throw new global::System.Exception("Invalid change dispatch: " + global::haxe.lang.Runtime.concat("successfullDefenceCount", ""));
					}
					
					return true;
					
				}
				case "userId":
				{
					if (!greaterThanOne) 
					{
						// userId is converted with Runtime.toString, the same conversion the
						// constructor uses.
						this._userId = ((string) (global::haxe.lang.Runtime.toString(value)) );
						if (this.userIdChanged != default(System.Action<string>)) 
						{
							this.userIdChanged(this._userId);
						}
						
					}
					 else 
					{
						throw new global::System.Exception("Invalid change dispatch: " + global::haxe.lang.Runtime.concat("userId", ""));
					}
					
					return true;
					
				}
				case "warDamage":
				{
					if (!greaterThanOne) 
					{
						this._warDamage = ((int) (global::haxe.lang.Runtime.toInt(value)) );
						if (this.warDamageChanged != default(System.Action<int>)) 
						{
							this.warDamageChanged(this._warDamage);
						}
						
					}
					 else 
					{
						throw new global::System.Exception("Invalid change dispatch: " + global::haxe.lang.Runtime.concat("warDamage", ""));
					}
					
					return true;
					
				}
				case "winsCount":
				{
					if (!greaterThanOne) 
					{
						// Same null rule as successfullDefenceCount.
						this._winsCount = ((global::System.Nullable<int>) ((value == null) ? default(global::System.Nullable<int>) : global::haxe.lang.Runtime.toInt(value)) );
						if (this.winsCountChanged != default(System.Action<global::System.Nullable<int>>)) 
						{
							this.winsCountChanged(this._winsCount);
						}
						
					}
					 else 
					{
						throw new global::System.Exception("Invalid change dispatch: " + global::haxe.lang.Runtime.concat("winsCount", ""));
					}
					
					return true;
					
				}
				
				
				default:
				{
					// An unknown name is pushed back so the stack is left exactly as it came in,
					// and false tells the caller this object did not handle it.
					path.Push(((string) (k) ));
					return false;
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Backing fields; the nullable ones are null when the field was absent from the
		/// constructor record or was later set to null through Dispatch.
		/// </summary>
		protected global::System.Nullable<double> _attackTime;
		
		protected int _attacksUsed;
		
		protected global::lanvetor.evtedor.clanData.ClanWarMemberCurrentBattleData _currentBattle;
		
		protected int _orderId;
		
		protected int _points;
		
		protected global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> _resourceReward;
		
		protected global::System.Nullable<int> _successfullDefenceCount;
		
		protected string _userId;
		
		protected int _warDamage;
		
		protected global::System.Nullable<int> _winsCount;
		
	}
	
	
}

namespace lanvetor.evtedor.clanData{
	using System;
	using System.Collections.Generic;
	using haxe.lang;
	/// <summary>
	/// Key conversion used when Dispatch rebuilds resourceReward; Delegate returns the key
	/// unchanged.
	/// </summary>
	public class ClanWarMember_Dispatch_711__Fun_0 : global::haxe.lang.Function {
		
		
		public ClanWarMember_Dispatch_711__Fun_0() : base(1, 0) {
		}
		
		
		/// <summary>
		/// Shared instance, created by the first Dispatch that needs it and reused afterwards.
		/// </summary>
		public static global::lanvetor.evtedor.clanData.ClanWarMember_Dispatch_711__Fun_0 __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// When the dynamic argument is Runtime.undefined the key arrived in the numeric slot,
			// so that number is turned into its string form; otherwise the dynamic argument is
			// converted with Runtime.toString.
			string key = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (__fn_float1) )) : global::haxe.lang.Runtime.toString(__fn_dyn1));
			return this.Delegate(key);
		}
		
		
		public string Delegate(string k){
			return k;
		}
		
	}

}

namespace lanvetor.evtedor.clanData{
	using System;
	using System.Collections.Generic;
	using haxe.lang;
	/// <summary>
	/// Value conversion used when Dispatch rebuilds resourceReward; Delegate turns each raw value
	/// into an int with Runtime.toInt.
	/// </summary>
	public class ClanWarMember_Dispatch_711__Fun : global::haxe.lang.Function {
		
		
		public ClanWarMember_Dispatch_711__Fun() : base(1, 1) {
		}
		
		
		public static global::lanvetor.evtedor.clanData.ClanWarMember_Dispatch_711__Fun __hx_current;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// Picks the numeric slot when the dynamic one is Runtime.undefined, and boxes the
			// double so Delegate always receives an object.
			object argument = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1);
			// The int from Delegate is widened to double to fit the numeric return of
			// __hx_invoke1_f, so 7 comes back as 7.0.
			return ((double) (this.Delegate(argument)) );
		}
		
		
		public int Delegate(object v){
			return global::haxe.lang.Runtime.toInt(v);
		}
		
	}

}

namespace lanvetor.evtedor.clanData{
	using System;
	using System.Collections.Generic;
	using haxe.lang;
	/// <summary>
	/// Key conversion for the constructor's resourceReward; it behaves the same as
	/// ClanWarMember_Dispatch_711__Fun_0 but keeps its own shared instance.
	/// </summary>
	public class ClanWarMember_new_711__Fun_0 : global::haxe.lang.Function {
		
		
		public ClanWarMember_new_711__Fun_0() : base(1, 0) {
		}
		
		
		public static global::lanvetor.evtedor.clanData.ClanWarMember_new_711__Fun_0 __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			string key = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (__fn_float1) )) : global::haxe.lang.Runtime.toString(__fn_dyn1));
			return this.Delegate(key);
		}
		
		
		public string Delegate(string k){
			return k;
		}
		
	}

}

namespace lanvetor.evtedor.clanData{
	using System;
	using System.Collections.Generic;
	using haxe.lang;
	/// <summary>
	/// Value conversion for the constructor's resourceReward, matching
	/// ClanWarMember_Dispatch_711__Fun: Runtime.toInt on each raw value, with the result widened to
	/// double by __hx_invoke1_f.
	/// </summary>
	public class ClanWarMember_new_711__Fun : global::haxe.lang.Function {
		
		
		public ClanWarMember_new_711__Fun() : base(1, 1) {
		}
		
		
		public static global::lanvetor.evtedor.clanData.ClanWarMember_new_711__Fun __hx_current;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object argument = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1);
			return ((double) (this.Delegate(argument)) );
		}
		
		
		public int Delegate(object v){
			return global::haxe.lang.Runtime.toInt(v);
		}
		
	}

}
