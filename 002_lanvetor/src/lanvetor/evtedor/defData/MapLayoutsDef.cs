/*
 * Reads a named map layout with a description and an ordered list of layout levels, each converted
 * into a MapLayoutLeveldef. Fields are read in the order desc, layoutLevels, name. None of them is
 * guarded by a presence check.
 */
using System;
using haxe.lang;
namespace lanvetor.evtedor.defData{
	
	public class MapLayoutsDef
	{
		public MapLayoutsDef(object value)
		{
			this._desc = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "desc", 1114005073, true));
			global::haxe.root.Array array = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "layoutLevels", 1066679481, true)) );
			int count = array.length;
			global::lanvetor.evtedor.defData.MapLayoutLeveldef[] result = new global::lanvetor.evtedor.defData.MapLayoutLeveldef[count];
			// Builds levels from the last index down to 0. With three entries it fills index 2,
			// then 1, then 0, so the result order matches the source.
			while (( count-- > 0 ))
			{
				result[count] = new global::lanvetor.evtedor.defData.MapLayoutLeveldef(array.__get(count));
			}
			
			this._layoutLevels = result;
			this._name = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "name", 1224700491, true));
		}
		
		
		public string name
		{
			get
			{
				return this._get_name();
			}
		}
		
		/// <summary>
		/// Returns the stored array itself, not a copy.
		/// </summary>
		public global::lanvetor.evtedor.defData.MapLayoutLeveldef[] layoutLevels
		{
			get
			{
				return this._get_layoutLevels();
			}
		}
		
		public string desc
		{
			get
			{
				return this._get_desc();
			}
		}
		
		
		protected string _desc;
		
		protected global::lanvetor.evtedor.defData.MapLayoutLeveldef[] _layoutLevels;
		
		protected string _name;
		
		protected string _get_desc()
		{
			return this._desc;
		}
		
		
		protected global::lanvetor.evtedor.defData.MapLayoutLeveldef[] _get_layoutLevels()
		{
			return this._layoutLevels;
		}
		
		
		protected string _get_name()
		{
			return this._name;
		}
		
	}
}
