/*
 * Holds a lottery reward amount read from a dynamic object. Dispatch updates it only for the
 * single key amount and then raises amountChanged. A deeper path throws, and any other key is
 * pushed back with a false result.
 */
namespace lanvetor.evtedor.gameData {
	using System;
	using haxe.lang;
	
	public class OpenChestResult_lotteryReward : global::lanvetor.IDispatcher {
		protected int _amount;
		
		public OpenChestResult_lotteryReward(object value) {
			unchecked {
			this._amount = ((int) (global::haxe.lang.Runtime.getField_f(value, "amount", 1426264536, true)) );
			}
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
			if (head == "amount") {
				if (tail) {
					throw new global::System.Exception("Invalid change dispatch: amount");
				}
				
				this._amount = ((int) (global::haxe.lang.Runtime.toInt(value)) );
				if (this.amountChanged != null) {
					this.amountChanged(this._amount);
				}
				
				
			}
			else  {
				// Putting the key back keeps path intact for whichever caller tries next.
				path.Push(head);
				return false;
			}
			
			return true;
			}
		}

	}
}
