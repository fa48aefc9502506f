/*
 * Holds a base resource reward as an integer amount and a type string, both read from a dynamic
 * object when the object is built. Dispatch pops the top key of a path. For amount or type with no
 * further segments it stores the converted value and raises the matching Changed event. A deeper
 * path throws, and any other key is pushed back with a false result.
 */
namespace lanvetor.evtedor.gameData {
	using System;
	using haxe.lang;
	
	public class OpenChestResult_baseResource : global::lanvetor.IDispatcher {
		protected int _amount;
		protected string _type;
		
		public OpenChestResult_baseResource(object value) {
			unchecked {
			// The int cast drops any fractional part of the numeric field, so 2.9 becomes 2.
			// Dispatch instead converts with Runtime.toInt.
			this._amount = ((int) (global::haxe.lang.Runtime.getField_f(value, "amount", 1426264536, true)) );
			this._type = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true));
			}
		}
		
		
		public event System.Action<System.String> typeChanged;
		protected string _get_type() {
			return this._type;
		}
		
		
		public string type {
			get { return this._get_type(); }
		}

		
		public event System.Action<System.Int32> amountChanged;
		protected int _get_amount() {
			return this._amount;
		}
		
		
		public int amount {
			get { return this._get_amount(); }
		}

		
		public virtual  bool Dispatch(System.Collections.Generic.Stack<string> path, object value) {
			unchecked {
			string head = path.Pop();
			bool tail = path.Count > 0;
			switch (head) {
				case "amount":
				{
					if (tail) {
						throw new global::System.Exception("Invalid change dispatch: amount");
					}
					
					this._amount = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					if (this.amountChanged != null) {
						this.amountChanged(this._amount);
					}
					
					
					break;
				}
				
				
				case "type":
				{
					if (tail) {
						throw new global::System.Exception("Invalid change dispatch: type");
					}
					
					this._type = global::haxe.lang.Runtime.toString(value);
					if (this.typeChanged != null) {
						this.typeChanged(this._type);
					}
					
					
					break;
				}
				
				
				default:
				{
					// Restores the popped key so the caller sees an unchanged path along with the
					// false result.
					path.Push(head);
					return false;
				}
				
			}
			
			return true;
			}
		}

	}
}
