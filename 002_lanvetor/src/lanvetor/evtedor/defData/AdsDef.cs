/*
 * Builds the top-level ad configuration from a source object: an array of option entries, a double
 * limit and a name-to-flag map. Each array element is handed to AdContentOptionDef, so that type's
 * rules on required and optional keys apply to every entry.
 */
using System.Collections.Generic;
using lanvetor.evtedor.defData;

namespace lanvetor.evtedor.defData
{
	public class AdsDef
	{
			public AdContentOptionDef[] adContentOptions
			{
				get { return _get_adContentOptions(); }
			}
			
			public double maxAdLength
			{
				get { return _get_maxAdLength(); }
			}
			
			public Dictionary<string, bool> providers
			{
				get { return _get_providers(); }
			}
			
			protected AdContentOptionDef[] _adContentOptions = null;
			
			protected double _maxAdLength;
			
			protected Dictionary<string, bool> _providers = null;
			
			public AdsDef( object value )
			{
				// Cast to Array without a presence check. The result is sized from the source, so
				// a source of three entries gives three parsed options in the same order.
				haxe.root.Array optionValues = (haxe.root.Array)haxe.lang.Runtime.getField(value, "adContentOptions", 464414568, true);
				AdContentOptionDef[] options = new AdContentOptionDef[optionValues.length];
				for( int i = 0; i < options.Length; i++ )
					options[i] = new AdContentOptionDef(optionValues.__get(i));
				_adContentOptions = options;
				_maxAdLength = haxe.lang.Runtime.getField_f(value, "maxAdLength", 870429933, true);
				object source = haxe.lang.Runtime.getField(value, "providers", 796465698, true);
				Dictionary<string, bool> result = new Dictionary<string, bool>();
				haxe.root.Array keys = haxe.root.Reflect.fields(source);
				for( int i = 0; i < keys.length; i++ )
				{
					string key = haxe.lang.Runtime.toString(keys.__get(i));
					// Each provider value goes through toBool, and Add throws if a key repeats.
					result.Add(key, haxe.lang.Runtime.toBool(haxe.root.Reflect.field(source, key)));
				}
				_providers = result;
			}
			
			protected AdContentOptionDef[] _get_adContentOptions()
			{
				return _adContentOptions;
			}
			
			protected double _get_maxAdLength()
			{
				return _maxAdLength;
			}
			
			protected Dictionary<string, bool> _get_providers()
			{
				return _providers;
			}
		}
}
