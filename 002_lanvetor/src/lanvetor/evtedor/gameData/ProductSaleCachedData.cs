/*
 * Wraps a single ProductSaleType stored under the name values, built from a loosely typed object
 * and replaced whenever a change path ends at values. Dispatch restores the path and returns false
 * for any other name, and it throws when the path continues below values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Array = System.Array;
using haxe.root;


namespace lanvetor.evtedor.gameData
{
	public class ProductSaleCachedData : global::lanvetor.IDispatcher
	{
		
		/// <summary>
		/// Raised after values is replaced by a ProductSaleType built from the dispatched object.
		/// </summary>
		public event global::System.Action<global::lanvetor.evtedor.defData.ProductSaleType> valuesChanged;
		
		
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value)
		{
			string prop = path.Pop();
			bool isLast = ( (path.Count) > 0 );
			if ((prop == "values"))
			{
				if ( ! (isLast) )
				{
					this._values = new global::lanvetor.evtedor.defData.ProductSaleType(value);
					if ((this.valuesChanged) != null) {
						this.valuesChanged(this._values);
					}
				}
				else {
					throw new global::System.Exception("Invalid change dispatch: values");
				}
				
			}
			else {
				path.Push(prop);
				return false;
			}
			
			return true;
		}
		
		
		public   ProductSaleCachedData(object value) 
		{
			// values must be present; the raw field is handed straight to the ProductSaleType
			// constructor.
			this._values = new global::lanvetor.evtedor.defData.ProductSaleType(global::haxe.lang.Runtime.getField(value, "values", 1337394146, true));
		}
		
		
		protected global::lanvetor.evtedor.defData.ProductSaleType _get_values()
		{
			return this._values;
		}


		protected global::lanvetor.evtedor.defData.ProductSaleType _values;
		public global::lanvetor.evtedor.defData.ProductSaleType values{ get{ return this._get_values(); } }
	}
}
