/*
 * Keeps one optional whole-number setting, fuse, taken from a dynamic object when that key is
 * present and left null when it is absent. Dispatch updates it when a change path ends at the fuse
 * key, then raises fuseChanged with the stored value. A path with further segments throws, and any
 * other key is pushed back with a false return.
 */
using System;
using System.Collections.Generic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.defData;
namespace lanvetor.evtedor.defData {
	public class ConditionDef_collectHeroTomb : IDispatcher {
		protected int? _fuse;
		
		public           event System.Action<int?> fuseChanged;
		
		protected int? _get_fuse() {
			return this._fuse;
		}
		
		public int? fuse {
			get { return _get_fuse(); }
		}
		
		public ConditionDef_collectHeroTomb(object value) {
			if (global::haxe.root.Reflect.hasField(value, "fuse")) {
				this._fuse = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "fuse", 1136979873, true));
			}
		}

		public virtual bool Dispatch (Stack<string> path, object value) {
			var key = path.Pop();
			var final = path.Count > 0;
			if (key == "fuse") {
				if (!final) {
					// Null clears the value; anything else goes through the runtime integer
					// conversion.
					this._fuse = value == null ? default(int?) : global::haxe.lang.Runtime.toInt(value);
					if (fuseChanged != null) {
						fuseChanged(this._fuse);
					}
				} else {
					throw new global::System.Exception("Invalid change dispatch: fuse");
				}
			} else {
				path.Push(key);
				return false;
			}
			return true;
		}
	}
}
