using System;

namespace evtedor.modules.heroes {
	/// <summary>
	/// Read-only answers about the player's heroes and the hero tables of the defs: stats, levels,
	/// fusion and expertise limits, rare heroes, and which hero a squad holds.
	/// </summary>
	public class HeroesQueries : global::haxe.lang.HxObject {
		
		public HeroesQueries(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public HeroesQueries(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.npcChains.NpcChainQueries chainQueries, global::evtedor.modules.player.PlayerQueries playerQueries) {
			global::evtedor.modules.heroes.HeroesQueries.__hx_ctor_evtedor_modules_heroes_HeroesQueries(this, storage, defs, chainQueries, playerQueries);
		}
		
		
		protected static void __hx_ctor_evtedor_modules_heroes_HeroesQueries(global::evtedor.modules.heroes.HeroesQueries __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.npcChains.NpcChainQueries chainQueries, global::evtedor.modules.player.PlayerQueries playerQueries) {
			__hx_this.storage = storage;
			__hx_this.defs = defs;
			__hx_this.chainQueries = chainQueries;
			__hx_this.playerQueries = playerQueries;
		}
		
		
		public global::evtedor.core.DataStorage storage;
		
		public global::evtedor.core.DefStorage defs;
		
		public global::evtedor.modules.npcChains.NpcChainQueries chainQueries;
		
		public global::evtedor.modules.player.PlayerQueries playerQueries;
		
		/// <summary>
		/// self.heroes, or null when the player has none.
		/// </summary>
		public virtual object getHeroes() {
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			return ( self != null ) ? global::haxe.lang.Runtime.getField(self, "heroes", 138740456, true) : null;
		}
		
		
		public virtual object getHero(int heroId) {
			object heroes = this.getHeroes();
			return ( heroes != null ) ? global::haxe.root.Reflect.field(heroes, global::haxe.root.Std.@string(heroId)) : null;
		}
		
		
		/// <summary>
		/// The heroFuses row of a fusion count; counts past the table use its last row.
		/// </summary>
		public virtual object getFuseDef(int fusionCounter) {
			global::haxe.root.Array fuses = ((global::haxe.root.Array) (this.defs._get(new global::haxe.root.Array(new object[]{"heroFuses"}))) );
			return fuses.__get(( fusionCounter < fuses.length ) ? fusionCounter : ( fuses.length - 1 ));
		}
		
		
		public virtual int getMaxHeroLevel(int fuse) {
			return ((int) (global::haxe.lang.Runtime.getField_f(this.getFuseDef(fuse), "maxHeroLevel", 1178174438, true)) );
		}
		
		
		public virtual int getHeroSlotsCount(int heroFusionCounter) {
			return ((int) (global::haxe.lang.Runtime.getField_f(this.getFuseDef(heroFusionCounter), "skillSlots", 1302228324, true)) );
		}
		
		
		/// <summary>
		/// The highest heroExpertiseLevels index whose requiredPoints the points reach; -1 below
		/// the first one.
		/// </summary>
		public virtual int getExpertiseLevel(int points) {
			global::haxe.root.Array levels = ((global::haxe.root.Array) (this.defs._get(new global::haxe.root.Array(new object[]{"heroExpertiseLevels"}))) );
			int level = -1;
			while (( level + 1 < levels.length ) && ( ((int) (global::haxe.lang.Runtime.getField_f(levels.__get(level + 1), "requiredPoints", 1784604898, true)) ) <= points )) {
				level++;
			}
			
			return level;
		}
		
		
		public virtual int getExpertiseCards(int points) {
			return this.playerQueries.getExpertiseCards(points);
		}
		
		
		/// <summary>
		/// A hero is rare when its def has a rare receipt. With checkExistance the def must exist
		/// and the player must not own a hero of it yet.
		/// </summary>
		public virtual bool checkRareHero(string defId, bool checkExistance) {
			object def = this.defs._get(new global::haxe.root.Array(new object[]{"heroes", defId}));
			if (def == null) {
				if (checkExistance) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroesQueries.hx:61: characters 18-50)");
				}
				
				return false;
			}
			
			if (global::haxe.lang.Runtime.getField(def, "rareReceipt", 928283574, true) == null) {
				return false;
			}
			
