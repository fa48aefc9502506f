/*
 * Holds a required count and item identifier read from a dynamic object, and lets either one be
 * replaced through Dispatch with a matching change event. Unlike the optional-field definitions,
 * the constructor reads both keys without checking that they exist. The count is a plain int, so
 * it has no null state.
 */
using System;
using System.Collections.Generic;
using lanvetor.evtedor.defData;
namespace lanvetor.evtedor.defData {
	public class ConsumableRewardDef : IDispatcher {
		protected int _count;
		
		public           event System.Action<int> countChanged;
		
		protected int _get_count() {
			return this._count;
		}
		
		public int count {
			get { return _get_count(); }
		}
		
		protected string _defId;
		
		public           event System.Action<string> defIdChanged;
		
		protected string _get_defId() {
			return this._defId;
		}
		
		public string defId {
			get { return _get_defId(); }
		}
		
		public ConsumableRewardDef(object value) {
			// The number is read as a floating-point value and then truncated toward zero by the
			// int cast, so 3.7 becomes 3.
			this._count = (int)global::haxe.lang.Runtime.getField_f(value, "count", 1248019663, true);
			
			this._defId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true));
		}

		public virtual bool Dispatch (Stack<string> path, object value) {
			var key = path.Pop();
			var final = path.Count > 0;
			switch (key) {
				case "count":
				if (!final) {
					// There is no null branch here. Every value, null included, goes straight
					// through the runtime conversion into the non-nullable int.
					this._count = global::haxe.lang.Runtime.toInt(value);
					if (countChanged != null) {
						countChanged(this._count);
					}
				} else {
					throw new global::System.Exception("Invalid change dispatch: count");
				}
				break;
				
				case "defId":
				if (!final) {
					this._defId = global::haxe.lang.Runtime.toString(value);
					if (defIdChanged != null) {
						defIdChanged(this._defId);
					}
				} else {
					throw new global::System.Exception("Invalid change dispatch: defId");
				}
				break;
				
				default:
				path.Push(key);
				return false;
			}
			return true;
		}
	}
}
