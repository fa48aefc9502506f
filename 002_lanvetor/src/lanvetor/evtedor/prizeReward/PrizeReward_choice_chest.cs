/*
 * Holds a chest reward's id and count and applies single-field changes to them, raising idChanged
 * or countChanged after each update.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using haxe.root;
using lanvetor.evtedor.prizeReward;

namespace lanvetor.evtedor.prizeReward {
	public class PrizeReward_choice_chest : global::lanvetor.IDispatcher {
		public event System.Action<int> countChanged;
		public event System.Action<string> idChanged;
		protected int _count;
		protected string _id;
		/// <summary>
		/// count is read as a number and cast to int, and id is converted with toString. Both
		/// fields are read without a presence check.
		/// </summary>
		public PrizeReward_choice_chest (object value) {
			this._count = ((int) (global::haxe.lang.Runtime.getField_f(value, "count", 1248019663, true)) );;
			this._id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "id", 23515, true));;
		}
		public string id {
			get {
				return this._get_id();
			}
		}

		public int count {
			get {
				return this._get_count();
			}
		}

		protected int _get_count () {
			return this._count;
		}
		protected string _get_id () {
			return this._id;
		}
		/// <summary>
		/// Handles only paths that end here: the popped segment must be "count" or "id" with
		/// nothing below it. Example: a stack holding just "count" with value 3 sets count to 3 and
		/// then raises countChanged(3). A deeper path throws, and an unknown name is pushed back
		/// with false returned.
		/// </summary>
		public virtual bool Dispatch (global::System.Collections.Generic.Stack<string> path, object value) {
			string field = path.Pop();
			bool nested = (path.Count > 0);
			switch (field) {
				case "count":
				{
					if ((nested == false)) {
						this._count = global::haxe.lang.Runtime.toInt(value);;
						if ((this.countChanged != null)) {
							this.countChanged(this._count);
						}
					} else {
						throw new global::System.Exception("Invalid change dispatch: count");
					}
					break;
				}
			
			
				case "id":
				{
					if ((nested == false)) {
						this._id = global::haxe.lang.Runtime.toString(value);;
						if ((this.idChanged != null)) {
							this.idChanged(this._id);
						}
					} else {
						throw new global::System.Exception("Invalid change dispatch: id");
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
