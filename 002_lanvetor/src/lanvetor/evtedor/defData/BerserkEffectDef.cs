/*
 * Holds five effect parameters that one constructor pass reads from a source object and exposes
 * through get-only properties. All five are required and read through getField_f; three stay
 * doubles while duration and maxStack are cast to int.
 */
namespace lanvetor.evtedor.defData
{
	public class BerserkEffectDef
	{
			public double attackSpeedAddPercent
			{
				get { return _get_attackSpeedAddPercent(); }
			}
			
			public double chance
			{
				get { return _get_chance(); }
			}
			
			public double damageAddPercent
			{
				get { return _get_damageAddPercent(); }
			}
			
			public int duration
			{
				get { return _get_duration(); }
			}
			
			public int maxStack
			{
				get { return _get_maxStack(); }
			}
			
			protected double _attackSpeedAddPercent;
			
			protected double _chance;
			
			protected double _damageAddPercent;
			
			protected int _duration;
			
			protected int _maxStack;
			
			public BerserkEffectDef( object value )
			{
				// These stay doubles with no scaling or range check, so 0.25 is stored as 0.25.
				_attackSpeedAddPercent = haxe.lang.Runtime.getField_f(value, "attackSpeedAddPercent", 2073775651, true);
				_chance = haxe.lang.Runtime.getField_f(value, "chance", 930254324, true);
				_damageAddPercent = haxe.lang.Runtime.getField_f(value, "damageAddPercent", 918481907, true);
				// The cast truncates toward zero, so a duration of 2.8 becomes 2 and a maxStack of
				// 3.0 becomes 3.
				_duration = (int)haxe.lang.Runtime.getField_f(value, "duration", 344854356, true);
				_maxStack = (int)haxe.lang.Runtime.getField_f(value, "maxStack", 774420996, true);
			}
			
			protected double _get_attackSpeedAddPercent()
			{
				return _attackSpeedAddPercent;
			}
			
			protected double _get_chance()
			{
				return _chance;
			}
			
			protected double _get_damageAddPercent()
			{
				return _damageAddPercent;
			}
			
			protected int _get_duration()
			{
				return _duration;
			}
			
			protected int _get_maxStack()
			{
				return _maxStack;
			}
		}
}
