/*
 * Holds a name string and an integer level, both read unconditionally. The level is truncated
 * toward zero from the double returned by getField_f.
 */
using haxe.lang;
namespace lanvetor.evtedor.defData{
	public class NpcBaseDef
	{
		public NpcBaseDef(object value)
		{
			this._level = ((int) (global::haxe.lang.Runtime.getField_f(value, "level", 1919096196, true)) );
			this._name = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "name", 1224700491, true));
		}
		
		
		public string name
		{
			get
			{
				return this._get_name();
			}
		}
		
		public int level
		{
			get
			{
				return this._get_level();
			}
		}
		
		
		protected int _level;
		
		protected string _name;
		
		protected int _get_level()
		{
			return this._level;
		}
		
		
		protected string _get_name()
		{
			return this._name;
		}
		
	}
}
