/*
 * Stores an integer x and y pair read once from a dynamic object and accepts single-coordinate
 * updates through Dispatch, raising xChanged or yChanged afterwards.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using lanvetor.evtedor.vector;

namespace lanvetor.evtedor.vector {
	public class Vector : global::lanvetor.IDispatcher {
		public event System.Action<int> xChanged;
		public event System.Action<int> yChanged;
		protected int _x;
		protected int _y;
		public Vector (object value) {
			this._x = ((int) (global::haxe.lang.Runtime.getField_f(value, "x", 120, true)) );;
			this._y = ((int) (global::haxe.lang.Runtime.getField_f(value, "y", 121, true)) );;
		}
		public int y {
			get {
				return this._get_y();
			}
		}

		public int x {
			get {
				return this._get_x();
			}
		}

		protected int _get_x () {
			return this._x;
		}
		protected int _get_y () {
			return this._y;
		}
		/// <summary>
		/// Pops one segment. "x" or "y" with no further segments is converted with toInt, stored
		/// and then reported to its event. Example: a stack holding only "y" with value 7 leaves x
		/// alone, sets y to 7 and raises yChanged(7). A coordinate has no subfields, so any deeper
		/// path throws. Other names are pushed back and false is returned.
		/// </summary>
		public virtual bool Dispatch (global::System.Collections.Generic.Stack<string> path, object value) {
			string field = path.Pop();
			bool nested = (path.Count > 0);
			switch (field) {
				case "x":
				{
					if ((nested == false)) {
						this._x = global::haxe.lang.Runtime.toInt(value);;
						if ((this.xChanged != null)) {
							this.xChanged(this._x);
						}
					} else {
						throw new global::System.Exception("Invalid change dispatch: x");
					}
					break;
				}
			
			
				case "y":
				{
					if ((nested == false)) {
						this._y = global::haxe.lang.Runtime.toInt(value);;
						if ((this.yChanged != null)) {
							this.yChanged(this._y);
						}
					} else {
						throw new global::System.Exception("Invalid change dispatch: y");
					}
					break;
				}
			
			
				default:
				{
					path.Push(field);
					return false;
				}
			
			}
			return true;
		}
	}
}
