/*
 * Holds one research entry: a state id string, an int level and an optional isNew flag. The values
 * are read from a loosely typed object and then updated field by field through Dispatch. Each
 * accepted change stores the converted value and then raises the matching event. A path that
 * continues below any of the three fields throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Array = System.Array;
using haxe.root;


namespace lanvetor.evtedor.gameData
{
	public class ResearchItem : global::lanvetor.IDispatcher
	{
		
		public event global::System.Action<string> stateIdChanged;
		
		public event global::System.Action<int> levelChanged;
		
		public event global::System.Action<System.Nullable<bool>> isNewChanged;
		
		public ResearchItem(object value) 
		{
			// isNew is optional; when it is absent the field stays null rather than false.
			if (global::haxe.root.Reflect.hasField(value, "isNew")) {
				this._isNew = ((bool) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "isNew", 1095891606, true))) );
			}
			
			// level is read as a number and truncated by the cast, so 3.9 would become 3.
			this._level = ((int) (global::haxe.lang.Runtime.getField_f(value, "level", 1919096196, true)) );
			this._stateId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "stateId", 912399436, true));
		}
		
		
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value)
		{
			string prop = path.Pop();
			bool isLast = ( (path.Count) > 0 );
			switch (prop)
			{
				case "isNew":
				{
					if ( ! (isLast) )
					{
						// A null value clears the flag to null instead of being coerced to false.
						this._isNew = ( (value == null) ? (default(global::System.Nullable<bool>)) : (((global::System.Nullable<bool>) (((bool) (global::haxe.lang.Runtime.toBool(value)) )) )) );
						if ((this.isNewChanged) != null) {
							this.isNewChanged(this._isNew);
						}
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: isNew");
					}
					
					break;
				}
				
				
				case "level":
				{
					if ( ! (isLast) )
					{
						// The value is converted by Runtime.toInt rather than cast, so a non-int
						// dynamic value still yields an int.
						this._level = ((int) (global::haxe.lang.Runtime.toInt(value)) );
						if ((this.levelChanged) != null) {
							this.levelChanged(this._level);
						}
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: level");
					}
					
					break;
				}
				
				
				case "stateId":
				{
					if ( ! (isLast) )
					{
						this._stateId = global::haxe.lang.Runtime.toString(value);
						if ((this.stateIdChanged) != null) {
							this.stateIdChanged(this._stateId);
						}
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: stateId");
					}
					
					break;
				}
				
				
				default:
				{
					path.Push(prop);
					return false;
				}
				
			}
			
			return true;
		}
		
		
		protected System.Nullable<bool> _get_isNew()
		{
			return this._isNew;
		}


		protected int _get_level()
		{
			return this._level;
		}


		protected string _get_stateId()
		{
			return this._stateId;
		}


		protected System.Nullable<bool> _isNew;
		
		protected int _level;
		
		protected string _stateId;
		
		public string stateId{ get{ return this._get_stateId(); } }
		public int level{ get{ return this._get_level(); } }
		public System.Nullable<bool> isNew{ get{ return this._get_isNew(); } }
	}
}
