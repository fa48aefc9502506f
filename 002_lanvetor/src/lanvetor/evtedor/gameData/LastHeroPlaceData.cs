/*
 * Holds a hero id and a Vector of coordinates read from a dynamic object. Dispatch replaces either
 * value when its name is the last path element, forwards deeper coords paths to the Vector, and
 * throws on deeper heroId paths.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
namespace lanvetor.evtedor.gameData{
	
	public class LastHeroPlaceData : global::lanvetor.IDispatcher {
		public LastHeroPlaceData(object value) {
			// coords is built unconditionally, and heroId is truncated from the double that
			// getField_f returns.
			this._coords = new global::lanvetor.evtedor.vector.Vector(global::haxe.lang.Runtime.getField(value, "coords", 1216652318, true));
			this._heroId = ((int) (global::haxe.lang.Runtime.getField_f(value, "heroId", 138734197, true)) );
		}
		
		
		public event Action<int> heroIdChanged;
		
		public event Action<global::lanvetor.evtedor.vector.Vector> coordsChanged;
		
		public int heroId {
			get {
				return this._get_heroId();
			}
		}
		
		
		public global::lanvetor.evtedor.vector.Vector coords {
			get {
				return this._get_coords();
			}
		}
		
		
		protected global::lanvetor.evtedor.vector.Vector _coords;
		
		protected int _heroId;
		
		
		protected global::lanvetor.evtedor.vector.Vector _get_coords() {
			return this._coords;
		}
		
		
		protected int _get_heroId() {
			return this._heroId;
		}
		
		
		public virtual bool Dispatch(Stack<string> path, object value) {
			string key = ((string) (path.Pop()) );
			bool hasNext = ( path.Count > 0 );
			switch (global::haxe.lang.Runtime.toString(key)) {
				case "coords":
				{
					if ( ! (hasNext) ) {
						// coords has no null branch: value always goes to a new Vector, which
						// replaces the old one.
						this._coords = new global::lanvetor.evtedor.vector.Vector(value);
						if ( this.coordsChanged != null ) {
							this.coordsChanged(this._coords);
						}
						
					}
					else {
						// Nested coordinate changes edit the existing Vector in place and do not
						// raise coordsChanged.
						this.coords.Dispatch(path, value);
					}
					
					break;
				}
				
				
				case "heroId":
				{
					if ( ! (hasNext) ) {
						this._heroId = ((int) (global::haxe.lang.Runtime.toInt(value)) );
						if ( this.heroIdChanged != null ) {
							this.heroIdChanged(this._heroId);
						}
						
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: heroId");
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
