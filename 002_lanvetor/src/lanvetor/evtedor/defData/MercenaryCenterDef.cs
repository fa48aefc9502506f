/*
 * Specialises MapItemDef so that its levels are built as MercenaryCenterLevelDef objects.
 */
using haxe.lang;
namespace lanvetor.evtedor.defData{
	
	public class MercenaryCenterDef : global::lanvetor.evtedor.defData.MapItemDef 
	{
		public MercenaryCenterDef(object value) : base(value)
		{
		}
		
		
		/// <summary>
		/// Casts value to a Haxe array and converts each element, last index first. The result is
		/// returned as the base array type through array covariance, so storing another
		/// MapItemLevelDef subtype into it would throw.
		/// </summary>
		protected override global::lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object value)
		{
			global::haxe.root.Array array = ((global::haxe.root.Array) (value) );
			int count = array.length;
			global::lanvetor.evtedor.defData.MercenaryCenterLevelDef[] result = new global::lanvetor.evtedor.defData.MercenaryCenterLevelDef[count];
			while (( count-- > 0 ))
			{
				result[count] = new global::lanvetor.evtedor.defData.MercenaryCenterLevelDef(array.__get(count));
			}
			
			return result;
		}
		
	}
}
