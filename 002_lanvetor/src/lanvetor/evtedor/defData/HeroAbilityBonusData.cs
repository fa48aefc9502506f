/*
 * Holds an ability bonus made of a string id and an integer rank, and applies changes to either
 * through Dispatch, raising idChanged or rankChanged with the new value.
 */
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.defData {
	public class HeroAbilityBonusData : IDispatcher {
		protected string _id;
				
		protected int _rank;
				
		public HeroAbilityBonusData(object value) {
			_id = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "id", 23515, true));
			_rank = (int)haxe.lang.Runtime.getField_f(value, "rank", 1269058988, true);
		}
		
		public event Action<int> rankChanged;
		
		public event Action<string> idChanged;
		
		public int rank {
			get {
				return _get_rank();
			}
		}
		
		public string id {
			get {
				return _get_id();
			}
		}
		
		
		protected string _get_id() {
			return _id;
		}
		
		
		protected int _get_rank() {
			return _rank;
		}
		
		
		public virtual bool Dispatch(Stack<string> path, object value) {
			// The local id is the popped path segment and hides the id property inside this
			// method, so the field is written through _id.
			string id = path.Pop();
			// When ultimate is true, more segments follow, and because both fields are leaves that
			// case throws.
			bool ultimate = path.Count > 0;
			switch(id) {
				case "id":{
					if (!ultimate) {
						var val = haxe.lang.Runtime.toString(value);
						_id = val;
						if (idChanged != null) {
							idChanged(val);
						}
						
					} else {
						throw new global::System.Exception("Invalid change dispatch: id");
					}
					
					break;
				}
				
				case "rank":{
					if (!ultimate) {
						var val1 = haxe.lang.Runtime.toInt(value);
						_rank = val1;
						if (rankChanged != null) {
							rankChanged(val1);
						}
						
					} else {
						throw new global::System.Exception("Invalid change dispatch: rank");
					}
					
					break;
				}
				
				default:{
					// Restores the popped segment before returning false, which leaves the stack
					// as the caller passed it.
					path.Push(id);
					return false;
				}
				
			}
			
			return true;
		}
	}
}
