/*
 * Holds a time value and a user id, read from a raw value and updated by path dispatches. When the
 * popped name is the last segment, Dispatch replaces that field and raises its event. It throws if
 * the path continues under the field, and it pushes unknown names back and returns false.
 */
namespace lanvetor.evtedor.clanData {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using haxe.root;
	
	public class ClanLogBase : global::lanvetor.IDispatcher {
		
		/// <summary>
		/// Kept as a double rather than truncated to int like the other numeric fields in these
		/// classes.
		/// </summary>
		protected double _time;
		
		protected string _userId;
		
		public ClanLogBase(object value) {
			unchecked {
				this._time = ((double) (global::haxe.lang.Runtime.getField_f(((object) (value) ), "time", 1291635725, true)) );
				this._userId = ((string) (global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "userId", 1106197254, true)) ))) );
			}
			
		}
		
		
		public event Action<string> userIdChanged;
		
		public event Action<double> timeChanged;
		
		public string userId {
			get {
				return this._get_userId();
			}
			
		}
		
		
		public double time {
			get {
				return this._get_time();
			}
			
		}
		
		
		protected double _get_time() {
			unchecked {
				return this._time;
			}
			
		}
		
		
		protected string _get_userId() {
			unchecked {
				return this._userId;
			}
			
		}
		
		
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			unchecked {
				string pathHead = path.Pop();
				bool isPropChange = path.Count > 0;
				switch (pathHead) {
					case "time":
					{
						if (! isPropChange) {
							this._time = ((double) (global::haxe.lang.Runtime.toDouble(((object) (value) ))) );
							if (this.timeChanged != null) {
								this.timeChanged(((double) (this._time) ));
							}
							
						}
						 else {
							throw new global::System.Exception("Invalid change dispatch: time");
						}
						
						break;
					}
					
					
					case "userId":
					{
						if (! isPropChange) {
							this._userId = ((string) (global::haxe.lang.Runtime.toString(((object) (value) ))) );
							if (this.userIdChanged != null) {
								this.userIdChanged(((string) (this._userId) ));
							}
							
						}
						 else {
							throw new global::System.Exception("Invalid change dispatch: userId");
						}
						
						break;
					}
					
					
					default:
					{
						// Restores the stack so a caller can offer the segment to another handler.
						path.Push(pathHead);
						return false;
					}
					
				}
				
				return true;
			}
			
		}
		
		
	}
}
