/*
 * Reads a description string and a table of named effects. Each field of the effects object
 * becomes a key mapped to a new PerkEffectDef built from that field's value. Both parts are
 * required and do not change after construction.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
	public class PerkDataDef
	{
		public PerkDataDef(object value) : base()
		{
			this._desc = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "desc", 1114005073, true));
			object value1 = global::haxe.lang.Runtime.getField(value, "effects", 776725698, true);
			global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.PerkEffectDef> value2 = new global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.PerkEffectDef>();
			int index = ((int) (0) );
			// Names come from Reflect.fields, so the table holds one entry for each field of
			// effects. An empty object gives an empty table, and Add would throw on a repeated
			// key.
			global::haxe.root.Array<object> fields = global::haxe.root.Reflect.fields(value1);
			while (( index < fields.length ))
			{
				string item = global::haxe.lang.Runtime.toString(fields.__get(index));
				 ++ index;
				value2.Add(item, new global::lanvetor.evtedor.defData.PerkEffectDef(global::haxe.root.Reflect.field(value1, item)));
			}
			
			this._effects = value2;
		}
		
		
		protected string _desc;
		
		protected global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.PerkEffectDef> _effects;
		
		public global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.PerkEffectDef> effects
		{
			get
			{
				return this._get_effects();
			}
			
		}
		
		
		public string desc
		{
			get
			{
				return this._get_desc();
			}
			
		}
		
		
		protected string _get_desc()
		{
			return this._desc;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.PerkEffectDef> _get_effects()
		{
			return this._effects;
		}
		
		
	} // end PerkDataDef
	
} // end namespace lanvetor.evtedor.defData
