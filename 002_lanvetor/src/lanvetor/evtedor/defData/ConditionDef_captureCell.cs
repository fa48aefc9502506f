/*
 * Holds five optional condition settings read from a dynamic object and lets each one be changed
 * afterward through Dispatch. The constructor copies only the fields the source object actually
 * has, so any field it lacks stays null. Dispatch pops the field name from the top of a change
 * path, stores the new value, then raises that field's changed event with the stored value. The
 * properties are read-only, so after construction a value changes only through Dispatch.
 */
using System;
using System.Collections.Generic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.defData;
namespace lanvetor.evtedor.defData {
	public class ConditionDef_captureCell : IDispatcher {
		protected string _id;
		
		public           event System.Action<string> idChanged;
		
		protected string _get_id() {
			return this._id;
		}
		
		public string id {
			get { return _get_id(); }
		}
		
		protected bool? _noHeroLoss;
		
		public           event System.Action<bool?> noHeroLossChanged;
		
		protected bool? _get_noHeroLoss() {
			return this._noHeroLoss;
		}
		
		public bool? noHeroLoss {
			get { return _get_noHeroLoss(); }
		}
		
		protected bool? _player;
		
		public           event System.Action<bool?> playerChanged;
		
		protected bool? _get_player() {
			return this._player;
		}
		
		public bool? player {
			get { return _get_player(); }
		}
		
		protected string _type;
		
		public           event System.Action<string> typeChanged;
		
		protected string _get_type() {
			return this._type;
		}
		
		public string type {
			get { return _get_type(); }
		}
		
		protected string _useUnitDefId;
		
		public           event System.Action<string> useUnitDefIdChanged;
		
		protected string _get_useUnitDefId() {
			return this._useUnitDefId;
		}
		
		public string useUnitDefId {
			get { return _get_useUnitDefId(); }
		}
		
		/// <summary>
		/// A field is set only when the source has that key, so a missing key leaves the property
		/// null rather than false or empty. For example, a source holding only player = true gives
		/// player true and the other four properties null.
		/// </summary>
		public ConditionDef_captureCell(object value) {
			if (global::haxe.root.Reflect.hasField(value, "id")) {
				this._id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "id", 23515, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "noHeroLoss")) {
				this._noHeroLoss = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "noHeroLoss", 1166956638, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "player")) {
				this._player = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "player", 934865761, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "type")) {
				this._type = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "useUnitDefId")) {
				this._useUnitDefId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "useUnitDefId", 1168158357, true));
			}
		}

		public virtual bool Dispatch (Stack<string> path, object value) {
			// The top of the stack names the field to change. It is removed here and pushed back
			// in the default case when no field matches.
			var key = path.Pop();
			// This is true when segments remain below the popped key, meaning the path points
			// inside the field rather than at it. Every field here is a plain value, so such a
			// path throws in each case.
			var final = path.Count > 0;
			switch (key) {
				case "id":
				if (!final) {
					// A null value clears the field directly instead of going through the
					// converter. The event below fires on every dispatch, even when the new value
					// equals the old one.
					this._id = value == null ? null : global::haxe.lang.Runtime.toString(value);
					if (idChanged != null) {
						idChanged(this._id);
					}
				} else {
					throw new global::System.Exception("Invalid change dispatch: id");
				}
				break;
				
				case "noHeroLoss":
				if (!final) {
					this._noHeroLoss = value == null ? default(bool?) : global::haxe.lang.Runtime.toBool(value);
					if (noHeroLossChanged != null) {
						noHeroLossChanged(this._noHeroLoss);
					}
				} else {
					throw new global::System.Exception("Invalid change dispatch: noHeroLoss");
				}
				break;
				
				case "player":
				if (!final) {
					this._player = value == null ? default(bool?) : global::haxe.lang.Runtime.toBool(value);
					if (playerChanged != null) {
						playerChanged(this._player);
					}
				} else {
					throw new global::System.Exception("Invalid change dispatch: player");
				}
				break;
				
				case "type":
				if (!final) {
					this._type = value == null ? null : global::haxe.lang.Runtime.toString(value);
					if (typeChanged != null) {
						typeChanged(this._type);
					}
				} else {
					throw new global::System.Exception("Invalid change dispatch: type");
				}
				break;
				
				case "useUnitDefId":
				if (!final) {
					this._useUnitDefId = value == null ? null : global::haxe.lang.Runtime.toString(value);
					if (useUnitDefIdChanged != null) {
						useUnitDefIdChanged(this._useUnitDefId);
					}
				} else {
					throw new global::System.Exception("Invalid change dispatch: useUnitDefId");
				}
				break;
				
				default:
				// Restoring the key hands the stack back as the caller passed it, so a false
				// return leaves the path intact.
				path.Push(key);
				return false;
			}
			return true;
		}
	}
}
