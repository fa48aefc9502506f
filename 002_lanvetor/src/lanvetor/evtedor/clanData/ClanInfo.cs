/*
 * Holds a clan's id, logo number and name, read from a raw value and kept current by path
 * dispatches; ClanHeadhuntingInfo extends this class. Dispatch consumes the top name on the path
 * stack, and when no segments remain it replaces the matching field and raises its event. All
 * three fields are scalar, so a longer path under any of them throws. Any other name is pushed
 * back and false is returned, which is how ClanHeadhuntingInfo knows to try hhPoints.
 */
namespace lanvetor.evtedor.clanData {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using haxe.root;
	
	public class ClanInfo : global::lanvetor.IDispatcher {
		
		protected string _id;
		
		protected int _logo;
		
		protected string _name;
		
		public ClanInfo(object value) {
			unchecked {
				// id and name go through Runtime.toString, so a numeric id arrives in its string
				// form.
				this._id = ((string) (global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "id", 23515, true)) ))) );
				// logo comes from getField_f as a double and is truncated to int.
				this._logo = ((int) (global::haxe.lang.Runtime.getField_f(((object) (value) ), "logo", 1203216235, true)) );
				this._name = ((string) (global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "name", 1224700491, true)) ))) );
			}
			
		}
		
		
		public event Action<string> nameChanged;
		
		public event Action<int> logoChanged;
		
		public event Action<string> idChanged;
		
		public string name {
			get {
				return this._get_name();
			}
			
		}
		
		
		public int logo {
			get {
				return this._get_logo();
			}
			
		}
		
		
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
		
		
		protected int _get_logo() {
			unchecked {
				return this._logo;
			}
			
		}
		
		
		protected string _get_name() {
			unchecked {
				return this._name;
			}
			
		}
		
		
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			unchecked {
				string pathHead = path.Pop();
				// For example, a stack holding only "name" pops it, leaving Count at 0, so the
				// field is replaced.
				bool isPropChange = path.Count > 0;
				switch (pathHead) {
					case "id":
					{
						if (! isPropChange) {
							this._id = ((string) (global::haxe.lang.Runtime.toString(((object) (value) ))) );
							if (this.idChanged != null) {
								this.idChanged(((string) (this._id) ));
							}
							
						}
						 else {
							throw new global::System.Exception("Invalid change dispatch: id");
						}
						
						break;
					}
					
					
					case "logo":
					{
						if (! isPropChange) {
							this._logo = ((int) (global::haxe.lang.Runtime.toInt(((object) (value) ))) );
							if (this.logoChanged != null) {
								this.logoChanged(((int) (this._logo) ));
							}
							
						}
						 else {
							throw new global::System.Exception("Invalid change dispatch: logo");
						}
						
						break;
					}
					
					
					case "name":
					{
						if (! isPropChange) {
							this._name = ((string) (global::haxe.lang.Runtime.toString(((object) (value) ))) );
							if (this.nameChanged != null) {
								this.nameChanged(((string) (this._name) ));
							}
							
						}
						 else {
							throw new global::System.Exception("Invalid change dispatch: name");
						}
						
						break;
					}
					
					
					default:
					{
						// Returning false with the stack restored lets a subclass pop the same
						// segment again.
						path.Push(pathHead);
						return false;
					}
					
				}
				
				return true;
			}
			
		}
		
		
	}
}
