/*
 * Computes a clan's storage limit for one resource. It sums the capacities of the clan's
 * resource-storage buildings that are not in the building state, scaling each by the clan's
 * building-store perk where that building accepts the perk. getResourceLimit builds a
 * ClanPerksProvider from the clan's perk trees on each call, then walks the map items and looks
 * each one up in the def storage under mapItems. The def storage and the perk id provider are set
 * once by the constructor.
 */
using haxe.lang;
using haxe.root;
using evtedor.core;
using evtedor.modules;
using evtedor.core;
using evtedor.modules.perks;
using evtedor.modules;
using evtedor.modules.perks;

namespace evtedor.modules.clan{
	public class ClanResourceLimitsCalculator : HxObject {
		public    ClanResourceLimitsCalculator(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public    ClanResourceLimitsCalculator(global::evtedor.core.DefStorage defs, global::evtedor.modules.perks.PerkIdProvider idsProvider) {
			global::evtedor.modules.clan.ClanResourceLimitsCalculator.__hx_ctor_evtedor_modules_clan_ClanResourceLimitsCalculator(this, defs, idsProvider);
		}
		
		
		protected static   void __hx_ctor_evtedor_modules_clan_ClanResourceLimitsCalculator(global::evtedor.modules.clan.ClanResourceLimitsCalculator __hx_this, global::evtedor.core.DefStorage defs, global::evtedor.modules.perks.PerkIdProvider idsProvider) {
			__hx_this.defs = defs;
			__hx_this.idsProvider = idsProvider;
		}
		
		
		public virtual int getResourceLimit(object clanData, string resourceName) {
			double total = 0.0;
			object perksTreesContainer = global::haxe.lang.Runtime.getField(clanData, "perksTrees", 1478286160, true);
			// The perk bonus is a fraction added to 1, so a perk value of 0.1 gives a multiplier
			// of 1.1.
			double resourceMult = ( 1.0 + new global::evtedor.modules.perks.ClanPerksProvider(this.defs, perksTreesContainer, this.idsProvider).getBuildingStorePerk(resourceName, null) );
			object mapStorage = global::haxe.lang.Runtime.getField(clanData, "map", 5442204, true);
			// A clan with no map gets a limit of 0.
			if (( mapStorage != null )) {
				int keyIndex = 0;
				global::haxe.root.Array<object> itemKeys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(global::haxe.lang.Runtime.getField(mapStorage, "items", 1108126720, true));
				while (( keyIndex < itemKeys.length )) {
					string itemKey = global::haxe.lang.Runtime.toString(itemKeys.__get(keyIndex));
					 ++keyIndex;
					object mapItem = global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(mapStorage, "items", 1108126720, true), itemKey);
					object value = this.defs._get(new global::haxe.root.Array<object>(new object[]{((string) ("mapItems") ), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(mapItem, "defId", 1461859584, true))}));
					// Every map item must have a def. A missing one aborts the whole calculation
					// with an exception instead of skipping the item.
					if (( value == null )) {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/clan/ClanResourceLimitsCalculator.hx:26: characters 27-64)");
					}
					
					object objectDef = global::evtedor.CastTools.as_ResourceStorageBaseDef(value);
					// Items whose def is not a resource storage add nothing, and neither do
					// storages whose state is "building".
					if (( ( objectDef != null ) && ( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(mapItem, "state", 67859985, true), "stateId", 912399436, true)) != "building" ) )) {
						// The item's level is used directly as an index into the def's levels
						// array. The resource counts only if that level's capacity has a field for
						// it.
						object capacity = global::haxe.lang.Runtime.getField(((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(objectDef, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(mapItem, "level", 1919096196, true)) )), "capacity", 1136329018, true);
						if (global::haxe.root.Reflect.hasField(capacity, resourceName)) {
							bool perkable = global::evtedor.modules.perks.PerksQueries.isStoragePerkableStatic(this.defs, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(mapItem, "defId", 1461859584, true)));
							double modifier = ( (perkable) ? (resourceMult) : (1.0) );
							// Each storage is rounded on its own before summing. Example: capacity
							// 105 with multiplier 1.1 gives round(115.5) = 116, and a second,
							// non-perkable storage of 105 adds 105, for a total of 221.
							total += global::haxe.root.Math.round(( global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(capacity, resourceName)) * modifier ));
						}
						
					}
					
				}
				
			}
			
			// Each addend is already rounded, so the cast drops no fraction.
			return ((int) (total) );
		}
		
		
		/// <summary>
		/// The reflection setters match on the field-name hash and pass unknown fields to the base
		/// class.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 934193545:
				{
					this.idsProvider = ((global::evtedor.modules.perks.PerkIdProvider) (value) );
					return value;
				}
				
				
				case 1114002190:
				{
					this.defs = ((global::evtedor.core.DefStorage) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 241545495:
				{
					return new global::haxe.lang.Closure(this, "getResourceLimit", 241545495);
				}
				
				
				case 934193545:
				{
					return this.idsProvider;
				}
				
				
				case 1114002190:
				{
					return this.defs;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 241545495:
				{
					return this.getResourceLimit(dynargs[0], global::haxe.lang.Runtime.toString(dynargs[1]));
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
		}
		
		
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			baseArr.push("idsProvider");
			baseArr.push("defs");
			base.__hx_getFields(baseArr);
		}
		
		
		public global::evtedor.core.DefStorage defs;
		
		public global::evtedor.modules.perks.PerkIdProvider idsProvider;
		
	}
	
}
