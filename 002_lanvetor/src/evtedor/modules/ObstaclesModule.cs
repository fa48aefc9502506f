/*
 * Clears one obstacle from the map. It looks the placed item up in shared storage and finds the
 * matching level entry of its definition. It then checks any clearing restriction, charges the
 * cost, grants the reward, deletes the item and queues an event. The module's only state is the
 * six references set by the constructor: storage, definitions, restrictions, player, map storage
 * and the event list. The remaining overrides let the haxe runtime read, write, list and call
 * these members by name hash, and anything they do not recognise is passed on to the base object.
 */
using System;
using Math = System.Math;

namespace evtedor.modules
{
	#pragma warning disable
	public class ObstaclesModule : global::haxe.lang.HxObject
	{
		/// <summary>
		/// These six references are the whole state of the module: clear reads storage and defs,
		/// calls restrictions and player, and writes through mapStorage and commandEvents.
		/// </summary>
		public global::evtedor.core.DataStorage storage;
		
		public global::evtedor.core.DefStorage defs;
		
		public global::evtedor.modules.RestrictionsModule restrictions;
		
		public global::evtedor.modules.PlayerModule player;
		
		public global::evtedor.StateMapStorage mapStorage;
		
		public global::evtedor.CommandEvents commandEvents;
		
		/// <summary>
		/// Leaves every field null, so clear would fail on a null storage until the fields are
		/// assigned, for example through __hx_setField.
		/// </summary>
		public ObstaclesModule(global::haxe.lang.EmptyObject empty)
		{
		}
		
		
		public ObstaclesModule(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.RestrictionsModule restrictions, global::evtedor.modules.PlayerModule player, global::evtedor.StateMapStorage mapStorage, global::evtedor.CommandEvents commandEvents)
		{
			global::evtedor.modules.ObstaclesModule.__hx_ctor_evtedor_modules_ObstaclesModule(this, storage, defs, restrictions, player, mapStorage, commandEvents);
		}
		
		
		/// <summary>
		/// Holds the constructor body as a static method that works on an existing instance; it
		/// only copies the six references and does no lookups.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_ObstaclesModule(global::evtedor.modules.ObstaclesModule __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.RestrictionsModule restrictions, global::evtedor.modules.PlayerModule player, global::evtedor.StateMapStorage mapStorage, global::evtedor.CommandEvents commandEvents)
		{
			__hx_this.storage = storage;
			__hx_this.defs = defs;
			__hx_this.restrictions = restrictions;
			__hx_this.player = player;
			__hx_this.mapStorage = mapStorage;
			__hx_this.commandEvents = commandEvents;
		}
		
		
		/// <summary>
		/// itemId is the key of the placed item under storage.data.map.items, converted to a string
		/// for the lookup; spendReal is passed unchanged to spendResources.
		/// </summary>
		public virtual void clear(int itemId, bool spendReal)
		{
			// A missing map or items object gives a null item rather than a null-reference error,
			// and the throw below then reports that null item.
			object mapData = global::haxe.lang.Runtime.getField(this.storage.data, "map", 5442204, true);
			object items = ( (mapData != null) ) ? (global::haxe.lang.Runtime.getField(mapData, "items", 1108126720, true)) : (null);
			object item = ( (items != null) ) ? (global::haxe.root.Reflect.@field(items, global::haxe.root.Std.@string(itemId))) : (null);
			object item1 = null;
			if (item != null)
			{
				item1 = item;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ObstaclesModule.hx:11: characters 20-57)");
			}
			// The definition is found by the path mapItems then the item's defId; an unknown defId
			// gives null and throws.
			object def = this.defs._get(new global::haxe.root.Array<object>(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item1, "defId", 1461859584, true))}));
			if (def == null)
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ObstaclesModule.hx:12: characters 19-56)");
			}
			// The item's level is an index into the definition's levels array, so an item at level
			// 2 uses levels[2], and that entry's clear block supplies restriction, cost and
			// reward.
			object levelDef = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(CastTools.to_ObstacleDef(def), "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(item1, "level", 1919096196, true)) ));
			// The restriction is optional; when present it is checked through a closure on the
			// restrictions module before any resources move, so if that check throws, nothing
			// below runs.
			object clearRestriction = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(levelDef, "clear", 1213952397, true), "restriction", 996864012, true);
			if (clearRestriction != null)
			{
				( (( global::haxe.lang.Function ) (new global::haxe.lang.Closure(this.restrictions, "ensureRestrictionsMet", 607808855))) ).__hx_invoke1_o(0.0, clearRestriction);
			}
			// One reason value, built from the obstacle's defId, tags both the spend and the
			// reward.
			global::evtedor.ResourceChangeReason changeReason = global::evtedor.ResourceChangeReason.ObstacleClear(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item1, "defId", 1461859584, true)));
			// The cost is taken before the reward is granted and before the item leaves the map.
			this.player.spendResources(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(levelDef, "clear", 1213952397, true), "cost", 1103412813, true), changeReason, spendReal, null);
			this.player.addResources(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(levelDef, "clear", 1213952397, true), "reward", 186260335, true), changeReason);
			// The item is deleted only after the resources are settled, and the clear event is
			// queued last.
			this.mapStorage.deleteItem(itemId);
			this.commandEvents.events.push(global::evtedor.Event.ClearObstacle(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item1, "defId", 1461859584, true))));
		}
		
		
		public override object __hx_setField(string @field, int hash, object @value, bool handleProperties)
		{
			// Each case matches the hash of one field name and assigns the value with a cast; an
			// unknown hash falls through to the base object.
			switch (hash)
			{
				case 1147190980:
				{
					this.commandEvents = ((global::evtedor.CommandEvents) (@value) );
					return @value;
				}
				
				
				case 1698285567:
				{
					this.mapStorage = ((global::evtedor.StateMapStorage) (@value) );
					return @value;
				}
				
				
				case 934865761:
				{
					this.player = ((global::evtedor.modules.PlayerModule) (@value) );
					return @value;
				}
				
				
				case 1109859047:
				{
					this.restrictions = ((global::evtedor.modules.RestrictionsModule) (@value) );
					return @value;
				}
				
				
				case 1114002190:
				{
					this.defs = ((global::evtedor.core.DefStorage) (@value) );
					return @value;
				}
				
				
				case 1151917883:
				{
					this.storage = ((global::evtedor.core.DataStorage) (@value) );
					return @value;
				}
				
				
				default:
				{
					return base.__hx_setField(@field, hash, @value, handleProperties);
				}
				
			}
		}
		
		
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			// Besides the six fields, the hash for clear returns a closure bound to this instance,
			// so the method can be handed around as a value.
			switch (hash)
			{
				case 1147190980:
				{
					return this.commandEvents;
				}
				
				
				case 1698285567:
				{
					return this.mapStorage;
				}
				
				
				case 934865761:
				{
					return this.player;
				}
				
				
				case 1109859047:
				{
					return this.restrictions;
				}
				
				
				case 1114002190:
				{
					return this.defs;
				}
				
				
				case 1151917883:
				{
					return this.storage;
				}
				
				
				case 1213952397:
				{
					return new global::haxe.lang.Closure(this, "clear", 1213952397);
				}
				
				
				default:
				{
					return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
		}
		
		
		public override object __hx_invokeField(string @field, int hash, object[] dynargs)
		{
			// Only clear is dispatched here, with its two arguments converted from the dynamic
			// array to int and bool; the call then returns null because clear returns nothing.
			switch (hash)
			{
				case 1213952397:
				{
					this.clear(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toBool(dynargs[1]));
					break;
				}
				
				
				default:
				{
					return base.__hx_invokeField(@field, hash, dynargs);
				}
				
			}
			return default(object);
		}
		
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr)
		{
			// Adds this class's six field names first, then lets the base class append its own.
			baseArr.push("commandEvents");
			baseArr.push("mapStorage");
			baseArr.push("player");
			baseArr.push("restrictions");
			baseArr.push("defs");
			baseArr.push("storage");
			base.__hx_getFields(baseArr);
		}
		
	}
}
