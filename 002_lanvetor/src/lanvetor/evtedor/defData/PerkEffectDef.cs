/*
 * Reads one effect: an optional description, a required numeric value kept as a double, and a
 * required valueType string, all exposed read-only.
 */
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
	public class PerkEffectDef
	{
		public PerkEffectDef(object value) : base()
		{
			// When description is missing, _description stays null.
			if (global::haxe.root.Reflect.hasField(value, "description"))
			{
				this._description = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "description", 1595738364, true));
			}
			
			// Not cast to an integer, so a value such as 0.15 keeps its fraction.
			this._value = global::haxe.lang.Runtime.getField_f(value, "value", 834174833, true);
			this._valueType = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "valueType", 428714699, true));
		}
		
		
		protected string _description;
		
		protected double _value;
		
		protected string _valueType;
		
		public string valueType
		{
			get
			{
				return this._get_valueType();
			}
			
		}
		
		
		public double value
		{
			get
			{
				return this._get_value();
			}
			
		}
		
		
		public string description
		{
			get
			{
				return this._get_description();
			}
			
		}
		
		
		protected string _get_description()
		{
			return this._description;
		}
		
		
		protected double _get_value()
		{
			return this._value;
		}
		
		
		protected string _get_valueType()
		{
			return this._valueType;
		}
		
		
	} // end PerkEffectDef
	
} // end namespace lanvetor.evtedor.defData
