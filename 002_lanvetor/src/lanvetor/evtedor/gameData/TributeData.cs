/*
 * Holds three ints, cellCount, overfill and tribute, read from a dynamic object and kept current
 * through Dispatch. The constructor casts each double from getField_f to int, truncating toward
 * zero, while Dispatch converts replacements with Runtime.toInt. Each accepted update replaces one
 * field and then raises that field's Changed event with the new value. No check relates the three
 * numbers to one another.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using lanvetor.evtedor.gameData;

namespace lanvetor.evtedor.gameData {
	public class TributeData : IDispatcher {
		public TributeData(object value) {
			this._cellCount = ((int) (Runtime.getField_f(value, "cellCount", 996960205, true)) );
			this._overfill = ((int) (Runtime.getField_f(value, "overfill", 1094293975, true)) );
			this._tribute = ((int) (Runtime.getField_f(value, "tribute", 580645039, true)) );
		}
		
		protected int _cellCount;
		public int cellCount { get {
			return this._get_cellCount();
		} }
		
		protected int _overfill;
		public int overfill { get {
			return this._get_overfill();
		} }
		
		protected int _tribute;
		public int tribute { get {
			return this._get_tribute();
		} }

		protected int _get_cellCount() {
			return this._cellCount;
		}

		protected int _get_overfill() {
			return this._overfill;
		}

		protected int _get_tribute() {
			return this._tribute;
		}
		public event Action<int> tributeChanged;
		
		public event Action<int> overfillChanged;
		
		public event Action<int> cellCountChanged;
		/// <summary>
		/// The top name of path picks the field. All three fields are scalars, so a path with any
		/// name left beneath the top one throws. An unknown top name is pushed back and false
		/// returned, so another dispatcher can try it.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value) {
			string _hx_actionName = path.Pop();
			bool last = path.Count > 0;
			switch (_hx_actionName) {
				case "cellCount"
				: {
					if (!last) {
						this._cellCount = Runtime.toInt(value);
						if (this.cellCountChanged != null) {
							this.cellCountChanged(this._cellCount);
						}
					} else {
						throw new global::System.Exception("Invalid change dispatch: cellCount");
					}
					break;
				}
				
				case "overfill"
				: {
					if (!last) {
						this._overfill = Runtime.toInt(value);
						if (this.overfillChanged != null) {
							this.overfillChanged(this._overfill);
						}
					} else {
						throw new global::System.Exception("Invalid change dispatch: overfill");
					}
					break;
				}
				
				case "tribute"
				: {
					if (!last) {
						this._tribute = Runtime.toInt(value);
						if (this.tributeChanged != null) {
							this.tributeChanged(this._tribute);
						}
					} else {
						throw new global::System.Exception("Invalid change dispatch: tribute");
					}
					break;
				}
				
				default:
				{
					path.Push(_hx_actionName);
					return false;
				}
				
			}
			return true;
		}

	}
}
