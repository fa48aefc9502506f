/*
 * Reads two required flags, poor and rich, converts each with Runtime.toBool and exposes them as
 * read-only properties. The two are read independently, so both, one or neither may be true.
 */
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
	public class PermissionForPlayerClassesDef
	{
		public PermissionForPlayerClassesDef(object value) : base()
		{
			this._poor = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "poor", 1247576290, true));
			this._rich = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "rich", 1269454364, true));
		}
		
		
		protected bool _poor;
		
		protected bool _rich;
		
		public bool rich
		{
			get
			{
				return this._get_rich();
			}
			
		}
		
		
		public bool poor
		{
			get
			{
				return this._get_poor();
			}
			
		}
		
		
		protected bool _get_poor()
		{
			return this._poor;
		}
		
		
		protected bool _get_rich()
		{
			return this._rich;
		}
		
		
	} // end PermissionForPlayerClassesDef
	
} // end namespace lanvetor.evtedor.defData
