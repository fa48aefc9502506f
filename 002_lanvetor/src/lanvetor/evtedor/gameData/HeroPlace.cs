/*
 * Extends MapItem with a hero id and an optional owner id read from an anonymous structure.
 * Dispatch first offers the change to the MapItem base and looks at the path itself only when the
 * base returns false. Both own fields are leaves, so deeper paths throw, and each accepted update
 * raises its matching event with the stored value.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
	public class HeroPlace : global::lanvetor.evtedor.gameData.MapItem, IDispatcher {
		/// <param name="value">Anonymous structure data</param>
		public   HeroPlace(object value) : base(value) {
			unchecked {
				// heroId is read without a presence check, and the double is truncated to int, so
				// 7.0 becomes 7.
				this._heroId = ((int) (global::haxe.lang.Runtime.getField_f(value, "heroId", 138734197, true)) );
				// ownerId is optional and stays null when absent.
				if (global::haxe.root.Reflect.hasField(value, "ownerId")) {
					this._ownerId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "ownerId", 896764654, true));
				}
			}
		}
		
		
		public event global::System.Action<string> ownerIdChanged;
		
		public event global::System.Action<int> heroIdChanged;
		
		/// <param name="path">Change path</param>
		/// <param name="value">Changed value</param>
		/// <returns>True, if field was found</returns>
		/// Dispatch changes through data
		public override   bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			// Keys the base recognises never reach the checks below. The key popped next is
			// whatever sits on top of the stack after base.Dispatch returns false.
			if (base.Dispatch(path, value)) {
				return true;
			}
			
			string key = path.Pop();
			bool nested = ( ( path.Count > 0 ) );
			if (((key == "heroId"))) {
				if (nested) {
					throw new global::System.Exception("Invalid change dispatch: heroId");
				}
				else {
					this._heroId = global::haxe.lang.Runtime.toInt(value);
					if (( this.heroIdChanged != null )) {
						this.heroIdChanged(((int) (this._heroId) ));
					}
				}
			}
			else if (((key == "ownerId"))) {
				if (nested) {
					throw new global::System.Exception("Invalid change dispatch: ownerId");
				}
				else {
					// A null value clears the owner; anything else goes through Runtime.toString.
					this._ownerId = ( (( value == null )) ? (( (string) (default(string)) )) : (( (string) (global::haxe.lang.Runtime.toString(value)) ))) ;
					if (( this.ownerIdChanged != null )) {
						this.ownerIdChanged(this._ownerId);
					}
				}
			}
			else {
				// The key is pushed back so the stack matches what this method saw, and false
				// tells the caller nothing was handled.
				path.Push(key);
				return false;
			}
			
			return true;
		}
		
		
		protected   string _get_ownerId() {
			return this._ownerId;
		}
		
		
		protected   int _get_heroId() {
			return this._heroId;
		}
		
		
		/// <summary>
		/// Getter: OwnerId
		///             Hero owner id
		/// </summary>
		public   string ownerId{
			get {
				return this._get_ownerId();
			}
		}
		
		
		/// <summary>
		/// Getter: HeroId
		///             Hero id
		/// </summary>
		public   int heroId{
			get {
				return this._get_heroId();
			}
		}
		
		
		protected   int _heroId;
		
		protected   string _ownerId;
	}
}