			return !checkExistance || this.getLastHeroIdByDefId(defId) < 0;
		}
		
		
		/// <summary>
		/// The highest id among the player's heroes of this def, or -1.
		/// </summary>
		public virtual int getLastHeroIdByDefId(string defId) {
			int heroId = -1;
			object heroes = this.getHeroes();
			if (heroes != null) {
				global::haxe.root.Array keys = global::haxe.root.Reflect.fields(heroes);
				for (int i = 0; i < keys.length; i++) {
					object hero = global::haxe.root.Reflect.field(heroes, global::haxe.lang.Runtime.toString(keys.__get(i)));
					if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "defId", 1461859584, true)) == defId) {
						heroId = Math.Max(heroId, ((int) (global::haxe.lang.Runtime.getField_f(hero, "heroId", 138734197, true)) ));
					}
					
				}
				
			}
			
			return heroId;
		}
		
		
		/// <summary>
		/// A hero can be used when it exists, is not dead (no deathEndTime) and is not held by an
		/// NPC chain that is still running.
		/// </summary>
		public virtual bool checkHeroAvailability(int heroId) {
			object hero = this.getHero(heroId);
			return hero != null && global::haxe.lang.Runtime.getField(hero, "deathEndTime", 823340212, true) == null && !this.chainQueries.isHeroLockedInternal(hero);
		}
		
		
		/// <summary>
		/// Health and damage of a hero def at a level, fusion count and expertise level: the base
		/// stats grow by commonVariables.levelGrowth per level and fusionGrowth per fusion, and the
		/// expertise levels reached (-1 for none) add their health and damage bonuses as fractions.
		/// </summary>
		public virtual object calculateHeroStatsByDef(object heroDef, int level, int fusionCounter, int expertiseLevel) {
			object baseStats = global::haxe.lang.Runtime.getField(heroDef, "baseStats", 334504014, true);
			double growth = Math.Pow(global::haxe.lang.Runtime.toDouble(this.defs._get(new global::haxe.root.Array(new object[]{"commonVariables", "levelGrowth"}))), level) * Math.Pow(global::haxe.lang.Runtime.toDouble(this.defs._get(new global::haxe.root.Array(new object[]{"commonVariables", "fusionGrowth"}))), fusionCounter);
			double healthBonus = 0.0;
			double damageBonus = 0.0;
			global::haxe.root.Array expertiseLevels = ((global::haxe.root.Array) (this.defs._get(new global::haxe.root.Array(new object[]{"heroExpertiseLevels"}))) );
			for (int i = 0; ( i <= expertiseLevel ) && ( i < expertiseLevels.length ); i++) {
				object health = global::haxe.lang.Runtime.getField(expertiseLevels.__get(i), "healthBonus", 2105145443, true);
				object damage = global::haxe.lang.Runtime.getField(expertiseLevels.__get(i), "damageBonus", 391336880, true);
				healthBonus += ( health != null ) ? global::haxe.lang.Runtime.toDouble(health) : 0.0;
				damageBonus += ( damage != null ) ? global::haxe.lang.Runtime.toDouble(damage) : 0.0;
			}
			
			int healthValue = ((int) (global::haxe.lang.Runtime.getField_f(baseStats, "health", 2097555612, true) * growth * ( 1 + healthBonus )) );
			int damageValue = ((int) (global::haxe.lang.Runtime.getField_f(baseStats, "damage", 501518447, true) * growth * ( 1 + damageBonus )) );
			return new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{501518447, 2097555612}, new double[]{((double) (damageValue) ), ((double) (healthValue) )});
		}
		
		
		public virtual object calculateHeroStats(string defId, int level, int fusionCounter, int expertiseLevel) {
			object def = this.defs._get(new global::haxe.root.Array(new object[]{"heroes", defId}));
			if (def == null) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroesQueries.hx:112: characters 18-50)");
			}
			
			return this.calculateHeroStatsByDef(def, level, fusionCounter, expertiseLevel);
		}
		
		
		/// <summary>
		/// What a rare hero born from these donors starts with: the highest donor level and fusion
		/// count, and the donors' expertise points together.
		/// </summary>
		public virtual object calculateDonorsRareBoostData(global::haxe.root.Array heroes) {
			int level = 0;
			int fusionCounter = 0;
			int expertisePoints = 0;
			for (int i = 0; i < heroes.length; i++) {
				object hero = this.getHero(global::haxe.lang.Runtime.toInt(heroes.__get(i)));
				if (hero == null) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroesQueries.hx:124: characters 19-60)");
				}
				
				level = Math.Max(level, ((int) (global::haxe.lang.Runtime.getField_f(hero, "level", 1919096196, true)) ));
				fusionCounter = Math.Max(fusionCounter, ((int) (global::haxe.lang.Runtime.getField_f(hero, "fusionCounter", 245947224, true)) ));
				object points = global::haxe.lang.Runtime.getField(hero, "expertisePoints", 1282674068, true);
				expertisePoints += ( points != null ) ? global::haxe.lang.Runtime.toInt(points) : 0;
			}
			
			return new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{245947224, 1282674068, 1919096196}, new double[]{((double) (fusionCounter) ), ((double) (expertisePoints) ), ((double) (level) )});
		}
		
		
		/// <summary>
		/// The hero id of self.squads[squadId], or -1 when the squad has no hero.
		/// </summary>
		public virtual int getHeroOfSquad(int squadId) {
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object squads = ( self != null ) ? global::haxe.lang.Runtime.getField(self, "squads", 1492251769, true) : null;
			object squad = ( squads != null ) ? global::haxe.root.Reflect.field(squads, global::haxe.root.Std.@string(squadId)) : null;
			object heroId = ( squad != null ) ? global::haxe.lang.Runtime.getField(squad, "heroId", 138734197, true) : null;
			return ( heroId != null ) ? global::haxe.lang.Runtime.toInt(heroId) : -1;
		}
		
		
		/// <summary>
		/// Health left to the hero of an NPC chain squad as a share of its full health: 1 when no
		/// loss was saved, 0 when the squad has no hero.
		/// </summary>
		public virtual double getSquadHeroRelativeHealth(string squadId, string chainEventId) {
			object squads = global::haxe.lang.Runtime.getField(this.chainQueries.getEvent(chainEventId), "squads", 1492251769, true);
			object squad = ( squads != null ) ? global::haxe.root.Reflect.field(squads, squadId) : null;
			object heroId = ( squad != null ) ? global::haxe.lang.Runtime.getField(squad, "heroId", 138734197, true) : null;
			object hero = ( heroId != null ) ? this.getHero(global::haxe.lang.Runtime.toInt(heroId)) : null;
			if (hero == null) {
				return 0.0;
			}
			
			object saved = global::haxe.lang.Runtime.getField(squad, "savedHeroHealth", 518482333, true);
			if (saved == null) {
				return 1.0;
			}
			
			object expertise = global::haxe.lang.Runtime.getField(hero, "expertiseLevel", 1578832691, true);
			object stats = this.calculateHeroStats(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "defId", 1461859584, true)), ((int) (global::haxe.lang.Runtime.getField_f(hero, "level", 1919096196, true)) ), ((int) (global::haxe.lang.Runtime.getField_f(hero, "fusionCounter", 245947224, true)) ), ( expertise != null ) ? global::haxe.lang.Runtime.toInt(expertise) : -1);
			return global::haxe.lang.Runtime.toDouble(saved) / global::haxe.lang.Runtime.getField_f(stats, "health", 2097555612, true);
		}
		
		
		/// <summary>
		/// The first usable hero (by id) whose expertise level is still below the maximum of its
		/// fusion, for the expertise card tutorial; -1 when there is none.
		/// </summary>
		public virtual int getHeroForExpertiseCardTutorial() {
			object heroes = this.getHeroes();
			if (heroes == null) {
				return -1;
			}
			
			global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(heroes);
			for (int i = 0; i < keys.length; i++) {
				object hero = global::haxe.root.Reflect.field(heroes, global::haxe.lang.Runtime.toString(keys.__get(i)));
				int heroId = ((int) (global::haxe.lang.Runtime.getField_f(hero, "heroId", 138734197, true)) );
				object expertise = global::haxe.lang.Runtime.getField(hero, "expertiseLevel", 1578832691, true);
				int maxExpertise = ((int) (global::haxe.lang.Runtime.getField_f(this.getFuseDef(((int) (global::haxe.lang.Runtime.getField_f(hero, "fusionCounter", 245947224, true)) )), "maxExpertiseLevel", 427002103, true)) );
				if (( ( expertise != null ) ? global::haxe.lang.Runtime.toInt(expertise) : -1 ) < maxExpertise && this.checkHeroAvailability(heroId)) {
					return heroId;
				}
				
			}
			
			return -1;
		}
		
		
	}
}
