/*
 * Adds a power value to the boost stats of map objects through applyDefender. That method either
 * boosts every qualifying object on the map (global, the default) or runs a proximity query on
 * State.instance.objects. In the query case, BuildingBoost_applyDefender_251__Fun tests each
 * object it is handed against the radius. Both paths skip expiring objects and those with
 * battleType "Obstacle", optionally match defId and type, and then call mod, which subclasses
 * override to pick the stat. State.instance must be set before either apply method runs.
 */
using System;
using evtedor.battle.entities;
namespace evtedor.battle.skills{
	public class BuildingBoost : global::evtedor.battle.skills.SkillEffectDef, global::haxe.lang.IHxObject, global::evtedor.battle.skills.RangeSkill {
		/// <summary>
		/// When true, applyDefender takes the whole-map path and ignores position and radius.
		/// </summary>
		public   bool @global;
		
		/// <summary>
		/// Optional definition-id filter; null matches any object.
		/// </summary>
		public   string defId;
		
		/// <summary>
		/// Optional object-type filter compared with o.def.type; null matches any type.
		/// </summary>
		public   string type;
		
		public    BuildingBoost(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		public    BuildingBoost() : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.battle.skills.BuildingBoost.__hx_ctor_evtedor_battle_skills_BuildingBoost(this);
		}
		
		
		protected static   void __hx_ctor_evtedor_battle_skills_BuildingBoost(global::evtedor.battle.skills.BuildingBoost __hx_this) {
			__hx_this.type = default(string);
			__hx_this.defId = default(string);
			// Defaults to global, so a boost built without a position setting affects the whole
			// map.
			__hx_this.@global = true;
			global::evtedor.battle.skills.SkillEffectDef.__hx_ctor_evtedor_battle_skills_SkillEffectDef(__hx_this);
		}
		
		
		/// <summary>
		/// A null defId accepts any id; otherwise only an exact string match passes.
		/// </summary>
		public   bool isApplicableBuildingDefId(string defId) {
			if (( this.defId != default(string) )) {
				return ( this.defId == defId );
			}
			else {
				return true;
			}
			
		}
		
		
		public override   void applyDefender(int posX, int posY, int radius, int power) {
			global::evtedor.battle.skills.BuildingBoost _gthis = this;
			if (this.@global) {
				this.applyDefenderGlobal(power);
				return;
			}
			else {
				// The query uses a wider radius than the exact test (radius + 8), and the callback
				// then measures distance to each object's extent box. For example, radius 10 gives
				// queryRangeSq 324 and testRangeSq 100.
				int queryRadiusMax = ( radius + 8 );
				int queryRangeSq = ( queryRadiusMax * queryRadiusMax );
				int testRangeSq = ( radius * radius );
				// Each object the query reports is passed to the callback, which applies mod only
				// when the object's box is within testRangeSq.
				global::evtedor.battle.State.@instance.objects.query(posX, posY, queryRangeSq, new global::evtedor.battle.skills.BuildingBoost_applyDefender_251__Fun(testRangeSq, queryRangeSq, power, posY, posX, _gthis), null);
			}
			
		}
		
		
		public override   void applyDefenderGlobal(int power) {
			ObjectCollection objects = global::evtedor.battle.State.@instance.objects;
			// Scans the raw objects array by index up to its full length; every slot is
			// dereferenced, so the array is expected to hold no null entries.
			int len = ((int) (((global::System.Array) (objects.objects) ).Length) );
			global::evtedor.battle.entities.MapObject[] a = objects.objects;
			int i = ((int) (0) );
			while (( i < len )) {
				global::evtedor.battle.entities.MapObject o = a[i++];
				// Applies the same filter as the ranged callback: expiring objects and obstacles
				// are skipped, and null defId or type act as wildcards.
				if (( ( ! (o.def.isExpiring) ) && ( o.def.battleType != "Obstacle" ) && ( ( this.defId == default(string) ) || ( this.defId == o.def.defId ) ) && ( ( this.type == default(string) ) || ( o.def.type == this.type ) ) )) {
					this.mod(o.stats.boost, power);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Empty hook; subclasses add power to one or more MapObjectStatsBoost fields.
		/// </summary>
		public virtual   void mod(global::evtedor.battle.MapObjectStatsBoost boost, int power) {
		}
		
		
		
		public override   object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 1292432058:
				{
					this.type = global::haxe.lang.Runtime.toString(value);
					return value;
				}
				
				
				case 1461859584:
				{
					this.defId = global::haxe.lang.Runtime.toString(value);
					return value;
				}
				
				
				case 665989475:
				{
					this.@global = global::haxe.lang.Runtime.toBool(value);
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		public override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 5445314:
				{
					return new global::haxe.lang.Closure(this, "mod"
						, 5445314);
				}
				
				
				case 1889772788:
				{
					return new global::haxe.lang.Closure(this, "applyDefenderGlobal"
						, 1889772788);
				}
				
				
				case 952296625:
				{
					return new global::haxe.lang.Closure(this, "applyDefender"
						, 952296625);
				}
				
				
				case 2085660227:
				{
					return new global::haxe.lang.Closure(this, "isApplicableBuildingDefId"
						, 2085660227);
				}
				
				
				case 1292432058:
				{
					return this.type;
				}
				
				
				case 1461859584:
				{
					return this.defId;
				}
				
				
				case 665989475:
				{
					return this.@global;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		public override   object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 952296625:
				case 1889772788:
				{
					// Both apply methods are invoked dynamically through the runtime's slow call
					// path.
					return global::haxe.lang.Runtime.slowCallField(this, field, dynargs);
				}
				
				
				case 5445314:
				{
					this.mod(((global::evtedor.battle.MapObjectStatsBoost) (dynargs[0]) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[1])) ));
					break;
				}
				
				
				case 2085660227:
				{
					return this.isApplicableBuildingDefId(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return default(object);
		}
		
		
		public override   void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("type");
			baseArr.push("defId");
			baseArr.push("global");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
		
		
	}
}
