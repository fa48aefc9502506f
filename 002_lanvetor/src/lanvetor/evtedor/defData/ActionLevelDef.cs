/*
 * Builds a read-only view of one level entry from a loosely typed source object, reading each
 * field once in the constructor and exposing it through get-only properties. Optional entries are
 * checked with Reflect.hasField first, so an absent key leaves the nullable field null instead of
 * zero. Damage and duration are read without a check.
 */
namespace lanvetor.evtedor.defData
{
	public class ActionLevelDef
	{
			public int? cooldown
			{
				get { return _get_cooldown(); }
			}
			
			public int? count
			{
				get { return _get_count(); }
			}
			
			public int damage
			{
				get { return _get_damage(); }
			}
			
			public int duration
			{
				get { return _get_duration(); }
			}
			
			public UpgradeDef upgrade
			{
				get { return _get_upgrade(); }
			}
			
			protected int? _cooldown = null;
			
			protected int? _count = null;
			
			protected int _damage;
			
			protected int _duration;
			
			protected UpgradeDef _upgrade = null;
			
			public ActionLevelDef( object value )
			{
				if( haxe.root.Reflect.hasField(value, "cooldown") )
					_cooldown = haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "cooldown", 2040679339, true));
				
				if( haxe.root.Reflect.hasField(value, "count") )
					_count = haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "count", 1248019663, true));
				
				// getField_f yields a double and the cast truncates toward zero, so 12.9 becomes
				// 12 and -0.5 becomes 0.
				_damage = (int)haxe.lang.Runtime.getField_f(value, "damage", 501518447, true);
				_duration = (int)haxe.lang.Runtime.getField_f(value, "duration", 344854356, true);
				// The nested object is parsed eagerly by UpgradeDef only when the key exists, and
				// any exception from that constructor propagates out of this one.
				if( haxe.root.Reflect.hasField(value, "upgrade") )
					_upgrade = new UpgradeDef(haxe.lang.Runtime.getField(value, "upgrade", 1664201884, true));
			}
			
			protected int? _get_cooldown()
			{
				return _cooldown;
			}
			
			protected int? _get_count()
			{
				return _count;
			}
			
			protected int _get_damage()
			{
				return _damage;
			}
			
			protected int _get_duration()
			{
				return _duration;
			}
			
			protected UpgradeDef _get_upgrade()
			{
				return _upgrade;
			}
		}
}
