/*
 * Describes a perk as a set of optional sections. Each section is read only when the source has a
 * field of that name and is otherwise left null. Twelve names are checked, and each one present
 * goes to its own definition class, except battleCommon, which is kept as a plain string.
 * mineProduce and zoneProduce share ProducePerkDef. The constructor neither requires any section
 * nor limits how many are set, so a reader has to test each property for null to see which
 * sections apply.
 */
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
	public class PerkTypeDef
	{
		public PerkTypeDef(object value) : base()
		{
			// Every block follows the same pattern: hasField guards the read, so a missing name
			// leaves the field at its default null and getField is never called for it.
			if (global::haxe.root.Reflect.hasField(value, "battleBuilding"))
			{
				this._battleBuilding = new global::lanvetor.evtedor.defData.MapItemBattlePerkTypeDef(global::haxe.lang.Runtime.getField(value, "battleBuilding", 703749068, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "battleBuildingsCommon"))
			{
				this._battleBuildingsCommon = new global::lanvetor.evtedor.defData.CommonMapItemBattlePerkTypeDef(global::haxe.lang.Runtime.getField(value, "battleBuildingsCommon", 83441586, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "battleCommon"))
			{
				// Converted with Runtime.toString and stored as text instead of being wrapped in a
				// definition object.
				this._battleCommon = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "battleCommon", 1001613443, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "battleEnergy"))
			{
				this._battleEnergy = new global::lanvetor.evtedor.defData.UnparameteredPerkDef(global::haxe.lang.Runtime.getField(value, "battleEnergy", 1874697248, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "hero"))
			{
				this._hero = new global::lanvetor.evtedor.defData.HeroPerkDef(global::haxe.lang.Runtime.getField(value, "hero", 1158363130, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "heroPlaceLimit"))
			{
				this._heroPlaceLimit = new global::lanvetor.evtedor.defData.HeroPlaceLimitPerkDef(global::haxe.lang.Runtime.getField(value, "heroPlaceLimit", 55353742, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "mineProduce"))
			{
				// mineProduce and zoneProduce both become ProducePerkDef, so each holds only a
				// resourceType string read from its own sub-object.
				this._mineProduce = new global::lanvetor.evtedor.defData.ProducePerkDef(global::haxe.lang.Runtime.getField(value, "mineProduce", 825364685, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "resource"))
			{
				this._resource = new global::lanvetor.evtedor.defData.ResourceTypePerkDef(global::haxe.lang.Runtime.getField(value, "resource", 312499406, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "traininGroundCapacity"))
			{
				// The key string has to match the source field exactly; the property keeps the
				// same spelling.
				this._traininGroundCapacity = new global::lanvetor.evtedor.defData.TrainingGroundCapacityPerkDef(global::haxe.lang.Runtime.getField(value, "traininGroundCapacity", 607910254, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "unit"))
			{
				this._unit = new global::lanvetor.evtedor.defData.UnitPerkDef(global::haxe.lang.Runtime.getField(value, "unit", 1302973060, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "warReward"))
			{
				this._warReward = new global::lanvetor.evtedor.defData.ClanWarRewardPerkDef(global::haxe.lang.Runtime.getField(value, "warReward", 2123529911, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "zoneProduce"))
			{
				this._zoneProduce = new global::lanvetor.evtedor.defData.ProducePerkDef(global::haxe.lang.Runtime.getField(value, "zoneProduce", 1044140628, true));
			}
			
		}
		
		
		/// <summary>
		/// Twelve section fields, any of which may be null; within this class they are assigned
		/// only in the constructor.
		/// </summary>
		protected global::lanvetor.evtedor.defData.MapItemBattlePerkTypeDef _battleBuilding;
		
		protected global::lanvetor.evtedor.defData.CommonMapItemBattlePerkTypeDef _battleBuildingsCommon;
		
		/// <summary>
		/// A plain string, unlike the definition objects around it, so it is null or text and has
		/// no nested fields.
		/// </summary>
		protected string _battleCommon;
		
		protected global::lanvetor.evtedor.defData.UnparameteredPerkDef _battleEnergy;
		
		protected global::lanvetor.evtedor.defData.HeroPerkDef _hero;
		
		protected global::lanvetor.evtedor.defData.HeroPlaceLimitPerkDef _heroPlaceLimit;
		
		protected global::lanvetor.evtedor.defData.ProducePerkDef _mineProduce;
		
		protected global::lanvetor.evtedor.defData.ResourceTypePerkDef _resource;
		
		protected global::lanvetor.evtedor.defData.TrainingGroundCapacityPerkDef _traininGroundCapacity;
		
		protected global::lanvetor.evtedor.defData.UnitPerkDef _unit;
		
		protected global::lanvetor.evtedor.defData.ClanWarRewardPerkDef _warReward;
		
		protected global::lanvetor.evtedor.defData.ProducePerkDef _zoneProduce;
		
		/// <summary>
		/// Each property forwards to a protected _get_ method that returns the field unchanged, so
		/// a missing section reads as null.
		/// </summary>
		public global::lanvetor.evtedor.defData.ProducePerkDef zoneProduce
		{
			get
			{
				return this._get_zoneProduce();
			}
			
		}
		
		
		public global::lanvetor.evtedor.defData.ClanWarRewardPerkDef warReward
		{
			get
			{
				return this._get_warReward();
			}
			
		}
		
		
		public global::lanvetor.evtedor.defData.UnitPerkDef unit
		{
			get
			{
				return this._get_unit();
			}
			
		}
		
		
		public global::lanvetor.evtedor.defData.TrainingGroundCapacityPerkDef traininGroundCapacity
		{
			get
			{
				return this._get_traininGroundCapacity();
			}
			
		}
		
		
		public global::lanvetor.evtedor.defData.ResourceTypePerkDef resource
		{
			get
			{
				return this._get_resource();
			}
			
		}
		
		
		public global::lanvetor.evtedor.defData.ProducePerkDef mineProduce
		{
			get
			{
				return this._get_mineProduce();
			}
			
		}
		
		
		public global::lanvetor.evtedor.defData.HeroPlaceLimitPerkDef heroPlaceLimit
		{
			get
			{
				return this._get_heroPlaceLimit();
			}
			
		}
		
		
		public global::lanvetor.evtedor.defData.HeroPerkDef hero
		{
			get
			{
				return this._get_hero();
			}
			
		}
		
		
		public global::lanvetor.evtedor.defData.UnparameteredPerkDef battleEnergy
		{
			get
			{
				return this._get_battleEnergy();
			}
			
		}
		
		
		public string battleCommon
		{
			get
			{
				return this._get_battleCommon();
			}
			
		}
		
		
		public global::lanvetor.evtedor.defData.CommonMapItemBattlePerkTypeDef battleBuildingsCommon
		{
			get
			{
				return this._get_battleBuildingsCommon();
			}
			
		}
		
		
		public global::lanvetor.evtedor.defData.MapItemBattlePerkTypeDef battleBuilding
		{
			get
			{
				return this._get_battleBuilding();
			}
			
		}
		
		
		/// <summary>
		/// These protected getters are the only readers of the section fields inside this class;
		/// the public properties above go through them.
		/// </summary>
		protected global::lanvetor.evtedor.defData.MapItemBattlePerkTypeDef _get_battleBuilding()
		{
			return this._battleBuilding;
		}
		
		
		protected global::lanvetor.evtedor.defData.CommonMapItemBattlePerkTypeDef _get_battleBuildingsCommon()
		{
			return this._battleBuildingsCommon;
		}
		
		
		protected string _get_battleCommon()
		{
			return this._battleCommon;
		}
		
		
		protected global::lanvetor.evtedor.defData.UnparameteredPerkDef _get_battleEnergy()
		{
			return this._battleEnergy;
		}
		
		
		protected global::lanvetor.evtedor.defData.HeroPerkDef _get_hero()
		{
			return this._hero;
		}
		
		
		protected global::lanvetor.evtedor.defData.HeroPlaceLimitPerkDef _get_heroPlaceLimit()
		{
			return this._heroPlaceLimit;
		}
		
		
		protected global::lanvetor.evtedor.defData.ProducePerkDef _get_mineProduce()
		{
			return this._mineProduce;
		}
		
		
		protected global::lanvetor.evtedor.defData.ResourceTypePerkDef _get_resource()
		{
			return this._resource;
		}
		
		
		protected global::lanvetor.evtedor.defData.TrainingGroundCapacityPerkDef _get_traininGroundCapacity()
		{
			return this._traininGroundCapacity;
		}
		
		
		protected global::lanvetor.evtedor.defData.UnitPerkDef _get_unit()
		{
			return this._unit;
		}
		
		
		protected global::lanvetor.evtedor.defData.ClanWarRewardPerkDef _get_warReward()
		{
			return this._warReward;
		}
		
		
		protected global::lanvetor.evtedor.defData.ProducePerkDef _get_zoneProduce()
		{
			return this._zoneProduce;
		}
		
		
	} // end PerkTypeDef
	
} // end namespace lanvetor.evtedor.defData
