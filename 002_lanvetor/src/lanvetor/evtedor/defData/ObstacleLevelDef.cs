/*
 * Extends MapItemLevelDef with one required clear section, built by handing the raw clear object
 * to ObstacleLevelDef_clear once the base constructor has run.
 */
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
	public class ObstacleLevelDef : global::lanvetor.evtedor.defData.MapItemLevelDef
	{
		public ObstacleLevelDef(object value) : base(value)
		{
			this._clear = new global::lanvetor.evtedor.defData.ObstacleLevelDef_clear(global::haxe.lang.Runtime.getField(value, "clear", 1213952397, true));
		}
		
		
		/// <summary>
		/// Set only in the constructor and afterwards read through the clear property.
		/// </summary>
		protected global::lanvetor.evtedor.defData.ObstacleLevelDef_clear _clear;
		
		public global::lanvetor.evtedor.defData.ObstacleLevelDef_clear clear
		{
			get
			{
				return this._get_clear();
			}
			
		}
		
		
		protected global::lanvetor.evtedor.defData.ObstacleLevelDef_clear _get_clear()
		{
			return this._clear;
		}
		
		
	} // end ObstacleLevelDef
	
} // end namespace lanvetor.evtedor.defData
