/*
 * Models game events as a Haxe enum. The base Event class holds the case index, shared static
 * instances cover the events that take no arguments, and static factory methods build a new
 * subclass object per call for each event that carries data. Each data-carrying subclass passes a
 * fixed index to the base, stores its arguments in readonly fields, and overrides getTag,
 * getParams, GetHashCode, Equals and toString. Two events of the same case with matching arguments
 * therefore compare equal even when they are different objects. The index each subclass passes
 * equals the position of its tag in __hx_constructs.
 */
using System;
using haxe.lang;
using haxe.root;

namespace evtedor
{
	/// <summary>
	/// The constructor is protected, so callers pick a case through the static members below.
	/// Instances do not change once built.
	/// </summary>
	public class Event : global::haxe.lang.Enum
	{
		
		/// <summary>
		/// The index is the case number given to haxe.lang.Enum. Each subclass passes a constant,
		/// so every instance of one subclass carries the same index.
		/// </summary>
		protected Event(int index) : base(index)
		{
		}
		
		
		/// <summary>
		/// These five events take no arguments, so each is one shared instance and reference
		/// comparison works for them. The factory-built events below need Equals, because every
		/// call returns a new object.
		/// </summary>
		public readonly static global::evtedor.Event ResearchComplete = new global::evtedor.Event_ResearchComplete();
		
		public readonly static global::evtedor.Event DefendBase = new global::evtedor.Event_DefendBase();
		
		public readonly static global::evtedor.Event JoinClan = new global::evtedor.Event_JoinClan();
		
		public readonly static global::evtedor.Event CollectContractReward = new global::evtedor.Event_CollectContractReward();
		
		public readonly static global::evtedor.Event FinishMission = new global::evtedor.Event_FinishMission();
		
		/// <summary>
		/// Holds 29 tag names in case order, and the index passed to the base constructor is the
		/// position in this list. For example, Event_SpendResource passes 2, and "SpendResource"
		/// sits at position 2. Inserting a name in the middle shifts every later position, so the
		/// constant in each subclass constructor would have to move with it.
		/// </summary>
		protected static new readonly string[] __hx_constructs = new string[]{"ChangeRating", "BoostHero", "SpendResource", "GainResource", "OpenChest", "OpenCell", "CaptureCell", "LoseCell", "UpgradeMapItem", "BuildMapItem", "ClearObstacle", "BattleEnd", "ResearchComplete", "DefendBase", "AddHero", "CollectHeroTomb", "CompleteMission", "JoinClan", "DonateClanResource", "CollectContractReward", "GainReputation", "GainHeroBoostConsumables", "FinishMission", "FinishClanWar", "FinishTournament", "AddHeroParts", "FuseHero", "CraftEquipment", "AddHeroSkill"};
		
		/// <summary>
		/// Each factory returns a fresh subclass instance and checks nothing. Null strings and
		/// negative numbers are stored as given.
		/// </summary>
		public static global::evtedor.Event ChangeRating(int delta, int newValue)
		{
			return new global::evtedor.Event_ChangeRating(delta, newValue);
		}
		
		
		public static global::evtedor.Event BoostHero(int heroId, int numLevels)
		{
			return new global::evtedor.Event_BoostHero(heroId, numLevels);
		}
		
		
		public static global::evtedor.Event SpendResource(string name, int amount)
		{
			return new global::evtedor.Event_SpendResource(name, amount);
		}
		
		
		/// <summary>
		/// source is kept as a ResourceChangeReason value and takes part in equality, hashing and
		/// formatting like the other arguments.
		/// </summary>
		public static global::evtedor.Event GainResource(string name, int amount, global::evtedor.ResourceChangeReason source)
		{
			return new global::evtedor.Event_GainResource(name, amount, source);
		}
		
		
		public static global::evtedor.Event OpenChest(string defId)
		{
			return new global::evtedor.Event_OpenChest(defId);
		}
		
		
		public static global::evtedor.Event OpenCell(string cellId)
		{
			return new global::evtedor.Event_OpenCell(cellId);
		}
		
		
		public static global::evtedor.Event CaptureCell(global::evtedor.battle.ProcessResult result, string cellId, bool player)
		{
			return new global::evtedor.Event_CaptureCell(result, cellId, player);
		}
		
		
		public static global::evtedor.Event LoseCell(string cellId)
		{
			return new global::evtedor.Event_LoseCell(cellId);
		}
		
		
		public static global::evtedor.Event UpgradeMapItem(string defId, int level)
		{
			return new global::evtedor.Event_UpgradeMapItem(defId, level);
		}
		
		
		public static global::evtedor.Event BuildMapItem(string defId)
		{
			return new global::evtedor.Event_BuildMapItem(defId);
		}
		
		
		public static global::evtedor.Event ClearObstacle(string defId)
		{
			return new global::evtedor.Event_ClearObstacle(defId);
		}
		
		
		public static global::evtedor.Event BattleEnd(global::evtedor.battle.ProcessResult result, bool player, int level)
		{
			return new global::evtedor.Event_BattleEnd(result, player, level);
		}
		
		
		public static global::evtedor.Event AddHero(string defId)
		{
			return new global::evtedor.Event_AddHero(defId);
		}
		
		
		public static global::evtedor.Event CollectHeroTomb(int fuse)
		{
			return new global::evtedor.Event_CollectHeroTomb(fuse);
		}
		
		
		public static global::evtedor.Event CompleteMission(string queueDefId)
		{
			return new global::evtedor.Event_CompleteMission(queueDefId);
		}
		
		
		public static global::evtedor.Event DonateClanResource(string type, int amount)
		{
			return new global::evtedor.Event_DonateClanResource(type, amount);
		}
		
		
		public static global::evtedor.Event GainReputation(string type, int amount)
		{
			return new global::evtedor.Event_GainReputation(type, amount);
		}
		
		
		public static global::evtedor.Event GainHeroBoostConsumables(string type, int count)
		{
			return new global::evtedor.Event_GainHeroBoostConsumables(type, count);
		}
		
		
		public static global::evtedor.Event FinishClanWar(bool victory)
		{
			return new global::evtedor.Event_FinishClanWar(victory);
		}
		
		
		public static global::evtedor.Event FinishTournament(bool winTopLeagueStraight)
		{
			return new global::evtedor.Event_FinishTournament(winTopLeagueStraight);
		}
		
		
		public static global::evtedor.Event AddHeroParts(string defId, int amount)
		{
			return new global::evtedor.Event_AddHeroParts(defId, amount);
		}
		
		
		public static global::evtedor.Event FuseHero(string defId)
		{
			return new global::evtedor.Event_FuseHero(defId);
		}
		
		
		public static global::evtedor.Event CraftEquipment(string consumableId, int amount)
		{
			return new global::evtedor.Event_CraftEquipment(consumableId, amount);
		}
		
		
		public static global::evtedor.Event AddHeroSkill(int heroId, string skill)
		{
			return new global::evtedor.Event_AddHeroSkill(heroId, skill);
		}
		
		
	}
	
}


