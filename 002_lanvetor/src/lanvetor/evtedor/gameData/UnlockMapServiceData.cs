/*
 * Holds a single map id string read from a dynamic object and replaced through Dispatch, which
 * raises mapIdChanged after each replacement.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using lanvetor.evtedor.gameData;

namespace lanvetor.evtedor.gameData {
	public class UnlockMapServiceData : IDispatcher {
		public UnlockMapServiceData(object value) {
			this._mapId = Runtime.toString(Runtime.getField(value, "mapId", 52439447, true));
		}
		
		protected string _mapId;
		public string mapId { get {
			return this._get_mapId();
		} }

		protected string _get_mapId() {
			return this._mapId;
		}
		public event Action<string> mapIdChanged;
		/// <summary>
		/// Only the name mapId is accepted. A deeper path throws, and any other name is pushed back
		/// with a false return, leaving the stack unchanged.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value) {
			string _hx_actionName = path.Pop();
			bool last = path.Count > 0;
			if (_hx_actionName == "mapId") {
				if (!last) {
					this._mapId = Runtime.toString(value);
					if (this.mapIdChanged != null) {
						this.mapIdChanged(this._mapId);
					}
				} else {
					throw new global::System.Exception("Invalid change dispatch: mapId");
				}
			} else {
				path.Push(_hx_actionName);
				return false;
			}
			return true;
		}

	}
}
