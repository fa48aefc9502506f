/*
 * Adds an integer attackCost to what ExpLevelDef reads. The base constructor runs first, then the
 * double from getField_f is truncated, so 4.9 becomes 4.
 */
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
	public class PlayerLevelDef : global::lanvetor.evtedor.defData.ExpLevelDef
	{
		public PlayerLevelDef(object value) : base(value)
		{
			this._attackCost = ((int) (global::haxe.lang.Runtime.getField_f(value, "attackCost", 2079025717, true)) );
		}
		
		
		protected int _attackCost;
		
		public int attackCost
		{
			get
			{
				return this._get_attackCost();
			}
			
		}
		
		
		protected int _get_attackCost()
		{
			return this._attackCost;
		}
		
		
	} // end PlayerLevelDef
	
} // end namespace lanvetor.evtedor.defData
