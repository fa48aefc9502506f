/*
 * Reads a perk's battleRole and type as strings from a raw object in the constructor and exposes
 * them read-only. Both fields are read without a hasField check, unlike the optional fields
 * elsewhere in this namespace.
 */
using System;
using haxe.lang;
using System.Runtime.CompilerServices;

namespace lanvetor.evtedor.defData{
	public class HeroPerkDef {
		
		public HeroPerkDef(Object value) {
			this._battleRole = (global::haxe.lang.Runtime.toString(Runtime.getField(value, "battleRole", 1494997198, true)) );
			this._type = (global::haxe.lang.Runtime.toString(Runtime.getField(value, "type", 1292432058, true)) );
		}
		
		
		public string type{
			get{
				return this._get_type();
			}
		}
		
		
		public string battleRole{
			get{
				return this._get_battleRole();
			}
		}
		
		
		protected  string _get_battleRole(){
			return this._battleRole;
		}
		
		
		protected  string _get_type(){
			return this._type;
		}
		
		
		protected  string _battleRole;
		
		protected  string _type;
	}
}
