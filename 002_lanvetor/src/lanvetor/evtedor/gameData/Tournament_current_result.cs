/*
 * Holds a position, a total and an optional opponent list, read from a dynamic object and updated
 * through Dispatch. position and total are truncated from doubles at construction and converted
 * with Runtime.toInt on update. opponents is copied into a new string array when present and is
 * otherwise null. None of the fields takes deeper paths, so Dispatch either replaces a whole field
 * and raises its event, throws, or pushes back an unknown name and returns false.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using lanvetor.evtedor.gameData;

namespace lanvetor.evtedor.gameData {
	public class Tournament_current_result : IDispatcher {
		public Tournament_current_result(object value) {
			// opponents is optional here, unlike in Tournament_current, so _opponents stays null
			// when the source lacks it.
			if (global::haxe.root.Reflect.hasField(value, "opponents")) {
				global::haxe.root.Array rawOpponents = ((global::haxe.root.Array) (Runtime.getField(value, "opponents", 686403638, true)) );
				int count = rawOpponents.length;
				string[] opponentNames = new string[count];
				int next = 0;
				while (next < count) {
					int i = next++;
					opponentNames[i] = Runtime.toString(rawOpponents.__get(i));
				}
				this._opponents = opponentNames;
			}
			// Truncation toward zero: 4.0 stays 4 and 4.6 becomes 4.
			this._position = ((int) (Runtime.getField_f(value, "position", 1257939113, true)) );
			this._total = ((int) (Runtime.getField_f(value, "total", 338842564, true)) );
		}
		
		protected string[] _opponents;
		public string[] opponents { get {
			return this._get_opponents();
		} }
		
		protected int _position;
		public int position { get {
			return this._get_position();
		} }
		
		protected int _total;
		public int total { get {
			return this._get_total();
		} }

		protected string[] _get_opponents() {
			return this._opponents;
		}

		protected int _get_position() {
			return this._position;
		}

		protected int _get_total() {
			return this._total;
		}
		public event Action<int> totalChanged;
		
		public event Action<int> positionChanged;
		
		public event Action<string[]> opponentsChanged;
		public virtual bool Dispatch(Stack<string> path, object value) {
			string _hx_actionName = path.Pop();
			bool last = path.Count > 0;
			switch (_hx_actionName) {
				case "opponents"
				: {
					if (!last) {
						// A null value sets _opponents to null and opponentsChanged still fires
						// with null; any other value must be a haxe Array, copied element by
						// element.
						string[] opponentNames = null;
						if (value != null) {
							global::haxe.root.Array rawOpponents = ((global::haxe.root.Array) (value) );
							int count = rawOpponents.length;
							opponentNames = new string[count];
							int next = 0;
							while (next < count) {
								int i = next++;
								opponentNames[i] = Runtime.toString(rawOpponents.__get(i));
							}
						}
						this._opponents = opponentNames;
						if (this.opponentsChanged != null) {
							this.opponentsChanged(this._opponents);
						}
					} else {
						throw new global::System.Exception("Invalid change dispatch: opponents");
					}
					break;
				}
				
				case "position"
				: {
					if (!last) {
						this._position = Runtime.toInt(value);
						if (this.positionChanged != null) {
							this.positionChanged(this._position);
						}
					} else {
						throw new global::System.Exception("Invalid change dispatch: position");
					}
					break;
				}
				
				case "total"
				: {
					if (!last) {
						this._total = Runtime.toInt(value);
						if (this.totalChanged != null) {
							this.totalChanged(this._total);
						}
					} else {
						throw new global::System.Exception("Invalid change dispatch: total");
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
