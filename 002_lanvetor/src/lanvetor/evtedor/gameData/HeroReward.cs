/*
 * Holds a hero definition id and optional boost data built from an anonymous structure. Dispatch
 * pops the first path key, and a defId change must end at that key. boost accepts either a full
 * replacement, which builds a new HeroBoostData from the value, or a deeper path, which goes to
 * the existing boost's own Dispatch. Each top-level update raises the matching event after the
 * field is stored.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
	public class HeroReward : IDispatcher {
		/// <param name="value">Anonymous structure data</param>
		public   HeroReward(object value) {
			unchecked {
				// boost is optional; when absent, _boost stays null.
				if (global::haxe.root.Reflect.hasField(value, "boost")) {
					this._boost = new global::lanvetor.evtedor.defData.HeroBoostData(global::haxe.lang.Runtime.getField(value, "boost", 922232611, true));
				}
				
				// defId is read without a presence check and converted with Runtime.toString.
				this._defId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true));
			}
		}
		
		
		public event global::System.Action<string> defIdChanged;
		
		public event global::System.Action<global::lanvetor.evtedor.defData.HeroBoostData> boostChanged;
		
		/// <param name="path">Change path</param>
		/// <param name="value">Changed value</param>
		/// <returns>True, if field was found</returns>
		/// Dispatch changes through data
		public  virtual   bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			string key = path.Pop();
			bool nested = ( ( path.Count > 0 ) );
			if (((key == "boost"))) {
				if (nested) {
					// Forwarding needs boost to be non-null, otherwise a NullReferenceException is
					// raised. True is returned whatever the nested Dispatch reports, and
					// boostChanged is not raised for nested changes.
					this.boost.Dispatch(path, value);
				}
				else {
					// A null value clears the boost; otherwise a new HeroBoostData replaces the
					// old instance, so references to the old one stop following this reward.
					this._boost = ( (( value == null )) ? (( (global::lanvetor.evtedor.defData.HeroBoostData) (default(global::lanvetor.evtedor.defData.HeroBoostData)) )) : (( (global::lanvetor.evtedor.defData.HeroBoostData) (new global::lanvetor.evtedor.defData.HeroBoostData(value)) ))) ;
					if (( this.boostChanged != null )) {
						this.boostChanged(this._boost);
					}
				}
			}
			else if (((key == "defId"))) {
				if (nested) {
					throw new global::System.Exception("Invalid change dispatch: defId");
				}
				else {
					this._defId = global::haxe.lang.Runtime.toString(value);
					if (( this.defIdChanged != null )) {
						this.defIdChanged(this._defId);
					}
				}
			}
			else {
				// An unknown key is pushed back, leaving the stack as it arrived, and false is
				// returned.
				path.Push(key);
				return false;
			}
			
			return true;
		}
		
		
		protected   global::lanvetor.evtedor.defData.HeroBoostData _get_boost() {
			return this._boost;
		}
		
		
		protected   string _get_defId() {
			return this._defId;
		}
		
		
		/// <summary>
		/// Getter: Boost
		///             Boost data
		/// </summary>
		public   global::lanvetor.evtedor.defData.HeroBoostData boost{
			get {
				return this._get_boost();
			}
		}
		
		
		/// <summary>
		/// Getter: DefId
		///             Hero definizion id
		/// </summary>
		public   string defId{
			get {
				return this._get_defId();
			}
		}
		
		
		protected   global::lanvetor.evtedor.defData.HeroBoostData _boost;
		
		protected   string _defId;
	}
}
