/*
 * Holds per-headquarters informer settings: a cooldown, a base duration and a table of named
 * options. Each field name of the options object becomes a string key, mapped to an
 * InformersOptionDef built from that field's value.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using System.Runtime.CompilerServices;

namespace lanvetor.evtedor.defData{
	public class InformersHqDef {
		
		public InformersHqDef(Object value) {
			// cooldown and informersBaseDuration are kept as doubles, read with getField_f from
			// required fields.
			this._cooldown = ( global::haxe.lang.Runtime.toDouble(Runtime.getField_f(value, "cooldown", 2040679339, true)) );
			this._informersBaseDuration = ( global::haxe.lang.Runtime.toDouble(Runtime.getField_f(value, "informersBaseDuration", 430699394, true)) );
			// options is required. An object with no fields yields an empty dictionary, not null.
			Object optionData = ((Object) (Runtime.getField(value, "options", 1610494814, true)) );
			global::System.Collections.Generic.Dictionary<string, lanvetor.evtedor.defData.InformersOptionDef> dictOpt = new global::System.Collections.Generic.Dictionary<string, lanvetor.evtedor.defData.InformersOptionDef>();
			{
				int index = 0;
				global::haxe.root.Array fieldNames = global::haxe.root.Reflect.fields(optionData);
				while (( index < fieldNames.length )) {
					string field = global::haxe.lang.Runtime.toString(fieldNames.__get(index));
					 ++ index;
					// Keys are the raw field names unchanged, so unlike the table in
					// InformersEventDef no parsing is done.
					dictOpt.Add(field, new lanvetor.evtedor.defData.InformersOptionDef(((Object) (global::haxe.root.Reflect.field(optionData, field)) )));
				}
				
			}
			
			this._options = dictOpt;
		}
		
		
		/// <summary>
		/// Returns the stored dictionary itself rather than a copy.
		/// </summary>
		public System.Collections.Generic.Dictionary<string, lanvetor.evtedor.defData.InformersOptionDef> options{
			get{
				return this._get_options();
			}
		}
		
		
		public double informersBaseDuration{
			get{
				return this._get_informersBaseDuration();
			}
		}
		
		
		public double cooldown{
			get{
				return this._get_cooldown();
			}
		}
		
		
		protected  double _get_cooldown(){
			return this._cooldown;
		}
		
		
		protected  double _get_informersBaseDuration(){
			return this._informersBaseDuration;
		}
		
		
		protected  System.Collections.Generic.Dictionary<string, lanvetor.evtedor.defData.InformersOptionDef> _get_options(){
			return this._options;
		}
		
		
		protected  double _cooldown;
		
		protected  double _informersBaseDuration;
		
		protected  System.Collections.Generic.Dictionary<string, lanvetor.evtedor.defData.InformersOptionDef> _options;
	}
}
