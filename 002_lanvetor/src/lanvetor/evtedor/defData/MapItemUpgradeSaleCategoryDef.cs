/*
 * Extends the sale category definition built by the base constructor with a string array copied
 * from mapItems.
 */
using System;
namespace lanvetor.evtedor.defData{
	
	public class MapItemUpgradeSaleCategoryDef : global::lanvetor.evtedor.defData.UpgradeSaleCategoryDef 
	{
		public MapItemUpgradeSaleCategoryDef(object value) : base(value)
		{
			global::haxe.root.Array array = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "mapItems", 961485764, true)) );
			int count = array.length;
			string[] result = new string[count];
			// Fills from the last index down to 0, which keeps the source order. An empty array
			// gives a zero-length result.
			while (( count-- > 0 ))
			{
				result[count] = global::haxe.lang.Runtime.toString(array.__get(count));
			}
			
			this._mapItems = result;
		}
		
		
		public string[] mapItems
		{
			get
			{
				return this._get_mapItems();
			}
		}
		
		
		protected string[] _mapItems;
		
		protected string[] _get_mapItems()
		{
			return this._mapItems;
		}
		
	}
}
