/*
 * Builds map, an optional owner and self from one dynamic object, and routes each change path by
 * its top segment. When map, owner or self is the last segment, that child is replaced whole and
 * its Changed event fires. When more segments follow, the rest of the stack goes to that child's
 * own Dispatch and no event fires here.
 */
namespace lanvetor.evtedor.gameData {
	using global::System;
	using global::System.Collections.Generic;
	
	public class GameData : global::lanvetor.IDispatcher {
		public    GameData(object value) {
			// map and self are built unconditionally, while owner is built only when the source
			// has that field and otherwise stays null.
			this._map = new global::lanvetor.evtedor.gameData.MapData(global::haxe.lang.Runtime.getField(value, "map", 5442204, true));
			if (global::haxe.root.Reflect.hasField(value, "owner")) {
				this._owner = new global::lanvetor.evtedor.gameData.OwnerData(global::haxe.lang.Runtime.getField(value, "owner", 947296307, true));
			}
			
			this._self = new global::lanvetor.evtedor.gameData.PlayerData(global::haxe.lang.Runtime.getField(value, "self", 1280347020, true));
		}
		
		
		public   global::lanvetor.evtedor.gameData.MapData map {
			get {
				return this._get_map();
			}
		}
		
		
		public   global::lanvetor.evtedor.gameData.OwnerData owner {
			get {
				return this._get_owner();
			}
		}
		
		
		public   global::lanvetor.evtedor.gameData.PlayerData self {
			get {
				return this._get_self();
			}
		}
		
		
		public   event global::System.Action<global::lanvetor.evtedor.gameData.MapData> mapChanged;
		
		
		public   event global::System.Action<global::lanvetor.evtedor.gameData.OwnerData> ownerChanged;
		
		
		public   event global::System.Action<global::lanvetor.evtedor.gameData.PlayerData> selfChanged;
		
		
		protected   global::lanvetor.evtedor.gameData.MapData _map;
		
		protected   global::lanvetor.evtedor.gameData.OwnerData _owner;
		
		protected   global::lanvetor.evtedor.gameData.PlayerData _self;
		
		
		protected   global::lanvetor.evtedor.gameData.MapData _get_map() {
			return this._map;
		}
		
		
		protected   global::lanvetor.evtedor.gameData.OwnerData _get_owner() {
			return this._owner;
		}
		
		
		protected   global::lanvetor.evtedor.gameData.PlayerData _get_self() {
			return this._self;
		}
		
		
		public virtual  bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			string head = path.Pop();
			bool recursing = ( path.Count > 0 );
			if ((head == "map")) {
				if ( ! ( recursing ) ) {
					// Replacing map always builds a new MapData from the value, with no null
					// branch unlike owner. Subscribers to the old instance's events receive no
					// further updates.
					this._map = new global::lanvetor.evtedor.gameData.MapData(value);
					if (( this.mapChanged != default(global::System.Action<global::lanvetor.evtedor.gameData.MapData>) )) {
						this.mapChanged(this._map);
					}
					
				}
				 else {
					// Deeper paths go to the existing child; for example, "self" on top of a
					// PlayerData field name lands in PlayerData.Dispatch with only that name left
					// on the stack.
					this.map.Dispatch(path, value);
				}
				
			}
			else if ((head == "owner")) {
				if ( ! ( recursing ) ) {
					// owner accepts null, which clears it; any other value builds a new OwnerData.
					this._owner = ( ( value == null ) ? ( default(global::lanvetor.evtedor.gameData.OwnerData) ) : (new global::lanvetor.evtedor.gameData.OwnerData(value)) );
					if (( this.ownerChanged != default(global::System.Action<global::lanvetor.evtedor.gameData.OwnerData>) )) {
						this.ownerChanged(this._owner);
					}
					
				}
				 else {
					this.owner.Dispatch(path, value);
				}
				
			}
			else if ((head == "self")) {
				if ( ! ( recursing ) ) {
					this._self = new global::lanvetor.evtedor.gameData.PlayerData(value);
					if (( this.selfChanged != default(global::System.Action<global::lanvetor.evtedor.gameData.PlayerData>) )) {
						this.selfChanged(this._self);
					}
					
				}
				 else {
					this.self.Dispatch(path, value);
				}
				
			}
			else {
				// The stack is restored before returning false, so the caller sees it unchanged.
				path.Push(head);
				return false;
			}
			
			return true;
		}
		
	}
}
