/*
 * Stores a clan resource's amount and type and applies single-field changes through Dispatch,
 * raising amountChanged or typeChanged with the new value.
 */
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.defData {
	public class HeadhuntingRewardDef_clanResource : IDispatcher {
		protected int _amount;
				
		protected string _type;
				
		public HeadhuntingRewardDef_clanResource(object value) {
			_amount = (int)haxe.lang.Runtime.getField_f(value, "amount", 1426264536, true);
			_type = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "type", 1292432058, true));
		}
		
		public event Action<string> typeChanged;
		
		public event Action<int> amountChanged;
		
		public string type {
			get {
				return _get_type();
			}
		}
		
		public int amount {
			get {
				return _get_amount();
			}
		}
		
		
		protected int _get_amount() {
			return _amount;
		}
		
		
		protected string _get_type() {
			return _type;
		}
		
		
		public virtual bool Dispatch(Stack<string> path, object value) {
			string id = path.Pop();
			// Both fields are leaves, so when further segments lie under the popped one, each case
			// throws instead of descending.
			bool ultimate = path.Count > 0;
			switch(id) {
				case "amount":{
					if (!ultimate) {
						// The new amount goes through Runtime.toInt before it is stored and passed
						// to amountChanged handlers.
						var val = haxe.lang.Runtime.toInt(value);
						_amount = val;
						// The null check skips raising the event when no handler is attached,
						// which avoids a NullReferenceException.
						if (amountChanged != null) {
							amountChanged(val);
						}
						
					} else {
						throw new global::System.Exception("Invalid change dispatch: amount");
					}
					
					break;
				}
				
				case "type":{
					if (!ultimate) {
						var val1 = haxe.lang.Runtime.toString(value);
						_type = val1;
						if (typeChanged != null) {
							typeChanged(val1);
						}
						
					} else {
						throw new global::System.Exception("Invalid change dispatch: type");
					}
					
					break;
				}
				
				default:{
					// An unknown name goes back on the stack, and false tells the caller that
					// nothing changed.
					path.Push(id);
					return false;
				}
				
			}
			
			return true;
		}
	}
}
