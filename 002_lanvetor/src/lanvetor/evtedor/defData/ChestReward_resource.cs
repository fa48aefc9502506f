/*
 * Holds a resource reward as an integer amount and a string type. Dispatch accepts only a final
 * name: amount or type with more names below them throws, and any other name is pushed back with
 * false returned.
 */
using haxe.lang;
using System;
using System.Collections.Generic;
using System.Collections;

namespace lanvetor.evtedor.defData {
	public class ChestReward_resource : IDispatcher {
		public ChestReward_resource( Object value ) {
			// Both fields are read unconditionally, with none of the Reflect.hasField checks that
			// ChestReward uses for its parts.
			this._amount = ( int ) Runtime.getField_f( value, "amount", 1426264536, true );
			this._type = Runtime.toString( Runtime.getField( value, "type", 1292432058, true ) );
		}
		
		protected int _amount;
		public int amount {
			get { return this._get_amount(); }
		}
		
		protected int _get_amount() { return this._amount; }
		
		protected string _type;
		public string type {
			get { return this._get_type(); }
		}
		
		protected string _get_type() { return this._type; }
		
		public event Action<int> amountChanged;
		public event Action<string> typeChanged;
		
		public virtual bool Dispatch( Stack<string> path, Object value ) {
			var field = path.Pop();
			var leftover = path.Count > 0;
			// The stack is already one shorter here, and leftover tells whether names remain below
			// the popped one.
			switch ( field ) {
				case "amount": {
					if ( ! leftover ) {
						this._amount = Runtime.toInt( value );
						if ( this.amountChanged != null ) {
							this.amountChanged( this._amount );
						}
						break;
					} else {
						throw new Exception( "Invalid change dispatch: amount" );
					}
				}
				case "type": {
					if ( ! leftover ) {
						this._type = Runtime.toString( value );
						if ( this.typeChanged != null ) {
							this.typeChanged( this._type );
						}
						break;
					} else {
						throw new Exception( "Invalid change dispatch: type" );
					}
				}
				default: {
					path.Push( field );
					return false;
				}
			}
			return true;
		}
	}
}
