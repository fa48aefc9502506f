/*
 * Holds a lottery reward amount and updates it from a one-name change path; the if/else does the
 * same job as the switch in the sibling classes.
 */
using haxe.lang;
using System;
using System.Collections.Generic;
using System.Collections;

namespace lanvetor.evtedor.defData {
	public class ChestReward_lotteryReward : IDispatcher {
		public ChestReward_lotteryReward( Object value ) {
			this._amount = ( int ) Runtime.getField_f( value, "amount", 1426264536, true );
		}
		
		protected int _amount;
		public int amount {
			get { return this._get_amount(); }
		}
		
		protected int _get_amount() { return this._amount; }
		
		public event Action<int> amountChanged;
		
		public virtual bool Dispatch( Stack<string> path, Object value ) {
			var field = path.Pop();
			var leftover = path.Count > 0;
			if ( field == "amount" ) {
				if ( ! leftover ) {
					this._amount = Runtime.toInt( value );
					if ( this.amountChanged != null ) {
						this.amountChanged( this._amount );
					}
				} else {
					throw new Exception( "Invalid change dispatch: amount" );
				}
			} else {
				// An unknown name goes back on the stack, so the caller can see that it was not
				// handled here.
				path.Push( field );
				return false;
			}
			return true;
		}
	}
}