namespace evtedor
{
	/// <summary>
	/// Carries a rating change. delta and newValue are stored as given, with no check that they
	/// agree with each other. Index 0 matches the first tag in __hx_constructs.
	/// </summary>
	public sealed class Event_ChangeRating : global::evtedor.Event
	{
		
		public Event_ChangeRating(int delta, int newValue) : base(((int) (0) ))
		{
			this.delta = delta;
			this.newValue = newValue;
		}
		
		
		public readonly int delta;
		
		public readonly int newValue;
		
		/// <summary>
		/// Returns the arguments in constructor order, wrapped in a new Array on each call.
		/// </summary>
		public override global::haxe.root.Array getParams()
		{
			return new global::haxe.root.Array(new object[]{this.delta, this.newValue});
		}
		
		
		public override string getTag()
		{
			return "ChangeRating";
		}
		
		
		/// <summary>
		/// Combines the case index 0 with the same argument list that getParams uses. As a result,
		/// two events that Equals finds equal produce the same hash.
		/// </summary>
		public override int GetHashCode()
		{
			return global::haxe.lang.Enum.paramsGetHashCode(0, new object[]{this.delta, this.newValue});
		}
		
		
		/// <summary>
		/// Checks run in order: same reference first, then the exact subclass through as, where any
		/// other Event case or null gives false. Last, each field is compared in declaration order
		/// through Type.enumEq, returning false at the first mismatch.
		/// </summary>
		public override bool Equals(object other)
		{
			if (object.ReferenceEquals(this, other)) {
				return true;
			}
			
			global::evtedor.Event_ChangeRating _g = other as global::evtedor.Event_ChangeRating;
			if (_g == null) {
				return false;
			}
			
			if (!global::haxe.root.Type.enumEq(((int) (this.delta) ), ((int) (((global::evtedor.Event_ChangeRating) (_g) ).delta) ))) {
				return false;
			}
			
			if (!global::haxe.root.Type.enumEq(((int) (this.newValue) ), ((int) (((global::evtedor.Event_ChangeRating) (_g) ).newValue) ))) {
				return false;
			}
			
			return true;
		}
		
		
		/// <summary>
		/// Formats through Enum.paramsToString, using the tag and the same argument order as
		/// getParams.
		/// </summary>
		public override string toString()
		{
			return global::haxe.lang.Enum.paramsToString("ChangeRating", new object[]{this.delta, this.newValue});
		}
		
		
	}
	
}


namespace evtedor
{
	public sealed class Event_BoostHero : global::evtedor.Event
	{
		
		/// <summary>
		/// Index 1, the position of "BoostHero" in __hx_constructs. heroId and numLevels are not
		/// range-checked.
		/// </summary>
		public Event_BoostHero(int heroId, int numLevels) : base(((int) (1) ))
		{
			this.heroId = heroId;
			this.numLevels = numLevels;
		}
		
		
		public readonly int heroId;
		
