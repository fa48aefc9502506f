/*
 * Wraps a source object that holds a nested refund block and a name-to-number map, converting both
 * into typed values once at construction. ActionMultipliersDef_abortRefund parses the refund
 * block, and the speedUp object is copied key by key into a Dictionary.
 */
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.defData
{
	public class ActionMultipliersDef
	{
			public ActionMultipliersDef_abortRefund abortRefund
			{
				get { return _get_abortRefund(); }
			}
			
			public Dictionary<string, double> speedUp
			{
				get { return _get_speedUp(); }
			}
			
			protected ActionMultipliersDef_abortRefund _abortRefund = null;
			
			protected Dictionary<string, double> _speedUp = null;
			
			public ActionMultipliersDef( object value )
			{
				// abortRefund is read without a presence check, so the source must carry it.
				_abortRefund = new ActionMultipliersDef_abortRefund(haxe.lang.Runtime.getField(value, "abortRefund", 1814480968, true));
				object source = haxe.lang.Runtime.getField(value, "speedUp", 1621365186, true);
				Dictionary<string, double> result = new Dictionary<string, double>();
				haxe.root.Array keys = haxe.root.Reflect.fields(source);
				for( int i = 0; i < keys.length; i++ )
				{
					string key = haxe.lang.Runtime.toString(keys.__get(i));
					result.Add(key, haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(source, key)));
				}
				_speedUp = result;
			}
			
			protected ActionMultipliersDef_abortRefund _get_abortRefund()
			{
				return _abortRefund;
			}
			
			protected Dictionary<string, double> _get_speedUp()
			{
				return _speedUp;
			}
		}
}
