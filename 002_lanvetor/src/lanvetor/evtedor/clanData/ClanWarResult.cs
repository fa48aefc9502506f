/*
 * Holds the result of one clan war: both clans' info, clan-wide and per-player resources, optional
 * free speed-ups, a time and a war id. The constructor reads every field except freeSpeedUps
 * without a presence check. It turns nested records into ClanWarInfoData objects and
 * DispatchingDictionary maps, and the per-player map holds one inner map per key. Dispatch then
 * applies changes addressed by a stack of field names, either replacing a field and raising its
 * Changed event or forwarding a deeper path to the nested object. The function classes after
 * ClanWarResult supply the key and value conversions those maps use, each kept as one shared
 * instance.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
namespace lanvetor.evtedor.clanData{
	public class ClanWarResult : IDispatcher {
		
		/// <summary>
		/// Only freeSpeedUps is checked for presence first; every other field is read directly from
		/// value.
		/// </summary>
		public ClanWarResult(object value){
			// The two conversions for clanResources are created once in their static __hx_current
			// slots and shared by every later ClanWarResult; the key passes through unchanged and
			// each value becomes an int through Runtime.toInt.
			global::lanvetor.evtedor.clanData.ClanWarResult_new_711__Fun_4 clanKeyFun = global::lanvetor.evtedor.clanData.ClanWarResult_new_711__Fun_4.__hx_current ?? (global::lanvetor.evtedor.clanData.ClanWarResult_new_711__Fun_4.__hx_current = new global::lanvetor.evtedor.clanData.ClanWarResult_new_711__Fun_4());
			global::lanvetor.evtedor.clanData.ClanWarResult_new_711__Fun_3 clanValueFun = global::lanvetor.evtedor.clanData.ClanWarResult_new_711__Fun_3.__hx_current ?? (global::lanvetor.evtedor.clanData.ClanWarResult_new_711__Fun_3.__hx_current = new global::lanvetor.evtedor.clanData.ClanWarResult_new_711__Fun_3());
			// The raw clanResources record is handed to the dictionary together with the two
			// conversions.
			this._clanResources = new global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>(new global::System.Func<string, string>(clanKeyFun.Delegate), new global::System.Func<object, int>(clanValueFun.Delegate), global::haxe.lang.Runtime.getField(value, @"clanResources", ((int) (100443439)), true));
			// enemyClanInfo and selfClanInfo each get their own ClanWarInfoData, so each can later
			// receive deeper paths through Dispatch.
			this._enemyClanInfo = new global::lanvetor.evtedor.clanData.ClanWarInfoData(global::haxe.lang.Runtime.getField(value, @"enemyClanInfo", ((int) (55231948)), true));
			// Without freeSpeedUps in the record the field stays null; an empty list gives a
			// zero-length array instead, so null and empty mean different things.
			if (global::haxe.root.Reflect.hasField(value, @"freeSpeedUps")) 
			{
				// The cast expects the field to hold a haxe Array; any other type makes the cast
				// throw InvalidCastException.
				global::haxe.root.Array items = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, @"freeSpeedUps", ((int) (881745213)), true)) );
				int count = ((int) (items.length) );
				int[] speedUps = new int[((int) (count) )];
				// Fills the array from the last index down. With three items, count starts at 3
				// and drops to 2, then 1, then 0 on each pass, writing speedUps[2], speedUps[1]
				// and speedUps[0], each converted by Runtime.toInt, so the order matches the
				// source list.
				while (( count > 0 )) {
					( count )--;
					speedUps[((int) (count) )] = global::haxe.lang.Runtime.toInt(items.__get(((int) (count) )));
				}
				
				this._freeSpeedUps = speedUps;
			}
			
			// playersResources uses its own shared key and value function objects; as its Func
			// type shows, the value function has to produce an inner DispatchingDictionary for
			// each entry.
			global::lanvetor.evtedor.clanData.ClanWarResult_new_711__Fun_2 playersKeyFun = global::lanvetor.evtedor.clanData.ClanWarResult_new_711__Fun_2.__hx_current ?? (global::lanvetor.evtedor.clanData.ClanWarResult_new_711__Fun_2.__hx_current = new global::lanvetor.evtedor.clanData.ClanWarResult_new_711__Fun_2());
			global::lanvetor.evtedor.clanData.ClanWarResult_new_711__Fun playersValueFun = global::lanvetor.evtedor.clanData.ClanWarResult_new_711__Fun.__hx_current ?? (global::lanvetor.evtedor.clanData.ClanWarResult_new_711__Fun.__hx_current = new global::lanvetor.evtedor.clanData.ClanWarResult_new_711__Fun());
			this._playersResources = new global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>>(new global::System.Func<string, string>(playersKeyFun.Delegate), new global::System.Func<object, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>>(playersValueFun.Delegate), global::haxe.lang.Runtime.getField(value, @"playersResources", ((int) (1265295251)), true));
			this._selfClanInfo = new global::lanvetor.evtedor.clanData.ClanWarInfoData(global::haxe.lang.Runtime.getField(value, @"selfClanInfo", ((int) (1591812880)), true));
			// time is kept as a double straight from getField_f, while warId is truncated to int
			// by the cast.
			this._time = ((double) (global::haxe.lang.Runtime.getField_f(value, @"time", ((int) (1291635725)), true)) );
			this._warId = ((int) (global::haxe.lang.Runtime.getField_f(value, @"warId", ((int) (1159953187)), true)) );
		}
		
		
		/// <summary>
		/// Each event fires only from Dispatch, after its field is replaced, and carries the new
		/// value; the constructor raises none of them.
		/// </summary>
		public event System.Action<int> warIdChanged;
		
		public event System.Action<double> timeChanged;
		
		public event System.Action<global::lanvetor.evtedor.clanData.ClanWarInfoData> selfClanInfoChanged;
		
		public event System.Action<global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>> > playersResourcesChanged;
		
		public event System.Action<int[]> freeSpeedUpsChanged;
		
		public event System.Action<global::lanvetor.evtedor.clanData.ClanWarInfoData> enemyClanInfoChanged;
		
		public event System.Action<global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>> clanResourcesChanged;
		
		/// <summary>
		/// Like every property here it is read-only, going through a protected _get_ method that
		/// returns the backing field.
		/// </summary>
		public int warId{
			get {
				return ((int) (this._get_warId()) );
			}
			
		}
		
		
		public double time{
			get {
				return ((double) (this._get_time()) );
			}
			
		}
		
		public global::lanvetor.evtedor.clanData.ClanWarInfoData selfClanInfo{
			get {
				return ((global::lanvetor.evtedor.clanData.ClanWarInfoData) (this._get_selfClanInfo()) );
			}
			
		}
		
		
		public global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>> playersResources{
			get {
				return ((global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>>) (this._get_playersResources()) );
			}
			
		}
		
		
		/// <summary>
		/// The array itself is returned, not a copy, so a caller writing into it changes the stored
		/// speed-ups without any freeSpeedUpsChanged event.
		/// </summary>
		public int[] freeSpeedUps{
			get {
				return ((int[]) (this._get_freeSpeedUps()) );
			}
			
		}
		
		
		public global::lanvetor.evtedor.clanData.ClanWarInfoData enemyClanInfo{
			get {
				return ((global::lanvetor.evtedor.clanData.ClanWarInfoData) (this._get_enemyClanInfo()) );
			}
			
		}
		
		
		public global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> clanResources{
			get {
				return ((global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>) (this._get_clanResources()) );
			}
			
		}
		
		
		protected global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> _get_clanResources(){
			return this._clanResources;
		}
		
		
		protected global::lanvetor.evtedor.clanData.ClanWarInfoData _get_enemyClanInfo(){
			return this._enemyClanInfo;
		}
		
		
		protected int[] _get_freeSpeedUps(){
			return this._freeSpeedUps;
		}
		
		
		protected global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>> _get_playersResources(){
			return this._playersResources;
		}
		
		
		protected global::lanvetor.evtedor.clanData.ClanWarInfoData _get_selfClanInfo(){
			return this._selfClanInfo;
		}
		
		
		protected double _get_time(){
			return this._time;
		}
		
		
		protected int _get_warId(){
			return this._warId;
		}
		
		
		/// <summary>
		/// Applies one change addressed by a path of field names, taking the top of the stack
		/// first. With playersResources on top and two deeper names below, the name is popped, two
		/// remain, and the stack goes on to the existing per-player map. With only warId on the
		/// stack, the value becomes the new war id and warIdChanged fires. Unknown names return
		/// false.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value){
			// path must hold at least one name; Stack.Pop throws on an empty stack.
			string k = ((string) (path.Pop()) );
			// True when names remain below this one, which means the change is inside the field
			// rather than a replacement of it.
			bool greaterThanOne = path.Count > 0;
			switch (k){
				case "clanResources":
				{
					if (!greaterThanOne) 
					{
						// Replacing all of clanResources builds a new dictionary from value with
						// the Dispatch-side conversions, which behave like the constructor's: keys
						// unchanged, values through Runtime.toInt.
						global::lanvetor.evtedor.clanData.ClanWarResult_Dispatch_711__Fun_4 keyFun = global::lanvetor.evtedor.clanData.ClanWarResult_Dispatch_711__Fun_4.__hx_current ?? (global::lanvetor.evtedor.clanData.ClanWarResult_Dispatch_711__Fun_4.__hx_current = new global::lanvetor.evtedor.clanData.ClanWarResult_Dispatch_711__Fun_4());
						global::lanvetor.evtedor.clanData.ClanWarResult_Dispatch_711__Fun_3 valueFun = global::lanvetor.evtedor.clanData.ClanWarResult_Dispatch_711__Fun_3.__hx_current ?? (global::lanvetor.evtedor.clanData.ClanWarResult_Dispatch_711__Fun_3.__hx_current = new global::lanvetor.evtedor.clanData.ClanWarResult_Dispatch_711__Fun_3());
						this._clanResources = new global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>(new global::System.Func<string, string>(keyFun.Delegate), new global::System.Func<object, int>(valueFun.Delegate), value);
						// Handlers run after the new dictionary is stored, so reading
						// clanResources inside them gives the new map.
						if (this.clanResourcesChanged != default(System.Action<global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>>)) 
						{
							this.clanResourcesChanged(this._clanResources);
						}
						
					}
					 else 
					{
						// Deeper paths go into the existing dictionary, which must be non-null;
						// its return value is not passed on, and this case returns true.
						this.clanResources.Dispatch(path, value);
					}
					
					return true;
					
				}
				case "enemyClanInfo":
				{
					if (!greaterThanOne) 
					{
						// A whole new ClanWarInfoData replaces the old one; handlers on the old
						// object's events are not moved over.
						this._enemyClanInfo = new global::lanvetor.evtedor.clanData.ClanWarInfoData(value);
						if (this.enemyClanInfoChanged != default(System.Action<global::lanvetor.evtedor.clanData.ClanWarInfoData>)) 
						{
							this.enemyClanInfoChanged(this._enemyClanInfo);
						}
						
					}
					 else 
					{
						this.enemyClanInfo.Dispatch(path, value);
					}
					
					return true;
					
				}
				case "freeSpeedUps":
				{
					if (!greaterThanOne) 
					{
						// Same copy as in the constructor, from the last index down; a null value
						// stores null rather than an empty array.
						int[] speedUps = null;
						if (value != null) 
						{
							global::haxe.root.Array items = ((global::haxe.root.Array) (value) );
							int count = ((int) (items.length) );
							int[] converted = new int[((int) (count) )];
							while (( count > 0 )) {
								( count )--;
								converted[((int) (count) )] = global::haxe.lang.Runtime.toInt(items.__get(((int) (count) )));
							}
							
							speedUps = converted;
						}
						
						this._freeSpeedUps = speedUps;
						if (this.freeSpeedUpsChanged != default(System.Action<int[]>)) 
						{
							this.freeSpeedUpsChanged(this._freeSpeedUps);
						}
						
					}
					 else 
					{
						// freeSpeedUps is replaced only as a whole, so a longer path under it
						// throws.
						throw new global::System.Exception("Invalid change dispatch: " + global::haxe.lang.Runtime.concat("freeSpeedUps", ""));
					}
					
					return true;
					
				}
				case "playersResources":
				{
					if (!greaterThanOne) 
					{
						// Replacing the whole per-player map uses ClanWarResult_Dispatch_711__Fun
						// as the value conversion, which builds each entry's inner map with
						// unchanged keys and Runtime.toInt values.
						global::lanvetor.evtedor.clanData.ClanWarResult_Dispatch_711__Fun_2 keyFun = global::lanvetor.evtedor.clanData.ClanWarResult_Dispatch_711__Fun_2.__hx_current ?? (global::lanvetor.evtedor.clanData.ClanWarResult_Dispatch_711__Fun_2.__hx_current = new global::lanvetor.evtedor.clanData.ClanWarResult_Dispatch_711__Fun_2());
						global::lanvetor.evtedor.clanData.ClanWarResult_Dispatch_711__Fun valueFun = global::lanvetor.evtedor.clanData.ClanWarResult_Dispatch_711__Fun.__hx_current ?? (global::lanvetor.evtedor.clanData.ClanWarResult_Dispatch_711__Fun.__hx_current = new global::lanvetor.evtedor.clanData.ClanWarResult_Dispatch_711__Fun());
						this._playersResources = new global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>>(new global::System.Func<string, string>(keyFun.Delegate), new global::System.Func<object, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>>(valueFun.Delegate), value);
						if (this.playersResourcesChanged != default(System.Action<global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>>>)) 
						{
							this.playersResourcesChanged(this._playersResources);
						}
						
					}
					 else 
					{
						// Deeper paths go into the existing per-player map, and that map's own
						// Dispatch handles the remaining names.
						this.playersResources.Dispatch(path, value);
					}
					
					return true;
					
				}
				case "selfClanInfo":
				{
					if (!greaterThanOne) 
					{
						// Same replacement rule as enemyClanInfo: a fresh object, with old
						// handlers left behind.
						this._selfClanInfo = new global::lanvetor.evtedor.clanData.ClanWarInfoData(value);
						if (this.selfClanInfoChanged != default(System.Action<global::lanvetor.evtedor.clanData.ClanWarInfoData>)) 
						{
							this.selfClanInfoChanged(this._selfClanInfo);
						}
						
					}
					 else 
					{
						this.selfClanInfo.Dispatch(path, value);
					}
					
					return true;
					
				}
				case "time":
				{
					if (!greaterThanOne) 
					{
						this._time = global::haxe.lang.Runtime.toDouble(value);
						if (this.timeChanged != default(System.Action<double>)) 
						{
							this.timeChanged(this._time);
						}
						
					}
					 else 
					{
						throw new global::System.Exception("Invalid change dispatch: " + global::haxe.lang.Runtime.concat("time", ""));
					}
					
					return true;
					
				}
				case "warId":
				{
					if (!greaterThanOne) 
					{
						this._warId = ((int) (global::haxe.lang.Runtime.toInt(value)) );
						if (this.warIdChanged != default(System.Action<int>)) 
						{
							this.warIdChanged(this._warId);
						}
						
					}
					 else 
					{
						throw new global::System.Exception("Invalid change dispatch: " + global::haxe.lang.Runtime.concat("warId", ""));
					}
					
					return true;
					
				}
				
				
				default:
				{
					// Pushing the name back leaves the stack as it came in, so the caller sees an
					// unchanged path along with false.
					path.Push(((string) (k) ));
					return false;
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Only _freeSpeedUps is ever set to null, when the record lacked freeSpeedUps or Dispatch
		/// received null; the other reference fields always hold objects built in this class.
		/// </summary>
		protected global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> _clanResources;
		
		protected global::lanvetor.evtedor.clanData.ClanWarInfoData _enemyClanInfo;
		
		protected int[] _freeSpeedUps;
		
		protected global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>> _playersResources;
		
		protected global::lanvetor.evtedor.clanData.ClanWarInfoData _selfClanInfo;
		
		protected double _time;
		
		protected int _warId;
		
	}
	
	
}

namespace lanvetor.evtedor.clanData{
	using System;
	using System.Collections.Generic;
	using haxe.lang;
	/// <summary>
	/// Key conversion for a Dispatch-time rebuild of clanResources; Delegate returns the key
	/// unchanged.
	/// </summary>
	public class ClanWarResult_Dispatch_711__Fun_4 : global::haxe.lang.Function {
		
		
		public ClanWarResult_Dispatch_711__Fun_4() : base(1, 0) {
		}
		
		
		public static global::lanvetor.evtedor.clanData.ClanWarResult_Dispatch_711__Fun_4 __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// A key that arrives in the numeric slot, marked by Runtime.undefined in the dynamic
			// one, is turned into its string form first.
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
	/// Value conversion for clanResources in Dispatch: Runtime.toInt on the raw value, then widened
	/// to double by __hx_invoke1_f.
	/// </summary>
	public class ClanWarResult_Dispatch_711__Fun_3 : global::haxe.lang.Function {
		
		
		public ClanWarResult_Dispatch_711__Fun_3() : base(1, 1) {
		}
		
		
		public static global::lanvetor.evtedor.clanData.ClanWarResult_Dispatch_711__Fun_3 __hx_current;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// Uses the boxed number when the dynamic argument is Runtime.undefined.
			object argument = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1);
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
	/// Key conversion for the outer per-player map in Dispatch; keys pass through unchanged.
	/// </summary>
	public class ClanWarResult_Dispatch_711__Fun_2 : global::haxe.lang.Function {
		
		
		public ClanWarResult_Dispatch_711__Fun_2() : base(1, 0) {
		}
		
		
		public static global::lanvetor.evtedor.clanData.ClanWarResult_Dispatch_711__Fun_2 __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			string key = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (__fn_float1) )) : global::haxe.lang.Runtime.toString(__fn_dyn1));
			return this.Delegate(key);
		}
		
		
		public string Delegate(string k1){
			return k1;
		}
		
	}

}

namespace lanvetor.evtedor.clanData{
	using System;
	using System.Collections.Generic;
	using haxe.lang;
	/// <summary>
	/// Key conversion for each inner per-player map, used by
	/// ClanWarResult_Dispatch_711__Fun.Delegate.
	/// </summary>
	public class ClanWarResult_Dispatch_711__Fun_1 : global::haxe.lang.Function {
		
		
		public ClanWarResult_Dispatch_711__Fun_1() : base(1, 0) {
		}
		
		
		public static global::lanvetor.evtedor.clanData.ClanWarResult_Dispatch_711__Fun_1 __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			string key = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (__fn_float1) )) : global::haxe.lang.Runtime.toString(__fn_dyn1));
			return this.Delegate(key);
		}
		
		
		public string Delegate(string k2){
			return k2;
		}
		
	}

}

namespace lanvetor.evtedor.clanData{
	using System;
	using System.Collections.Generic;
	using haxe.lang;
	/// <summary>
	/// Value conversion for each inner per-player map: Runtime.toInt on each raw value.
	/// </summary>
	public class ClanWarResult_Dispatch_711__Fun_0 : global::haxe.lang.Function {
		
		
		public ClanWarResult_Dispatch_711__Fun_0() : base(1, 1) {
		}
		
		
		public static global::lanvetor.evtedor.clanData.ClanWarResult_Dispatch_711__Fun_0 __hx_current;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object argument = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1);
			return ((double) (this.Delegate(argument)) );
		}
		
		
		public int Delegate(object v2){
			return global::haxe.lang.Runtime.toInt(v2);
		}
		
	}

}

namespace lanvetor.evtedor.clanData{
	using System;
	using System.Collections.Generic;
	using haxe.lang;
	/// <summary>
	/// Value conversion for the outer per-player map; unlike the int conversions it returns through
	/// __hx_invoke1_o, since its result is an object.
	/// </summary>
	public class ClanWarResult_Dispatch_711__Fun : global::haxe.lang.Function {
		
		
		public ClanWarResult_Dispatch_711__Fun() : base(1, 0) {
		}
		
		
		public static global::lanvetor.evtedor.clanData.ClanWarResult_Dispatch_711__Fun __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// Falls back to the boxed number when the dynamic argument is Runtime.undefined.
			object argument = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1);
			return this.Delegate(argument);
		}
		
		
		/// <summary>
		/// Builds a fresh inner dictionary for one entry from v1, using the shared Fun_1 key and
		/// Fun_0 value conversions, so each inner map follows the same string-to-int rules as
		/// clanResources.
		/// </summary>
		public global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> Delegate(object v1) {
			global::lanvetor.evtedor.clanData.ClanWarResult_Dispatch_711__Fun_1 keyFun = global::lanvetor.evtedor.clanData.ClanWarResult_Dispatch_711__Fun_1.__hx_current ?? (global::lanvetor.evtedor.clanData.ClanWarResult_Dispatch_711__Fun_1.__hx_current = new global::lanvetor.evtedor.clanData.ClanWarResult_Dispatch_711__Fun_1());
			global::lanvetor.evtedor.clanData.ClanWarResult_Dispatch_711__Fun_0 valueFun = global::lanvetor.evtedor.clanData.ClanWarResult_Dispatch_711__Fun_0.__hx_current ?? (global::lanvetor.evtedor.clanData.ClanWarResult_Dispatch_711__Fun_0.__hx_current = new global::lanvetor.evtedor.clanData.ClanWarResult_Dispatch_711__Fun_0());
			return new global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>(new global::System.Func<string, string>(keyFun.Delegate), new global::System.Func<object, int>(valueFun.Delegate), v1);
		}
		
	}

}

namespace lanvetor.evtedor.clanData{
	using System;
	using System.Collections.Generic;
	using haxe.lang;
	/// <summary>
	/// Key conversion for clanResources in the constructor; it behaves like
	/// ClanWarResult_Dispatch_711__Fun_4 but has its own shared instance.
	/// </summary>
	public class ClanWarResult_new_711__Fun_4 : global::haxe.lang.Function {
		
		
		public ClanWarResult_new_711__Fun_4() : base(1, 0) {
		}
		
		
		public static global::lanvetor.evtedor.clanData.ClanWarResult_new_711__Fun_4 __hx_current;
		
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
	/// Value conversion for clanResources in the constructor: Runtime.toInt, widened to double.
	/// </summary>
	public class ClanWarResult_new_711__Fun_3 : global::haxe.lang.Function {
		
		
		public ClanWarResult_new_711__Fun_3() : base(1, 1) {
		}
		
		
		public static global::lanvetor.evtedor.clanData.ClanWarResult_new_711__Fun_3 __hx_current;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object argument = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1);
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
	/// Key conversion for the outer per-player map in the constructor; keys pass through unchanged.
	/// </summary>
	public class ClanWarResult_new_711__Fun_2 : global::haxe.lang.Function {
		
		
		public ClanWarResult_new_711__Fun_2() : base(1, 0) {
		}
		
		
		public static global::lanvetor.evtedor.clanData.ClanWarResult_new_711__Fun_2 __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			string key = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (__fn_float1) )) : global::haxe.lang.Runtime.toString(__fn_dyn1));
			return this.Delegate(key);
		}
		
		
		public string Delegate(string k1){
			return k1;
		}
		
	}

}

namespace lanvetor.evtedor.clanData{
	using System;
	using System.Collections.Generic;
	using haxe.lang;
	/// <summary>
	/// Key conversion that returns the key unchanged, kept as its own shared instance and behaving
	/// like ClanWarResult_Dispatch_711__Fun_1.
	/// </summary>
	public class ClanWarResult_new_711__Fun_1 : global::haxe.lang.Function {
		
		
		public ClanWarResult_new_711__Fun_1() : base(1, 0) {
		}
		
		
		public static global::lanvetor.evtedor.clanData.ClanWarResult_new_711__Fun_1 __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			string key = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (__fn_float1) )) : global::haxe.lang.Runtime.toString(__fn_dyn1));
			return this.Delegate(key);
		}
		
		
		public string Delegate(string k2){
			return k2;
		}
		
	}

}
