/*
 * Extends SaleCategoryDef with a required type, built by handing the raw type field to
 * ProductSaleType after the base constructor has run, and exposes it through a read-only type
 * property.
 */
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
	public class ProductSaleCategoryDef : global::lanvetor.evtedor.defData.SaleCategoryDef
	{
		public ProductSaleCategoryDef(object value) : base(value)
		{
			this._type = new global::lanvetor.evtedor.defData.ProductSaleType(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true));
		}
		
		
		protected global::lanvetor.evtedor.defData.ProductSaleType _type;
		
		public global::lanvetor.evtedor.defData.ProductSaleType type
		{
			get
			{
				return this._get_type();
			}
			
		}
		
		
		protected global::lanvetor.evtedor.defData.ProductSaleType _get_type()
		{
			return this._type;
		}
		
		
	} // end ProductSaleCategoryDef
	
} // end namespace lanvetor.evtedor.defData
