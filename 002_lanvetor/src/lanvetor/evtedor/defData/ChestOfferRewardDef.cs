/*
 * Extends the common offer reward with a chest id and a count, and lets change paths update them
 * once the base class has had its turn. Dispatch first offers the path to CommonOfferRewardDef.
 * Only a path that the base does not take is then checked against count and id.
 */
using haxe.lang;
using System;
using System.Collections.Generic;
using System.Collections;

namespace lanvetor.evtedor.defData {
	public class ChestOfferRewardDef : CommonOfferRewardDef, IDispatcher {
		public ChestOfferRewardDef( Object value ) : base( value ) {
			// The cast truncates the double toward zero, so 2.9 is stored as 2.
			this._count = ( int ) Runtime.getField_f( value, "count", 1248019663, true );
			this._id = Runtime.toString( Runtime.getField( value, "id", 23515, true ) );
		}
		
		protected int _count;
		public int count {
			get { return this._get_count(); }
		}
		
		protected int _get_count() { return this._count; }
		
		protected string _id;
		public string id {
			get { return this._get_id(); }
		}
		
		protected string _get_id() { return this._id; }
		
		public event Action<string> idChanged;
		public event Action<int> countChanged;
		
		public override bool Dispatch( Stack<string> path, Object value ) {
			if ( base.Dispatch( path, value ) ) {
				return true;
			}
			// Popping again here depends on the base having pushed its name back when it returned
			// false.
			var field = path.Pop();
			var leftover = path.Count > 0;
			switch ( field ) {
				case "count": {
					if ( ! leftover ) {
						this._count = Runtime.toInt( value );
						if ( this.countChanged != null ) {
							this.countChanged( this._count );
						}
						break;
					} else {
						throw new Exception( "Invalid change dispatch: count" );
					}
				}
				case "id": {
					if ( ! leftover ) {
						this._id = Runtime.toString( value );
						if ( this.idChanged != null ) {
							this.idChanged( this._id );
						}
						break;
					} else {
						throw new Exception( "Invalid change dispatch: id" );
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
