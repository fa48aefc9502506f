/*
 * Turns a boost consumable definition object into typed, read-only fields. desc, icon, name,
 * realCost, sellCost and type are required. exp, expertisePoints, largeIcon, restriction, uiOrder
 * and unsellable are read only when their keys exist and otherwise stay null. The sellCost object
 * is flattened into a Dictionary from each of its field names to an int, and restriction is handed
 * to RestrictionsDef to parse.
 */
using lanvetor.evtedor.defData;
using System;
using System.Collections.Generic;
using haxe.root;



namespace lanvetor.evtedor.defData {
	public class HeroBoostConsumableDef   {
		
		public HeroBoostConsumableDef(object value){
			this._desc = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "desc", 1114005073, true));
			// exp, expertisePoints and uiOrder go through Runtime.toInt into int? fields, so an
			// omitted key stays null while an explicit 0 is stored as 0.
			if (global::haxe.root.Reflect.hasField(value, "exp")) {
				this._exp = ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "exp", 5049501, true))) );
			}
			
			if (global::haxe.root.Reflect.hasField(value, "expertisePoints")) {
				this._expertisePoints = ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "expertisePoints", 1282674068, true))) );
			}
			
			this._icon = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "icon", 1169352569, true));
			if (global::haxe.root.Reflect.hasField(value, "largeIcon")) {
				// largeIcon is optional while icon is required, so _largeIcon can be null even
				// though _icon comes from every source.
				this._largeIcon = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "largeIcon", 894124244, true));
			}
			
			this._name = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "name", 1224700491, true));
			// realCost is read as a double and the cast truncates it, so 120.5 becomes 120.
			this._realCost = ((int) (global::haxe.lang.Runtime.getField_f(value, "realCost", 82918603, true)) );
			if (global::haxe.root.Reflect.hasField(value, "restriction")) {
				this._restriction = new global::lanvetor.evtedor.defData.RestrictionsDef(global::haxe.lang.Runtime.getField(value, "restriction", 996864012, true));
			}
			
			// sellCost has no presence check; its field names are listed by Reflect.fields below.
			object sellCostObject = ( (object) (global::haxe.lang.Runtime.getField(value, "sellCost", 605071103, true)) );
			global::System.Collections.Generic.Dictionary<string, int> h = new global::System.Collections.Generic.Dictionary<string, int>();
			{
				int index = 0;
				global::haxe.root.Array keys = global::haxe.root.Reflect.fields(sellCostObject);
				while (( index < keys.length )) {
					string k = global::haxe.lang.Runtime.toString(keys.__get(index));
					 ++index;
					// Each value goes through Runtime.toInt, so a sellCost with field a set to 50
					// gives one entry a to 50. Dictionary.Add throws ArgumentException on a
					// repeated name.
					h.Add(k, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.@field(sellCostObject, k)));
				}
				
			}
			
			// An empty sellCost object gives an empty Dictionary, never null, unlike the optional
			// fields.
			this._sellCost = h;
			this._type = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true));
			if (global::haxe.root.Reflect.hasField(value, "uiOrder")) {
				this._uiOrder = ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "uiOrder", 1159104922, true))) );
			}
			
			// unsellable is a bool?, so an omitted flag is null rather than false, and callers
			// must treat null explicitly.
			if (global::haxe.root.Reflect.hasField(value, "unsellable")) {
				this._unsellable = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "unsellable", 1033834885, true));
			}
			
		}
		
		protected string _desc;
		protected int? _exp;
		protected int? _expertisePoints;
		protected string _icon;
		protected string _largeIcon;
		protected string _name;
		protected int _realCost;
		protected global::lanvetor.evtedor.defData.RestrictionsDef _restriction;
		/// <summary>
		/// Keyed by the source sellCost field names. This class never changes the entries after
		/// construction, but the sellCost property returns this same Dictionary, so callers can.
		/// </summary>
		protected global::System.Collections.Generic.Dictionary<string, int> _sellCost;
		protected string _type;
		protected int? _uiOrder;
		protected bool? _unsellable;
		
		public bool? unsellable { get {
			return this._get_unsellable();
		}}
		
		public int? uiOrder { get {
			return this._get_uiOrder();
		}}
		
		public string type { get {
			return this._get_type();
		}}
		
		public global::System.Collections.Generic.Dictionary<string, int> sellCost { get {
			return this._get_sellCost();
		}}
		
		public global::lanvetor.evtedor.defData.RestrictionsDef restriction { get {
			return this._get_restriction();
		}}
		
		public int realCost { get {
			return this._get_realCost();
		}}
		
		public string name { get {
			return this._get_name();
		}}
		
		public string largeIcon { get {
			return this._get_largeIcon();
		}}
		
		public string icon { get {
			return this._get_icon();
		}}
		
		public int? expertisePoints { get {
			return this._get_expertisePoints();
		}}
		
		public int? exp { get {
			return this._get_exp();
		}}
		
		public string desc { get {
			return this._get_desc();
		}}
		
		protected string _get_desc() {
			return this._desc;
		}
		
		
		protected int? _get_exp() {
			return this._exp;
		}
		
		
		protected int? _get_expertisePoints() {
			return this._expertisePoints;
		}
		
		
		protected string _get_icon() {
			return this._icon;
		}
		
		
		protected string _get_largeIcon() {
			return this._largeIcon;
		}
		
		
		protected string _get_name() {
			return this._name;
		}
		
		
		protected int _get_realCost() {
			return this._realCost;
		}
		
		
		protected global::lanvetor.evtedor.defData.RestrictionsDef _get_restriction() {
			return this._restriction;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, int> _get_sellCost() {
			return this._sellCost;
		}
		
		
		protected string _get_type() {
			return this._type;
		}
		
		
		protected int? _get_uiOrder() {
			return this._uiOrder;
		}
		
		
		protected bool? _get_unsellable() {
			return this._unsellable;
		}
		
		
	}
}
