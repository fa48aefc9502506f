/*
 * Extends MapItem with an optional blueprint id. The id is read from the same source object passed
 * to the base constructor and updated through Dispatch once the base class has had its turn.
 */
using System;
using System.Collections.Generic;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
	public class Workshop : gameData.MapItem, IDispatcher {
		public Workshop(object value) : base(value) {
			{
				bool tmp = haxe.root.Reflect.hasField(value, "blueprintId");
				if (tmp) {
					string field = Runtime.toString(Runtime.getField(value, "blueprintId", 1912562190, true));
					this._blueprintId = field;
				}
			}

		}
		
		
		public event System.Action<string> blueprintIdChanged;
		public string blueprintId{
			get {
				return this._get_blueprintId();
			}
		}
		

		protected string _blueprintId;
		protected string _get_blueprintId() {
			return this._blueprintId;
		}
		

		public override bool Dispatch(Stack<string> path, object value) {
			// The base class sees the path first; only when it returns false does this class look
			// at the segment itself.
			if (base.Dispatch(path, value)) {
				return true;
			}

			// This pops the top segment again, so it depends on the base leaving the path as it
			// was whenever it returns false.
			string __hx_head = path.Pop();
			bool __hx_tail = (path.Count > 0);
			if ((__hx_head == "blueprintId")) {
				if ((!(__hx_tail))) {
					string tmp;
					// A null value clears the id, and blueprintIdChanged still fires, carrying
					// null.
					if ((value == null)) {
						tmp = default(string);
					} else {
						tmp = Runtime.toString(value);
					}

					this._blueprintId = tmp;
					if ((this.blueprintIdChanged != null)) {
						this.blueprintIdChanged(this._blueprintId);
					}
				} else {
					throw new System.Exception("Invalid change dispatch: blueprintId");
				}
			} else {
				path.Push(__hx_head);
				return false;
			}

			return true;
		}
		
	}
}
