/*
 * Turns a set bonus definition object into typed fields. Ability ids and ranks are copied from
 * arrays, the text and icon fields are read as strings, and limited, offerRestriction and
 * visualEffects are filled only when their keys exist. Each rank entry is handed to
 * HeroAbilitySetBonusLevelDef, whose constructor reads that rank's own fields, and visualEffects
 * becomes a string-to-string Dictionary. Everything is set once here and exposed through read-only
 * properties.
 */
using lanvetor.evtedor.defData;
using System;
using System.Collections.Generic;
using haxe.root;



namespace lanvetor.evtedor.defData {
	public class HeroAbilitySetBonusDef   {
		
		/// <summary>
		/// abilities, desc, detailedDesc, icon, kind, name and ranks are read with no presence
		/// check. limited, offerRestriction and visualEffects are optional and stay null when
		/// absent.
		/// </summary>
		public HeroAbilitySetBonusDef(object value){
			{
				global::haxe.root.Array abilityArray = ( (global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "abilities", 1370543240, true)) );
				int abilityCount = abilityArray.length;
				string[] abilityIds = new string[abilityCount];
				// Fills from the last index down, so a two-element abilities array writes index 1
				// then 0 and the result keeps source order.
				while (( abilityCount-- > 0 )) {
					abilityIds[abilityCount] = global::haxe.lang.Runtime.toString(abilityArray.__get(abilityCount));
				}
				
				this._abilities = abilityIds;
			}
			
			this._desc = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "desc", 1114005073, true));
			this._detailedDesc = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "detailedDesc", 970597281, true));
			this._icon = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "icon", 1169352569, true));
			this._kind = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "kind", 1191829844, true));
			// _limited is a bool?, so an omitted limited flag stays null rather than false, and
			// callers must choose how to treat null.
			if (global::haxe.root.Reflect.hasField(value, "limited")) {
				this._limited = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "limited", 250870874, true));
			}
			
			this._name = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "name", 1224700491, true));
			if (global::haxe.root.Reflect.hasField(value, "offerRestriction")) {
				// RestrictionsDef parses the offerRestriction sub-object itself; this constructor
				// only passes it on.
				this._offerRestriction = new global::lanvetor.evtedor.defData.RestrictionsDef(global::haxe.lang.Runtime.getField(value, "offerRestriction", 922783696, true));
			}
			
			{
				global::haxe.root.Array rankArray = ( (global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "ranks", 1679796551, true)) );
				int rankCount = rankArray.length;
				global::lanvetor.evtedor.defData.HeroAbilitySetBonusLevelDef[] rankDefs = new global::lanvetor.evtedor.defData.HeroAbilitySetBonusLevelDef[rankCount];
				// Ranks keep source order, so ranks[0] is the first rank in the data. Each element
				// goes through its own constructor, and an exception there aborts this one.
				while (( rankCount-- > 0 )) {
					rankDefs[rankCount] = new global::lanvetor.evtedor.defData.HeroAbilitySetBonusLevelDef(rankArray.__get(rankCount));
				}
				
				this._ranks = rankDefs;
			}
			
			if (global::haxe.root.Reflect.hasField(value, "visualEffects")) {
				object effectsObject = global::haxe.lang.Runtime.getField(value, "visualEffects", 1854849506, true);
				global::System.Collections.Generic.Dictionary<string, string> h = new global::System.Collections.Generic.Dictionary<string, string>();
				{
					int index = 0;
					// Reflect.fields lists the field names of the visualEffects object, and the
					// loop walks that list once, index 0 upward.
					global::haxe.root.Array keys = global::haxe.root.Reflect.fields(effectsObject);
					while (( index < keys.length )) {
						string k = global::haxe.lang.Runtime.toString(keys.__get(index));
						 ++index;
						// Each name becomes a key and its value goes through Runtime.toString, so
						// an object with field a set to x yields one entry a to x. Dictionary.Add
						// throws ArgumentException if a name repeats.
						h.Add(k, global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.@field(effectsObject, k)));
					}
					
				}
				
				// An absent visualEffects key leaves _visualEffects null, while a present but
				// empty object gives an empty Dictionary.
				this._visualEffects = h;
			}
			
		}
		
		protected string[] _abilities;
		protected string _desc;
		protected string _detailedDesc;
		protected string _icon;
		protected string _kind;
		protected bool? _limited;
		protected string _name;
		protected global::lanvetor.evtedor.defData.RestrictionsDef _offerRestriction;
		protected global::lanvetor.evtedor.defData.HeroAbilitySetBonusLevelDef[] _ranks;
		protected global::System.Collections.Generic.Dictionary<string, string> _visualEffects;
		
		/// <summary>
		/// Hands out the stored Dictionary itself, so any change a caller makes to it is seen by
		/// every other reader of this definition.
		/// </summary>
		public global::System.Collections.Generic.Dictionary<string, string> visualEffects { get {
			return this._get_visualEffects();
		}}
		
		public global::lanvetor.evtedor.defData.HeroAbilitySetBonusLevelDef[] ranks { get {
			return this._get_ranks();
		}}
		
		public global::lanvetor.evtedor.defData.RestrictionsDef offerRestriction { get {
			return this._get_offerRestriction();
		}}
		
		public string name { get {
			return this._get_name();
		}}
		
		public bool? limited { get {
			return this._get_limited();
		}}
		
		public string kind { get {
			return this._get_kind();
		}}
		
		public string icon { get {
			return this._get_icon();
		}}
		
		public string detailedDesc { get {
			return this._get_detailedDesc();
		}}
		
		public string desc { get {
			return this._get_desc();
		}}
		
		public string[] abilities { get {
			return this._get_abilities();
		}}
		
		protected string[] _get_abilities() {
			return this._abilities;
		}
		
		
		protected string _get_desc() {
			return this._desc;
		}
		
		
		protected string _get_detailedDesc() {
			return this._detailedDesc;
		}
		
		
		protected string _get_icon() {
			return this._icon;
		}
		
		
		protected string _get_kind() {
			return this._kind;
		}
		
		
		protected bool? _get_limited() {
			return this._limited;
		}
		
		
		protected string _get_name() {
			return this._name;
		}
		
		
		protected global::lanvetor.evtedor.defData.RestrictionsDef _get_offerRestriction() {
			return this._offerRestriction;
		}
		
		
		protected global::lanvetor.evtedor.defData.HeroAbilitySetBonusLevelDef[] _get_ranks() {
			return this._ranks;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, string> _get_visualEffects() {
			return this._visualEffects;
		}
		
		
	}
}
