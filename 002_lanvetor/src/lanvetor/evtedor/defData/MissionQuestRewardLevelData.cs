/*
 * Describes a single reward as up to three optional parts: a chest string, a HeroPartRewardDef and
 * a MissionQuestRewardLevelData_resource. Each part is created only when its field exists. Any
 * property may therefore be null, and several can be set together.
 */
using haxe.lang;
namespace lanvetor.evtedor.defData{
	
	public class MissionQuestRewardLevelData
	{
		public MissionQuestRewardLevelData(object value)
		{
			// A missing chest leaves _chest null. The string is converted with Runtime.toString
			// only when present.
			if (global::haxe.root.Reflect.hasField(value, "chest"))
			{
				this._chest = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "chest", 1169598145, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "heroPart"))
			{
				this._heroPart = new global::lanvetor.evtedor.defData.HeroPartRewardDef(global::haxe.lang.Runtime.getField(value, "heroPart", 1472908557, true));
			}
			
			// resource is wrapped in its own type, which reads an amount and a type string.
			if (global::haxe.root.Reflect.hasField(value, "resource"))
			{
				this._resource = new global::lanvetor.evtedor.defData.MissionQuestRewardLevelData_resource(global::haxe.lang.Runtime.getField(value, "resource", 312499406, true));
			}
			
		}
		
		
		public global::lanvetor.evtedor.defData.MissionQuestRewardLevelData_resource resource
		{
			get
			{
				return this._get_resource();
			}
		}
		
		public global::lanvetor.evtedor.defData.HeroPartRewardDef heroPart
		{
			get
			{
				return this._get_heroPart();
			}
		}
		
		public string chest
		{
			get
			{
				return this._get_chest();
			}
		}
		
		
		protected string _chest;
		
		protected global::lanvetor.evtedor.defData.HeroPartRewardDef _heroPart;
		
		protected global::lanvetor.evtedor.defData.MissionQuestRewardLevelData_resource _resource;
		
		protected string _get_chest()
		{
			return this._chest;
		}
		
		
		protected global::lanvetor.evtedor.defData.HeroPartRewardDef _get_heroPart()
		{
			return this._heroPart;
		}
		
		
		protected global::lanvetor.evtedor.defData.MissionQuestRewardLevelData_resource _get_resource()
		{
			return this._resource;
		}
		
	}
}
