/*
 * Holds one string, mapId, read unconditionally from a dynamic object. Dispatch replaces it and
 * raises mapIdChanged when "mapId" is the last path element. A deeper path throws, and any other
 * key is pushed back with false returned.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
namespace lanvetor.evtedor.gameData{
	
	public class LockMapServiceData : global::lanvetor.IDispatcher {
		public LockMapServiceData(object value) {
			this._mapId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "mapId", 52439447, true));
		}
		
		
		public event Action<string> mapIdChanged;
		
		public string mapId {
			get {
				return this._get_mapId();
			}
		}
		
		
		protected string _mapId;
		
		
		protected string _get_mapId() {
			return this._mapId;
		}
		
		
		public virtual bool Dispatch(Stack<string> path, object value) {
			string key = ((string) (path.Pop()) );
			bool hasNext = ( path.Count > 0 );
			// The popped key is compared by plain string equality after Runtime.toString.
			if ((global::haxe.lang.Runtime.toString(key) == "mapId")) {
				if ( ! (hasNext) ) {
					this._mapId = global::haxe.lang.Runtime.toString(value);
					if ( this.mapIdChanged != null ) {
						this.mapIdChanged(this._mapId);
					}
					
				}
				else {
					throw new global::System.Exception("Invalid change dispatch: mapId");
				}
				
			}
			else {
				path.Push(key);
				return false;
			}
			
			return true;
		}
		
	}
}
