/*
 * Holds an ability's string id and int level, read from a dynamic object. Dispatch updates either
 * one and then raises idChanged or levelChanged with the new value.
 */
namespace lanvetor.evtedor.gameData {
	using haxe.lang;
	using System;
	using System.Collections.Generic;
	public class HeroAbilityData   : IDispatcher {
		
		/// <summary>
		/// Both fields are read without presence checks. level arrives as a double from getField_f
		/// and is truncated toward zero to int.
		/// </summary>
		public HeroAbilityData(object value) {
			unchecked {
				this._id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "id", 23515, true));
				this._level = ((int) (global::haxe.lang.Runtime.getField_f(value, "level", 1919096196, true)) );
			}
		}
		
		
		public event global::System.Action<int> levelChanged;
		
		public event global::System.Action<string> idChanged;
		
		protected string _id;
		
		protected int _level;
		
		public int level {
			get {
				return this._get_level();
			}
			
		}
		
		
		protected int _get_level() {
			return this._level;
		}
		
		
		public string id {
			get {
				return this._get_id();
			}
			
		}
		
		
		protected string _get_id() {
			return this._id;
		}
		
		
		/// <summary>
		/// Pops one segment. A known key with more segments left throws. An unknown key is pushed
		/// back and false is returned, leaving the stack unchanged for the caller.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			unchecked {
				string key = ((string) (path.Pop()) );
				bool subs = (path.Count > 0);
				switch (((string) (key) )){
					case "id":
					{
						if (( ! (subs) )) {
							this._id = global::haxe.lang.Runtime.toString(value);
							if (this.idChanged != null) {
								this.idChanged(this._id);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: id");
						}
						
						break;
					}
					
					
					case "level":
					{
						if (( ! (subs) )) {
							this._level = global::haxe.lang.Runtime.toInt(value);
							if (this.levelChanged != null) {
								this.levelChanged(this._level);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: level");
						}
						
						break;
					}
					
					
					default:
					{
						path.Push(key);
						return false;
					}
					
				}
				
				return true;
			}
		}
		
	}

}
