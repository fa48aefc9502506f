/*
 * Holds an end time, an opponent list copied into a string array and an optional
 * Tournament_current_result, all read from a dynamic object. opponents must be present and must be
 * a haxe Array, since the constructor casts it directly; result is built only when present.
 * Dispatch replaces endTime or opponents only as whole values and forwards deeper paths into
 * result.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using lanvetor.evtedor.gameData;

namespace lanvetor.evtedor.gameData {
	public class Tournament_current : IDispatcher {
		public Tournament_current(object value) {
			this._endTime = Runtime.getField_f(value, "endTime", 790726024, true);
			// Each element is converted with Runtime.toString into a new array of the same length,
			// so two numbers become two strings, and later changes to the source array do not
			// reach _opponents.
			global::haxe.root.Array rawOpponents = ((global::haxe.root.Array) (Runtime.getField(value, "opponents", 686403638, true)) );
			int count = rawOpponents.length;
			string[] opponentNames = new string[count];
			int next = 0;
			while (next < count) {
				int i = next++;
				opponentNames[i] = Runtime.toString(rawOpponents.__get(i));
			}
			this._opponents = opponentNames;
			if (global::haxe.root.Reflect.hasField(value, "result")) {
				this._result = new Tournament_current_result(Runtime.getField(value, "result", 142895325, true));
			}
		}
		
		protected double _endTime;
		public double endTime { get {
			return this._get_endTime();
		} }
		
		protected string[] _opponents;
		public string[] opponents { get {
			return this._get_opponents();
		} }
		
		protected Tournament_current_result _result;
		public Tournament_current_result result { get {
			return this._get_result();
		} }

		protected double _get_endTime() {
			return this._endTime;
		}

		protected string[] _get_opponents() {
			return this._opponents;
		}

		protected Tournament_current_result _get_result() {
			return this._result;
		}
		public event Action<Tournament_current_result> resultChanged;
		
		public event Action<string[]> opponentsChanged;

		public event Action<double> endTimeChanged;
		/// <summary>
		/// Top name first; last is true when names remain beneath it. Deeper paths under endTime or
		/// opponents throw, those under result go to result.Dispatch, and unknown names are pushed
		/// back with a false return.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value) {
			string _hx_actionName = path.Pop();
			bool last = path.Count > 0;
			switch (_hx_actionName) {
				case "endTime"
				: {
					if (!last) {
						this._endTime = Runtime.toDouble(value);
						if (this.endTimeChanged != null) {
							this.endTimeChanged(this._endTime);
						}
					} else {
						throw new global::System.Exception("Invalid change dispatch: endTime");
					}
					break;
				}
				
				case "opponents"
				: {
					if (!last) {
						// A whole-list update is copied the same way as in the constructor, so
						// opponentsChanged receives the new string array, not the incoming haxe
						// Array.
						global::haxe.root.Array rawOpponents = ((global::haxe.root.Array) (value) );
						int count = rawOpponents.length;
						string[] opponentNames = new string[count];
						int next = 0;
						while (next < count) {
							int i = next++;
							opponentNames[i] = Runtime.toString(rawOpponents.__get(i));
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
				
				case "result"
				: {
					if (!last) {
						this._result = ((value == null) ? null : new Tournament_current_result(value));
						if (this.resultChanged != null) {
							this.resultChanged(this._result);
						}
					} else {
						this.result.Dispatch(path, value);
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
