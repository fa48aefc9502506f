/*
 * Extends the base reward and weight of a chest reward category with three optional extras: a
 * limited-time variant, a real weight and a UI order. Dispatch lets ChestRewardCategoryBase try
 * reward and weight first and only then matches its own names. Absent numeric fields stay null
 * rather than zero.
 */
using haxe.lang;
using System;
using System.Collections.Generic;
using System.Collections;
using Reflect = haxe.root.Reflect;

namespace lanvetor.evtedor.defData {
	public class ChestRewardCategory : ChestRewardCategoryBase, IDispatcher {
		public ChestRewardCategory( Object value ) : base( value ) {
			if ( Reflect.hasField( value, "limited" ) ) {
				// The limited object is itself a ChestRewardCategoryBase, so its constructor reads
				// reward, weight, duration and startTime from this value, all without a presence
				// check.
				this._limited = new ChestRewardCategoryLimited( Runtime.getField( value, "limited", 250870874, true ) );
			}
			if ( Reflect.hasField( value, "realWeight" ) ) {
				this._realWeight = Runtime.toInt( Runtime.getField( value, "realWeight", 1204685686, true ) );
			}
			if ( Reflect.hasField( value, "uiOrder" ) ) {
				this._uiOrder = Runtime.toInt( Runtime.getField( value, "uiOrder", 1159104922, true ) );
			}
		}
		
		protected ChestRewardCategoryLimited _limited;
		public ChestRewardCategoryLimited limited {
			get { return this._get_limited(); }
		}
		
		protected ChestRewardCategoryLimited _get_limited() { return this._limited; }
		
		protected Nullable<int> _realWeight;
		public Nullable<int> realWeight {
			get { return this._get_realWeight(); }
		}
		
		protected Nullable<int> _get_realWeight() { return this._realWeight; }
		
		protected Nullable<int> _uiOrder;
		public Nullable<int> uiOrder {
			get { return this._get_uiOrder(); }
		}
		
		protected Nullable<int> _get_uiOrder() { return this._uiOrder; }
		
		public event Action<Nullable<int>> uiOrderChanged;
		public event Action<Nullable<int>> realWeightChanged;
		public event Action<ChestRewardCategoryLimited> limitedChanged;
		
		public override bool Dispatch( Stack<string> path, Object value ) {
			if ( base.Dispatch( path, value ) ) {
				return true;
			}
			var field = path.Pop();
			var leftover = path.Count > 0;
			switch ( field ) {
				case "limited": {
					if ( leftover ) {
						// A deeper path such as limited over duration is sent to the existing
						// limited object, which must be non-null. Through its base, that object
						// can also take reward or weight.
						this.limited.Dispatch( path, value );
					} else {
						this._limited = value == null ? null : new ChestRewardCategoryLimited( value );
						if ( this.limitedChanged != null ) {
							this.limitedChanged( this._limited );
						}
					}
					break;
				}
				case "realWeight": {
					if ( ! leftover ) {
						// Null clears the value, which is distinct from 0; any other value is
						// converted with Runtime.toInt.
						this._realWeight = value == null ? default(Nullable<int>) : ( Nullable<int> ) Runtime.toInt( value );
						if ( this.realWeightChanged != null ) {
							this.realWeightChanged( this._realWeight );
						}
						break;
					} else {
						throw new Exception( "Invalid change dispatch: realWeight" );
					}
				}
				case "uiOrder": {
					if ( ! leftover ) {
						this._uiOrder = value == null ? default(Nullable<int>) : ( Nullable<int> ) Runtime.toInt( value );
						if ( this.uiOrderChanged != null ) {
							this.uiOrderChanged( this._uiOrder );
						}
						break;
					} else {
						throw new Exception( "Invalid change dispatch: uiOrder" );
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
