/*
 * Keeps one optional flag, victory, copied from a dynamic object only when the key exists and null
 * otherwise. Dispatch changes it when the popped path key is victory and nothing remains below it,
 * then raises victoryChanged. A deeper path throws, while an unknown key is restored to the stack
 * and reported with false.
 */
using System;
using System.Collections.Generic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.defData;
namespace lanvetor.evtedor.defData {
	public class ConditionDef_finishClanWar : IDispatcher {
		protected bool? _victory;
		
		public           event System.Action<bool?> victoryChanged;
		
		protected bool? _get_victory() {
			return this._victory;
		}
		
		public bool? victory {
			get { return _get_victory(); }
		}
		
		public ConditionDef_finishClanWar(object value) {
			if (global::haxe.root.Reflect.hasField(value, "victory")) {
				this._victory = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "victory", 1946840018, true));
			}
		}

		public virtual bool Dispatch (Stack<string> path, object value) {
			var key = path.Pop();
			var final = path.Count > 0;
			if (key == "victory") {
				if (!final) {
					// Null resets the flag to "not set" rather than false, so listeners can tell
					// an absent value from an explicit false.
					this._victory = value == null ? default(bool?) : global::haxe.lang.Runtime.toBool(value);
					if (victoryChanged != null) {
						victoryChanged(this._victory);
					}
				} else {
					throw new global::System.Exception("Invalid change dispatch: victory");
				}
			} else {
				path.Push(key);
				return false;
			}
			return true;
		}
	}
}
