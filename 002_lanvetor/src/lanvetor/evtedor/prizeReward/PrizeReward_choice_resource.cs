/*
 * Holds a resource reward's id and count. Dispatch replaces either field and then raises idChanged
 * or countChanged with the new value.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using haxe.root;
using lanvetor.evtedor.prizeReward;

namespace lanvetor.evtedor.prizeReward {
	public class PrizeReward_choice_resource : global::lanvetor.IDispatcher {
		public event System.Action<int> countChanged;
		public event System.Action<string> idChanged;
		protected int _count;
		protected string _id;
		/// <summary>
		/// The constructor reads both fields without checking they exist. count is cast to int and
		/// id is converted with toString.
		/// </summary>
		public PrizeReward_choice_resource (object value) {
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
		/// Applies a path only when its single remaining segment names "count" or "id". Example: a
		/// stack holding just "id" with value "gold" sets id to "gold" and then calls
		/// idChanged("gold"). Any further segment throws, since both fields are leaves. Other names
		/// go back on the stack and false is returned.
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
