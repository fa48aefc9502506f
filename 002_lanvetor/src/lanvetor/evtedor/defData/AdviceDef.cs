/*
 * Pairs an AdviceConditionDef with two text fields, and the constructor reads all three from the
 * source without presence checks.
 */
using lanvetor.evtedor.defData;

namespace lanvetor.evtedor.defData
{
	public class AdviceDef
	{
			public AdviceConditionDef condition
			{
				get { return _get_condition(); }
			}
			
			public string desc
			{
				get { return _get_desc(); }
			}
			
			public string longDesc
			{
				get { return _get_longDesc(); }
			}
			
			protected AdviceConditionDef _condition = null;
			
			protected string _desc;
			
			protected string _longDesc;
			
			public AdviceDef( object value )
			{
				// The condition object is parsed eagerly and always exists after construction,
				// though each of its own entries may still be null.
				_condition = new AdviceConditionDef(haxe.lang.Runtime.getField(value, "condition", 2083776923, true));
				_desc = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "desc", 1114005073, true));
				_longDesc = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "longDesc", 534617581, true));
			}
			
			protected AdviceConditionDef _get_condition()
			{
				return _condition;
			}
			
			protected string _get_desc()
			{
				return _desc;
			}
			
			protected string _get_longDesc()
			{
				return _longDesc;
			}
		}
}
