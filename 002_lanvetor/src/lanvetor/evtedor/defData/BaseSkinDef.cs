/*
 * Reads one entry's display data, its weight and some optional extras from a loosely typed source
 * in the constructor. icon, locationId, name and weight are required. condition, conditionDesc,
 * count and perk are guarded with Reflect.hasField, so absent keys leave null. ConditionDef and
 * PerkDataDef parse the nested condition and perk objects.
 */
using lanvetor.evtedor.defData;

namespace lanvetor.evtedor.defData
{
	public class BaseSkinDef
	{
			public ConditionDef condition
			{
				get { return _get_condition(); }
			}
			
			public string conditionDesc
			{
				get { return _get_conditionDesc(); }
			}
			
			public int? count
			{
				get { return _get_count(); }
			}
			
			public string icon
			{
				get { return _get_icon(); }
			}
			
			public string locationId
			{
				get { return _get_locationId(); }
			}
			
			public string name
			{
				get { return _get_name(); }
			}
			
			public PerkDataDef perk
			{
				get { return _get_perk(); }
			}
			
			public int weight
			{
				get { return _get_weight(); }
			}
			
			protected ConditionDef _condition = null;
			
			protected string _conditionDesc;
			
			protected int? _count = null;
			
			protected string _icon;
			
			protected string _locationId;
			
			protected string _name;
			
			protected PerkDataDef _perk = null;
			
			protected int _weight;
			
			public BaseSkinDef( object value )
			{
				// ConditionDef is built only when the key is present, and any exception from its
				// constructor propagates out of this one.
				if( haxe.root.Reflect.hasField(value, "condition") )
					_condition = new ConditionDef(haxe.lang.Runtime.getField(value, "condition", 2083776923, true));
				
				if( haxe.root.Reflect.hasField(value, "conditionDesc") )
					_conditionDesc = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "conditionDesc", 1530387852, true));
				
				// count is int?, so a missing count is null, not zero.
				if( haxe.root.Reflect.hasField(value, "count") )
					_count = haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "count", 1248019663, true));
				
				_icon = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "icon", 1169352569, true));
				_locationId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "locationId", 375809392, true));
				_name = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "name", 1224700491, true));
				// The perk object is likewise parsed eagerly, only when present.
				if( haxe.root.Reflect.hasField(value, "perk") )
					_perk = new PerkDataDef(haxe.lang.Runtime.getField(value, "perk", 1247079662, true));
				
				// getField_f returns a double and the cast truncates toward zero, so a weight of
				// 4.9 becomes 4 and 0.3 becomes 0.
				_weight = (int)haxe.lang.Runtime.getField_f(value, "weight", 27685240, true);
			}
			
			protected ConditionDef _get_condition()
			{
				return _condition;
			}
			
			protected string _get_conditionDesc()
			{
				return _conditionDesc;
			}
			
			protected int? _get_count()
			{
				return _count;
			}
			
			protected string _get_icon()
			{
				return _icon;
			}
			
			protected string _get_locationId()
			{
				return _locationId;
			}
			
			protected string _get_name()
			{
				return _name;
			}
			
			protected PerkDataDef _get_perk()
			{
				return _perk;
			}
			
			protected int _get_weight()
			{
				return _weight;
			}
		}
}
