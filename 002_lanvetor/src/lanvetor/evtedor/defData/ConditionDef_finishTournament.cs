/*
 * Keeps one optional flag, winTopLeagueStraight, read from a dynamic object when that key is
 * present. Dispatch replaces it when the change path's top key matches and is the last segment,
 * then notifies winTopLeagueStraightChanged with the stored value. If segments remain under the
 * key it throws. For any other key, the key is pushed back and the method returns false, so the
 * stack is unchanged.
 */
using System;
using System.Collections.Generic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.defData;
namespace lanvetor.evtedor.defData {
	public class ConditionDef_finishTournament : IDispatcher {
		protected bool? _winTopLeagueStraight;
		
		public           event System.Action<bool?> winTopLeagueStraightChanged;
		
		protected bool? _get_winTopLeagueStraight() {
			return this._winTopLeagueStraight;
		}
		
		public bool? winTopLeagueStraight {
			get { return _get_winTopLeagueStraight(); }
		}
		
		public ConditionDef_finishTournament(object value) {
			if (global::haxe.root.Reflect.hasField(value, "winTopLeagueStraight")) {
				this._winTopLeagueStraight = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "winTopLeagueStraight", 1545233794, true));
			}
		}

		public virtual bool Dispatch (Stack<string> path, object value) {
			var key = path.Pop();
			var final = path.Count > 0;
			if (key == "winTopLeagueStraight") {
				if (!final) {
					// A null value stores null, keeping the three-state meaning of the nullable
					// flag; other values are converted to bool by the runtime.
					this._winTopLeagueStraight = value == null ? default(bool?) : global::haxe.lang.Runtime.toBool(value);
					if (winTopLeagueStraightChanged != null) {
						winTopLeagueStraightChanged(this._winTopLeagueStraight);
					}
				} else {
					throw new global::System.Exception("Invalid change dispatch: winTopLeagueStraight");
				}
			} else {
				path.Push(key);
				return false;
			}
			return true;
		}
	}
}
