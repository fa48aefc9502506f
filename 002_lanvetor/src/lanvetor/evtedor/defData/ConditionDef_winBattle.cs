/*
 * Holds three optional condition settings, one whole number and two flags, read from a dynamic
 * object, and updates them one at a time through Dispatch. The constructor sets only the keys the
 * source has, so an absent key leaves its property null. Dispatch pops a key from the change path,
 * stores the value for a matching leaf key, and raises that key's event. It throws when more path
 * remains, and returns false with the key restored when no key matches.
 */
using System;
using System.Collections.Generic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.defData;
namespace lanvetor.evtedor.defData {
	public class ConditionDef_winBattle : IDispatcher {
		protected int? _level;
		
		public           event System.Action<int?> levelChanged;
		
		protected int? _get_level() {
			return this._level;
		}
		
		public int? level {
			get { return _get_level(); }
		}
		
		protected bool? _noLoss;
		
		public           event System.Action<bool?> noLossChanged;
		
		protected bool? _get_noLoss() {
			return this._noLoss;
		}
		
		public bool? noLoss {
			get { return _get_noLoss(); }
		}
		
		protected bool? _player;
		
		public           event System.Action<bool?> playerChanged;
		
		protected bool? _get_player() {
			return this._player;
		}
		
		public bool? player {
			get { return _get_player(); }
		}
		
		/// <summary>
		/// The three keys are read independently. For example, a source containing level = 5 and
		/// nothing else yields level 5, while noLoss and player stay null.
		/// </summary>
		public ConditionDef_winBattle(object value) {
			if (global::haxe.root.Reflect.hasField(value, "level")) {
				this._level = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "level", 1919096196, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "noLoss")) {
				this._noLoss = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "noLoss", 390916804, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "player")) {
				this._player = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "player", 934865761, true));
			}
		}

		public virtual bool Dispatch (Stack<string> path, object value) {
			var key = path.Pop();
			var final = path.Count > 0;
			switch (key) {
				case "level":
				if (!final) {
					// A null value sets level back to null, as in the constructor's missing-key
					// case. The event then receives the stored value, not the raw input.
					this._level = value == null ? default(int?) : global::haxe.lang.Runtime.toInt(value);
					if (levelChanged != null) {
						levelChanged(this._level);
					}
				} else {
					throw new global::System.Exception("Invalid change dispatch: level");
				}
				break;
				
				case "noLoss":
				if (!final) {
					this._noLoss = value == null ? default(bool?) : global::haxe.lang.Runtime.toBool(value);
					if (noLossChanged != null) {
						noLossChanged(this._noLoss);
					}
				} else {
					throw new global::System.Exception("Invalid change dispatch: noLoss");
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
				
				default:
				path.Push(key);
				return false;
			}
			return true;
		}
	}
}
