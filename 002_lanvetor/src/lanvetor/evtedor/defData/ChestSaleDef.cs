/*
 * Holds one chest sale: a pack amount plus the buyCost and packCost tables. Each table is a
 * DispatchingDictionary built from the source object, keeping keys as they are and converting
 * values with Runtime.toInt. Dispatch either replaces a whole table and fires its event, or hands
 * a longer path to the existing table's own Dispatch, so key-level changes reach the table without
 * building a new one. packAmount is a leaf and rejects deeper paths.
 */
using haxe.lang;
using System;
using System.Collections.Generic;
using System.Collections;

namespace lanvetor.evtedor.defData {
	public class ChestSaleDef : IDispatcher {
		public ChestSaleDef( Object value ) {
			// The same pair of conversions is passed again in Dispatch when a table is replaced,
			// so the two places must stay in step.
			this._buyCost = new DispatchingDictionary<string, int, Nullable<int>>( k => k, v => Runtime.toInt( v ), Runtime.getField( value, "buyCost", 185780403, true ) );
			this._packAmount = ( int ) Runtime.getField_f( value, "packAmount", 396330385, true );
			this._packCost = new DispatchingDictionary<string, int, Nullable<int>>( k1 => k1, v1 => Runtime.toInt( v1 ), Runtime.getField( value, "packCost", 629580230, true ) );
		}
		
		protected DispatchingDictionary<string, int, Nullable<int>> _buyCost;
		public DispatchingDictionary<string, int, Nullable<int>> buyCost {
			get { return this._get_buyCost(); }
		}
		
		protected DispatchingDictionary<string, int, Nullable<int>> _get_buyCost() { return this._buyCost; }
		
		protected int _packAmount;
		public int packAmount {
			get { return this._get_packAmount(); }
		}
		
		protected int _get_packAmount() { return this._packAmount; }
		
		protected DispatchingDictionary<string, int, Nullable<int>> _packCost;
		public DispatchingDictionary<string, int, Nullable<int>> packCost {
			get { return this._get_packCost(); }
		}
		
		protected DispatchingDictionary<string, int, Nullable<int>> _get_packCost() { return this._packCost; }
		
		public event Action<DispatchingDictionary<string, int, Nullable<int>>> packCostChanged;
		public event Action<int> packAmountChanged;
		public event Action<DispatchingDictionary<string, int, Nullable<int>>> buyCostChanged;
		
		public virtual bool Dispatch( Stack<string> path, Object value ) {
			var field = path.Pop();
			var leftover = path.Count > 0;
			switch ( field ) {
				case "buyCost": {
					// For a stack of buyCost over further names, the rest is left for the
					// dictionary to pop. Its result is not checked, and true is returned.
					if ( leftover ) {
						this.buyCost.Dispatch( path, value );
					} else {
						// Replacing the table leaves handlers subscribed to the old dictionary on
						// the old object; buyCostChanged announces the new one.
						this._buyCost = new DispatchingDictionary<string, int, Nullable<int>>( k => k, v => Runtime.toInt( v ), value );
						if ( this.buyCostChanged != null ) {
							this.buyCostChanged( this._buyCost );
						}
					}
					break;
				}
				case "packAmount": {
					if ( ! leftover ) {
						this._packAmount = Runtime.toInt( value );
						if ( this.packAmountChanged != null ) {
							this.packAmountChanged( this._packAmount );
						}
						break;
					} else {
						throw new Exception( "Invalid change dispatch: packAmount" );
					}
				}
				case "packCost": {
					if ( leftover ) {
						this.packCost.Dispatch( path, value );
					} else {
						this._packCost = new DispatchingDictionary<string, int, Nullable<int>>( k1 => k1, v1 => Runtime.toInt( v1 ), value );
						if ( this.packCostChanged != null ) {
							this.packCostChanged( this._packCost );
						}
					}
					break;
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