		public readonly int numLevels;
		
		public override global::haxe.root.Array getParams()
		{
			return new global::haxe.root.Array(new object[]{this.heroId, this.numLevels});
		}
		
		
		public override string getTag()
		{
			return "BoostHero";
		}
		
		
		public override int GetHashCode()
		{
			return global::haxe.lang.Enum.paramsGetHashCode(1, new object[]{this.heroId, this.numLevels});
		}
		
		
		public override bool Equals(object other)
		{
			if (object.ReferenceEquals(this, other)) {
				return true;
			}
			
			global::evtedor.Event_BoostHero _g = other as global::evtedor.Event_BoostHero;
			if (_g == null) {
				return false;
			}
			
			if (!global::haxe.root.Type.enumEq(((int) (this.heroId) ), ((int) (((global::evtedor.Event_BoostHero) (_g) ).heroId) ))) {
				return false;
			}
			
			if (!global::haxe.root.Type.enumEq(((int) (this.numLevels) ), ((int) (((global::evtedor.Event_BoostHero) (_g) ).numLevels) ))) {
				return false;
			}
			
			return true;
		}
		
		
		public override string toString()
		{
			return global::haxe.lang.Enum.paramsToString("BoostHero", new object[]{this.heroId, this.numLevels});
		}
		
		
	}
	
}


namespace evtedor
{
	public sealed class Event_SpendResource : global::evtedor.Event
	{
		
		/// <summary>
		/// Index 2. name identifies the resource by string, and Equals compares it through
		/// Type.enumEq.
		/// </summary>
		public Event_SpendResource(string name, int amount) : base(((int) (2) ))
		{
			this.name = name;
			this.amount = amount;
		}
		
		
		public readonly string name;
		
		public readonly int amount;
		
		public override global::haxe.root.Array getParams()
		{
			return new global::haxe.root.Array(new object[]{this.name, this.amount});
		}
		
		
		public override string getTag()
		{
			return "SpendResource";
		}
		
		
		public override int GetHashCode()
		{
			return global::haxe.lang.Enum.paramsGetHashCode(2, new object[]{this.name, this.amount});
		}
		
		
		public override bool Equals(object other)
		{
			if (object.ReferenceEquals(this, other)) {
				return true;
			}
			
			global::evtedor.Event_SpendResource _g = other as global::evtedor.Event_SpendResource;
			if (_g == null) {
				return false;
			}
			
			if (!global::haxe.root.Type.enumEq(this.name, ((global::evtedor.Event_SpendResource) (_g) ).name)) {
				return false;
			}
			
			if (!global::haxe.root.Type.enumEq(((int) (this.amount) ), ((int) (((global::evtedor.Event_SpendResource) (_g) ).amount) ))) {
				return false;
			}
			
			return true;
		}
		
		
		public override string toString()
		{
			return global::haxe.lang.Enum.paramsToString("SpendResource", new object[]{this.name, this.amount});
		}
		
		
	}
	
}


namespace evtedor
{
	public sealed class Event_GainResource : global::evtedor.Event
	{
		
		/// <summary>
		/// Index 3. This is the only case here with three arguments, so getParams, GetHashCode,
		/// Equals and toString each handle name, amount and source in that order.
		/// </summary>
		public Event_GainResource(string name, int amount, global::evtedor.ResourceChangeReason source) : base(((int) (3) ))
		{
			this.name = name;
			this.amount = amount;
			this.source = source;
		}
		
		
		public readonly string name;
		
		public readonly int amount;
		
		public readonly global::evtedor.ResourceChangeReason source;
		
		public override global::haxe.root.Array getParams()
		{
			return new global::haxe.root.Array(new object[]{this.name, this.amount, this.source});
		}
		
		
		public override string getTag()
		{
			return "GainResource";
		}
		
		
		public override int GetHashCode()
		{
			return global::haxe.lang.Enum.paramsGetHashCode(3, new object[]{this.name, this.amount, this.source});
		}
		
		
		public override bool Equals(object other)
		{
			if (object.ReferenceEquals(this, other)) {
				return true;
			}
			
			global::evtedor.Event_GainResource _g = other as global::evtedor.Event_GainResource;
			if (_g == null) {
				return false;
			}
			
			if (!global::haxe.root.Type.enumEq(this.name, ((global::evtedor.Event_GainResource) (_g) ).name)) {
				return false;
			}
			
			if (!global::haxe.root.Type.enumEq(((int) (this.amount) ), ((int) (((global::evtedor.Event_GainResource) (_g) ).amount) ))) {
				return false;
			}
			
			// The reason value is compared with Type.enumEq, like the string and number fields
			// above.
			if (!global::haxe.root.Type.enumEq(this.source, ((global::evtedor.Event_GainResource) (_g) ).source)) {
				return false;
			}
			
			return true;
		}
		
		
		public override string toString()
		{
			return global::haxe.lang.Enum.paramsToString("GainResource", new object[]{this.name, this.amount, this.source});
		}
		
		
	}
	
}
