/*
 * Holds one join request with level, rating, message text and user name, all read from a raw value
 * at construction. When the popped path name is the last segment, Dispatch updates that single
 * field: it stores the converted value first, then raises the field's change event with it. Every
 * field is scalar, so any path that continues under one of them throws an Exception naming the
 * field. A name that matches no field is pushed back onto the stack and false is returned, leaving
 * the stack as the caller passed it.
 */
namespace lanvetor.evtedor.clanData {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using haxe.root;
	
	public class ClanJoinRequest : global::lanvetor.IDispatcher {
		
		protected int _level;
		
		protected string _message;
		
		protected int _rating;
		
		protected string _userName;
		
		public ClanJoinRequest(object value) {
			unchecked {
				// Numeric fields are read as doubles and cast, so 12.0 gives 12 and a fractional
				// value loses its fraction.
				this._level = ((int) (global::haxe.lang.Runtime.getField_f(((object) (value) ), "level", 1919096196, true)) );
				// Strings go through Runtime.toString, so a non-string message arrives in its
				// string form.
				this._message = ((string) (global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "message", 437335495, true)) ))) );
				this._rating = ((int) (global::haxe.lang.Runtime.getField_f(((object) (value) ), "rating", 998913053, true)) );
				this._userName = ((string) (global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "userName", 197440054, true)) ))) );
			}
			
		}
		
		
		public event Action<string> userNameChanged;
		
		public event Action<int> ratingChanged;
		
		public event Action<string> messageChanged;
		
		public event Action<int> levelChanged;
		
		public string userName {
			get {
				return this._get_userName();
			}
			
		}
		
		
		public int rating {
			get {
				return this._get_rating();
			}
			
		}
		
		
		public string message {
			get {
				return this._get_message();
			}
			
		}
		
		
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
		
		
		protected string _get_message() {
			unchecked {
				return this._message;
			}
			
		}
		
		
		protected int _get_rating() {
			unchecked {
				return this._rating;
			}
			
		}
		
		
		protected string _get_userName() {
			unchecked {
				return this._userName;
			}
			
		}
		
		
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			unchecked {
				string pathHead = path.Pop();
				// With "rating" alone on the stack, Pop empties it, Count is 0 and rating is
				// replaced. With "rating" above another segment, Count is 1 and the case throws.
				bool isPropChange = path.Count > 0;
				switch (pathHead) {
					case "level":
					{
						if (! isPropChange) {
							// Runtime.toInt coerces the incoming dynamic value into the int field.
							this._level = ((int) (global::haxe.lang.Runtime.toInt(((object) (value) ))) );
							if (this.levelChanged != null) {
								// The event is raised only after the field holds the new value, so
								// handlers that read level see the update.
								this.levelChanged(((int) (this._level) ));
							}
							
						}
						 else {
							throw new global::System.Exception("Invalid change dispatch: level");
						}
						
						break;
					}
					
					
					case "message":
					{
						if (! isPropChange) {
							this._message = ((string) (global::haxe.lang.Runtime.toString(((object) (value) ))) );
							if (this.messageChanged != null) {
								this.messageChanged(((string) (this._message) ));
							}
							
						}
						 else {
							throw new global::System.Exception("Invalid change dispatch: message");
						}
						
						break;
					}
					
					
					case "rating":
					{
						if (! isPropChange) {
							this._rating = ((int) (global::haxe.lang.Runtime.toInt(((object) (value) ))) );
							if (this.ratingChanged != null) {
								this.ratingChanged(((int) (this._rating) ));
							}
							
						}
						 else {
							throw new global::System.Exception("Invalid change dispatch: rating");
						}
						
						break;
					}
					
					
					case "userName":
					{
						if (! isPropChange) {
							this._userName = ((string) (global::haxe.lang.Runtime.toString(((object) (value) ))) );
							if (this.userNameChanged != null) {
								this.userNameChanged(((string) (this._userName) ));
							}
							
						}
						 else {
							throw new global::System.Exception("Invalid change dispatch: userName");
						}
						
						break;
					}
					
					
					default:
					{
						path.Push(pathHead);
						// Restoring the segment keeps the stack intact for the caller's next
						// handler.
						return false;
					}
					
				}
				
				return true;
			}
			
		}
		
		
	}
}
