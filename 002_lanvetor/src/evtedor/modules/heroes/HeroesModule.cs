/*
 * Manages the player's heroes stored under self.heroes. It adds heroes whole or from parts, places
 * them on maps and squads, banks resource-generator bonuses from their skills, detaches and
 * deletes them, and runs their death cooldown. Methods read and write context.storage directly and
 * check definitions in context.defs. Outside effects go out as changes on the transaction module
 * and as events on commandEvents. Detaching is layered: removeHero calls moveHeroToStorage, which
 * calls removeHeroFromMap and removeHeroFromNpcChainEvents. removeHeroFromMap banks the hero's
 * pending generator bonus before its map fields are deleted, and each newly added hero is passed
 * to every function in heroAdded.
 */
using evtedor.core;
using evtedor.client;
using evtedor.modules.npcChains;

namespace evtedor.modules.heroes
{
    public class HeroesModule : haxe.lang.HxObject
    {
        /// <summary>
        /// Source of storage, defs and the other modules that every method reads through.
        /// </summary>
        public Context context;
        /// <summary>
        /// Creates the hero records in addBoostedHeroInternal.
        /// </summary>
        public HeroManager heroManager;
        /// <summary>
        /// Listener functions, each called with the new hero object after every
        /// addBoostedHeroInternal; starts empty.
        /// </summary>
        public haxe.root.Array heroAdded;
        /// <summary>
        /// Read helpers; this class uses checkHeroAvailability before placing a hero or setting it
        /// to a squad.
        /// </summary>
        public HeroesQueries queries;

        /// <summary>
        /// Leaves every field null, for dynamic construction.
        /// </summary>
        public HeroesModule(haxe.lang.EmptyObject empty) {}

        public HeroesModule(Context context, NpcChainQueries chainQueries)
        {
            __hx_ctor_evtedor_modules_heroes_HeroesModule(this, context, chainQueries);
        }

        /// <summary>
        /// Reads context.modules.player.playerQueries, so the player module must already be present
        /// on context.modules when this runs.
        /// </summary>
        protected static void __hx_ctor_evtedor_modules_heroes_HeroesModule(HeroesModule __hx_this, Context context, NpcChainQueries chainQueries)
        {
            haxe.root.Array a;
            a = new haxe.root.Array(new object[] { });
            __hx_this.heroAdded = a;
            __hx_this.context = context;
            // The queries get the same storage and defs as this module, so they see the state it
            // writes.
            __hx_this.queries = new HeroesQueries(context.storage, context.defs, chainQueries, context.modules.player.playerQueries);
            __hx_this.heroManager = new HeroManager(context);
        }

        /// <summary>
        /// Adds a hero and reports it to the client: HeroRewardAdded carries reason and a one-field
        /// object holding the new hero id. time is passed on as the randomSeed argument, and boost
        /// may be null. Returns the hero id.
        /// </summary>
        virtual public int addHero(string heroDefId, object reason, double time, object boost)
        {
            int result = this.addBoostedHeroInternal(heroDefId, time, boost);
            this.context.modules.transaction.changes.push(
                Change.ClientEvent(ClientEvent.HeroRewardAdded(reason, new haxe.lang.DynamicObject(new int[] { }, new object[] { }, new int[] { 1158363130 }, new double[] { (double)(result) })))
            );
            return result;
        }

        /// <summary>
        /// Same as addBoostedHeroInternal with no boost.
        /// </summary>
        virtual public int addHeroInternal(string heroDefId, double randomSeed)
        {
            return this.addBoostedHeroInternal(heroDefId, randomSeed, null);
        }

        /// <summary>
        /// Creates the hero through heroManager and queues an AddHero event. It then calls each
        /// heroAdded listener in order with the hero object before reading heroId from it. A
        /// listener that throws stops the remaining listeners and the return.
        /// </summary>
        virtual public int addBoostedHeroInternal(string heroDefId, double randomSeed, object boost)
        {
            object hero = this.heroManager.addHero(heroDefId, randomSeed, boost);
            this.context.modules.commandEvents.events.push(Event.AddHero(heroDefId));
            int index = 0;
            haxe.root.Array listeners = this.heroAdded;
            while (index < listeners.length)
            {
                ((haxe.lang.Function)(listeners.__get(index++))).__hx_invoke1_o(0d, hero);
            }
            return (int)(haxe.lang.Runtime.getField_f(hero, "heroId", 138734197, true));
        }

        /// <summary>
        /// Clears isNew only when it is present and true; an unknown hero or a missing flag does
        /// nothing.
        /// </summary>
        virtual public void markHeroAsViewed(int heroId)
        {
            object self = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object heroes = self != null ? haxe.lang.Runtime.getField(self, "heroes", 138740456, true) : null;
            object hero = heroes != null ? haxe.root.Reflect.field(heroes, haxe.root.Std.@string((object)heroId)) : null;
            object isNew = hero != null ? haxe.lang.Runtime.getField(hero, "isNew", 1095891606, true) : null;
            if (isNew != null && haxe.lang.Runtime.toBool(isNew))
            {
                this.context.storage._delete(new haxe.root.Array(new object[] { "self", "heroes", haxe.root.Std.@string((object)heroId), "isNew" }));
            }
        }

        /// <summary>
        /// True only for a player in a clan whose hero has a mapItemId but no mapId, the same state
        /// moveHeroToStorage sends to removeCarrierHero. An unknown hero gives false.
        /// </summary>
        virtual public bool isClanMapHero(int heroId)
        {
            bool result = false;
            object self = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            if ((self != null ? haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(self, "clanId", 84724049, true)) : null) == null)
            {
                return false;
            }
            object heroes = self != null ? haxe.lang.Runtime.getField(self, "heroes", 138740456, true) : null;
            object hero = heroes != null ? haxe.root.Reflect.field(heroes, haxe.root.Std.@string((object)heroId)) : null;
            if (hero != null)
            {
                result = haxe.lang.Runtime.getField(hero, "mapItemId", 1810434954, true) != null && haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(hero, "mapId", 52439447, true)) == null;
            }
            return result;
        }

        /// <summary>
        /// Places an available, living hero at x, y on the current map. It then records mapItemId,
        /// placeTime and the map id on the hero.
        /// </summary>
        virtual public void placeHero(double time, int heroId, int x, int y)
        {
            this.queries.checkHeroAvailability(heroId);
            object self = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object heroes = self != null ? haxe.lang.Runtime.getField(self, "heroes", 138740456, true) : null;
            object hero = heroes != null ? haxe.root.Reflect.field(heroes, haxe.root.Std.@string((object)heroId)) : null;
            // A set deathEndTime marks a dead hero, which cannot be placed.
            if ((hero != null ? haxe.lang.Runtime.getField(hero, "deathEndTime", 823340212, true) : null) != null)
            {
                throw haxe.lang.HaxeException.wrap("Нельзя поставить мёртвого героя");
            }
            // createHeroPlace creates the map item and returns its id, which is stored on the
            // hero.
            int mapItemId = this.context.modules.map.createHeroPlace(time, heroId, x, y);
            this.context.storage._set(new haxe.root.Array(new object[] { "self", "heroes", haxe.root.Std.@string((object)heroId), "mapItemId" }), (object)mapItemId);
            this.context.storage._set(new haxe.root.Array(new object[] { "self", "heroes", haxe.root.Std.@string((object)heroId), "placeTime" }), (object)time);
            object map = haxe.lang.Runtime.getField(this.context.storage.data, "map", 5442204, true);
            string mapId = map != null ? haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(map, "id", 23515, true)) : null;
            // The current map must have an id, which becomes the hero's mapId.
            if (mapId == null)
            {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroesModule.hx:89: characters 56-90)");
            }
            this.context.storage._set(new haxe.root.Array(new object[] { "self", "heroes", haxe.root.Std.@string((object)heroId), "mapId" }), (object)mapId);
            map = haxe.lang.Runtime.getField(this.context.storage.data, "map", 5442204, true);
            string cellId = map != null ? haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(map, "cellId", 75664925, true)) : null;
            // A map with a cellId belongs to a global-map cell, which must be open in
            // self.globalMap and defined in defs. For a mine cell, the hero id and position are
            // saved as lastHeroPlaceData, replacing any earlier entry.
            if (cellId != null)
            {
                object selfData = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
                object globalMap = selfData != null ? haxe.lang.Runtime.getField(selfData, "globalMap", 1487753465, true) : null;
                object openCells = globalMap != null ? haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null;
                object cell = openCells != null ? haxe.root.Reflect.field(openCells, cellId) : null;
                if (cell == null)
                {
                    throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroesModule.hx:93: characters 24-91)");
                }
                object cellDef = this.context.defs._get(new haxe.root.Array(new object[] { "globalMap", "cells", cellId }));
                if (cellDef == null)
                {
                    throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroesModule.hx:94: characters 27-82)");
                }
                if (haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(cellDef, "type", 1292432058, true)) == "mine")
                {
                    // The position holds x and y, and placeData pairs it with the hero id.
                    object position = new haxe.lang.DynamicObject(new int[] { }, new object[] { }, new int[] { 120, 121 }, new double[] { (double)(x), (double)(y) });
                    object placeData = new haxe.lang.DynamicObject(new int[] { 1216652318 }, new object[] { position }, new int[] { 138734197 }, new double[] { (double)(heroId) });
                    this.context.storage._set(new haxe.root.Array(new object[] { "self", "globalMap", "openCells", cellId, "lastHeroPlaceData" }), placeData);
                }
            }
        }

        /// <summary>
        /// Assigns the hero to the squad and stamps placeTime; any heroId already stored on that
        /// squad is overwritten.
        /// </summary>
        virtual public void setHeroToSquad(double time, int squadId, int heroId)
        {
            this.queries.checkHeroAvailability(heroId);
            this.context.storage._set(new haxe.root.Array(new object[] { "self", "heroes", haxe.root.Std.@string((object)heroId), "placeTime" }), (object)time);
            this.context.storage._set(new haxe.root.Array(new object[] { "self", "squads", haxe.root.Std.@string((object)squadId), "heroId" }), (object)heroId);
        }

        /// <summary>
        /// Removes from the map every hero whose mapId equals mapId, banking each one's generator
        /// bonus. The key list is taken once up front, and removeHeroFromMap deletes only map
        /// fields, so each hero entry stays in place during the walk.
        /// </summary>
        virtual public void clearHeroesFromMap(double time, string mapId)
        {
            object self = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object heroes = self != null ? haxe.lang.Runtime.getField(self, "heroes", 138740456, true) : null;
            if (heroes == null)
            {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroesModule.hx:108: characters 22-61)");
            }
            int index = 0;
            haxe.root.Array ids = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(heroes);
            while (index < ids.length)
            {
                string id = haxe.lang.Runtime.toString(ids.__get(index));
                index++;
                string heroMapId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(haxe.root.Reflect.field(heroes, id), "mapId", 52439447, true));
                if (heroMapId != null && heroMapId == mapId)
                {
                    this.removeHeroFromMap(time, haxe.lang.Runtime.toInt(haxe.root.Std.parseInt(id)));
                }
            }
        }

        /// <summary>
        /// Sums the generator bonus that one skill of a placed hero gives for one resource type;
        /// returns 0 when the hero has no placeTime. lastTributeTime starts the period and is moved
        /// up to placeTime if that is later.
        /// </summary>
        virtual public int calculateHeroSkillMineBonus(object hero, string skillId, int slotLevel, string resType, int capacity, int rate, double commandTime, double lastTributeTime)
        {
            int result = 0;
            if (haxe.lang.Runtime.getField(hero, "placeTime", 556489844, true) != null)
            {
                int index = 0;
                haxe.root.Array effects = (haxe.root.Array)this.context.defs._get(new haxe.root.Array(new object[] { "heroSkills", skillId, "effects" }));
                if (effects == null)
                {
                    throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroesModule.hx:121: characters 28-80)");
                }
                while (index < effects.length)
                {
                    object effect = effects.__get(index);
                    index++;
                    // Reflect.fields gives the effect's own keys, and the first one is taken as
                    // the effect kind; only resGenIncrease effects count.
                    if (haxe.lang.Runtime.toString(haxe.root.Reflect.fields(effect).__get(0)) == "resGenIncrease")
                    {
                        object resGenIncrease = haxe.lang.Runtime.getField(effect, "resGenIncrease", 664142578, true);
                        string resourceId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(resGenIncrease, "resourceId", 1091300425, true));
                        // An effect without resourceId applies to every resource type; one with a
                        // resourceId counts only for that type.
                        if (resourceId != null ? resourceId == resType : true)
                        {
                            // Each matching effect adds separately, so two resGenIncrease effects
                            // for the same resource add two bonuses.
                            result += this.getResGeneratorHeroBonus(commandTime, lastTributeTime, rate, capacity, hero, resGenIncrease, slotLevel);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Computes the bonus accrued from timeToCalc, or placeTime if later, up to time. The
        /// amount is rate per 3,600,000 time units times a multiplier, capped at capacity times the
        /// same multiplier and truncated to int. Example: 7,200,000 units elapsed at rate 50 with
        /// multiplier 1.5 gives 150; with capacity 80 the cap is 120, so 120 is returned.
        /// </summary>
        virtual public int getResGeneratorHeroBonus(double time, double timeToCalc, double rate, double capacity, object hero, object resIncrease, int slotLevel)
        {
            double fuseMultiplier = 1d;
            // slotLevel -1 selects fuseMultiplier at the hero's fusionCounter; any other value
            // selects slotLevelMultipliers at that level. An index past the end uses the last
            // entry, so fusionCounter 5 with three entries uses the third.
            if (slotLevel == -1)
            {
                int fusionCounter = (int)(haxe.lang.Runtime.getField_f(hero, "fusionCounter", 245947224, true));
                haxe.root.Array fuseMultipliers = (haxe.root.Array)haxe.lang.Runtime.getField(resIncrease, "fuseMultiplier", 1251020418, true);
                fuseMultiplier = fusionCounter >= fuseMultipliers.length ? haxe.lang.Runtime.toDouble(fuseMultipliers.__get(fuseMultipliers.length - 1)) : haxe.lang.Runtime.toDouble(fuseMultipliers.__get(fusionCounter));
            }
            else
            {
                haxe.root.Array slotLevelMultipliers = (haxe.root.Array)haxe.lang.Runtime.getField(resIncrease, "slotLevelMultipliers", 815327436, true);
                fuseMultiplier = slotLevel >= slotLevelMultipliers.length ? haxe.lang.Runtime.toDouble(slotLevelMultipliers.__get(slotLevelMultipliers.length - 1)) : haxe.lang.Runtime.toDouble(slotLevelMultipliers.__get(slotLevel));
            }
            object placeTime = haxe.lang.Runtime.getField(hero, "placeTime", 556489844, true);
            // The hero must be placed, because its placeTime bounds the start of the period.
            if (placeTime == null)
            {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroesModule.hx:142: characters 26-47)");
            }
            double placeTimeValue = haxe.lang.Runtime.toDouble(placeTime);
            // A hero placed after the period began earns nothing for the time before placement.
            if (timeToCalc < placeTimeValue)
            {
                timeToCalc = placeTimeValue;
            }
            int pendingBonus = (int)((time - timeToCalc) * rate / 3600000d * fuseMultiplier);
            int bonusCapacity = (int)(capacity * fuseMultiplier);
            if (pendingBonus > bonusCapacity)
            {
                pendingBonus = bonusCapacity;
            }
            return pendingBonus;
        }

        /// <summary>
        /// Banks a hero skill's pending generator bonus. A hero on the player's primary map adds to
        /// that map's generators, and only while isPrimaryOwnedMap holds. A hero on any other map
        /// adds to the open mine cells whose playerMapId matches its mapId.
        /// </summary>
        virtual public void applyResGeneratorHeroBonus(double time, int heroId, object resIncrease, int slotLevel)
        {
            object self = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object heroes = self != null ? haxe.lang.Runtime.getField(self, "heroes", 138740456, true) : null;
            object hero = heroes != null ? haxe.root.Reflect.field(heroes, haxe.root.Std.@string((object)heroId)) : null;
            // Both the hero and its mapId must exist; a hero that is not on a map throws here.
            if (hero == null)
            {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroesModule.hx:152: characters 20-67)");
            }
            string heroMapId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(hero, "mapId", 52439447, true));
            if (heroMapId == null)
            {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroesModule.hx:153: characters 13-30)");
            }
            // A null primaryMap never equals the non-null mapId, so such a hero takes the mines
            // branch.
            if (heroMapId == (self != null ? haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(self, "primaryMap", 1995130874, true)) : null))
            {
                if (this.context.modules.map.isPrimaryOwnedMap())
                {
                    this.applyPrimaryMapResGeneratorHeroBonus(time, hero, resIncrease, slotLevel);
                }
            }
            else
            {
                this.applyMinesHeroBonus(time, hero, resIncrease, slotLevel);
            }
        }

        /// <summary>
        /// Adds the bonus to every resource-generator item on the current map, not only one near
        /// the hero.
        /// </summary>
        virtual public void applyPrimaryMapResGeneratorHeroBonus(double time, object hero, object resIncrease, int slotLevel)
        {
            object map = haxe.lang.Runtime.getField(this.context.storage.data, "map", 5442204, true);
            object items = map != null ? haxe.lang.Runtime.getField(map, "items", 1108126720, true) : null;
            if (items == null)
            {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroesModule.hx:164: characters 24-61)");
            }
            int index = 0;
            haxe.root.Array keys = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(items);
            while (index < keys.length)
            {
                string key = haxe.lang.Runtime.toString(keys.__get(index));
                index++;
                // Items that are not resource generators give null from the cast and are skipped.
                object mapResGenerator = CastTools.as_ResGenerator(haxe.root.Reflect.field(items, key));
                if (mapResGenerator == null)
                {
                    continue;
                }
                object bonus = new haxe.lang.DynamicObject(new int[] { }, new object[] { }, new int[] { }, new double[] { });
                // The generator's definition under mapItems must exist, or this throws.
                object resGeneratorDef = this.context.defs._get(new haxe.root.Array(new object[] { "mapItems", haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(mapResGenerator, "defId", 1461859584, true)) }));
                if (resGeneratorDef == null)
                {
                    throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroesModule.hx:170: characters 27-72)");
                }
                object resGeneratorDef1 = CastTools.as_ResGeneratorDef(resGeneratorDef);
                // The generator's level picks its entry in the definition's levels, whose rate and
                // capacity objects are keyed by resource type.
                object levelDef = ((haxe.root.Array)haxe.lang.Runtime.getField(resGeneratorDef1, "levels", 609205871, true)).__get((int)haxe.lang.Runtime.getField_f(mapResGenerator, "level", 1919096196, true));
                object rates = haxe.lang.Runtime.getField(levelDef, "rate", 1269060320, true);
                int resIndex = 0;
                haxe.root.Array resTypes = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(rates);
                while (resIndex < resTypes.length)
                {
                    string resType = haxe.lang.Runtime.toString(resTypes.__get(resIndex));
                    resIndex++;
                    // A resourceId restricts the effect to that type; null takes every type in the
                    // rate object.
                    string resourceId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(resIncrease, "resourceId", 1091300425, true));
                    if (resourceId != null && resourceId != resType)
                    {
                        continue;
                    }
                    // Each generator accrues from its own state.startTime, moved up to placeTime
                    // if that is later.
                    double startTime = haxe.lang.Runtime.getField_f(haxe.lang.Runtime.getField(mapResGenerator, "state", 67859985, true), "startTime", 99632527, true);
                    double rate = haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(rates, resType));
                    double capacity = haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(haxe.lang.Runtime.getField(levelDef, "capacity", 1136329018, true), resType));
                    haxe.root.Reflect.setField(bonus, resType, (object)this.getResGeneratorHeroBonus(time, startTime, rate, capacity, hero, resIncrease, slotLevel));
                }
                // A generator that got no resource type is left unchanged.
                if (haxe.root.Reflect.fields(bonus).length == 0)
                {
                    continue;
                }
                object prevBonus = haxe.lang.Runtime.getField(mapResGenerator, "accumulatedBonus", 1245937341, true);
                // The new bonus is added to any accumulatedBonus already on the item, starting
                // from an empty object when none exists, and written under map.items.
                object newBonus = ResourceTools.@add(prevBonus != null ? prevBonus : new haxe.lang.DynamicObject(new int[] { }, new object[] { }, new int[] { }, new double[] { }), bonus);
                this.context.storage._set(new haxe.root.Array(new object[] { "map", "items", key, "accumulatedBonus" }), newBonus);
            }
        }

        /// <summary>
        /// Adds the bonus to each open mine cell whose playerMapId equals the hero's mapId.
        /// </summary>
        virtual public void applyMinesHeroBonus(double time, object hero, object resIncrease, int slotLevel)
        {
            object self = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object globalMap = self != null ? haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null;
            object cells = globalMap != null ? haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null;
            if (cells == null)
            {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroesModule.hx:188: characters 25-77)");
            }
            int index = 0;
            haxe.root.Array keys = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(cells);
            while (index < keys.length)
            {
                string key = haxe.lang.Runtime.toString(keys.__get(index));
                index++;
                // Cells that are not mines give null from the cast and are skipped.
                object mineMapCell = CastTools.as_MineMapCell(haxe.root.Reflect.field(cells, key));
                if (mineMapCell == null)
                {
                    continue;
                }
                // A mine cell's definition must exist in globalMap.cells.
                object cellDef = this.context.defs._get(new haxe.root.Array(new object[] { "globalMap", "cells", key }));
                if (cellDef == null)
                {
                    throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroesModule.hx:194: characters 31-79)");
                }
                object mineCellDef = CastTools.as_GlobalMapCellMineDef(cellDef);
                string playerMapId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(mineMapCell, "playerMapId", 167693942, true));
                // Cells without a playerMapId, or on another map, are skipped.
                if (playerMapId != null && playerMapId == haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(hero, "mapId", 52439447, true)))
                {
                    object bonus = new haxe.lang.DynamicObject(new int[] { }, new object[] { }, new int[] { }, new double[] { });
                    int resIndex = 0;
                    haxe.root.Array resTypes = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(haxe.lang.Runtime.getField(mineCellDef, "rate", 1269060320, true));
                    while (resIndex < resTypes.length)
                    {
                        string resType = haxe.lang.Runtime.toString(resTypes.__get(resIndex));
                        resIndex++;
                        string resourceId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(resIncrease, "resourceId", 1091300425, true));
                        if (resourceId != null && resourceId != resType)
                        {
                            continue;
                        }
                        // The period starts at lastTributeTime (0 when absent) or takeoverTime,
                        // whichever is later, and getResGeneratorHeroBonus then moves it up to
                        // placeTime if needed.
                        object lastTributeTime = haxe.lang.Runtime.getField(mineMapCell, "lastTributeTime", 1418071462, true);
                        double timeToCalc = lastTributeTime != null ? haxe.lang.Runtime.toDouble(lastTributeTime) : 0d;
                        object takeoverTimeValue = haxe.lang.Runtime.getField(mineMapCell, "takeoverTime", 1823906504, true);
                        if (takeoverTimeValue != null)
                        {
                            double takeoverTime = haxe.lang.Runtime.toDouble(takeoverTimeValue);
                            if (takeoverTime > timeToCalc)
                            {
                                timeToCalc = takeoverTime;
                            }
                        }
                        double rate = haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(haxe.lang.Runtime.getField(mineCellDef, "rate", 1269060320, true), resType));
                        double capacity = haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(haxe.lang.Runtime.getField(mineCellDef, "capacity", 1136329018, true), resType));
                        haxe.root.Reflect.setField(bonus, resType, (object)this.getResGeneratorHeroBonus(time, timeToCalc, rate, capacity, hero, resIncrease, slotLevel));
                    }
                    // An empty bonus returns from the whole method, so cells later in the key
                    // order are not visited.
                    if (haxe.root.Reflect.fields(bonus).length == 0)
                    {
                        return;
                    }
                    object prevBonus = haxe.lang.Runtime.getField(mineMapCell, "accumulatedBonus", 1245937341, true);
                    object newBonus = ResourceTools.@add(prevBonus != null ? prevBonus : new haxe.lang.DynamicObject(new int[] { }, new object[] { }, new int[] { }, new double[] { }), bonus);
                    // Added to the cell's existing accumulatedBonus under
                    // self.globalMap.openCells.
                    this.context.storage._set(new haxe.root.Array(new object[] { "self", "globalMap", "openCells", key, "accumulatedBonus" }), newBonus);
                }
            }
        }

        /// <summary>
        /// Takes a hero off its map. It first banks the generator bonus from its base skill, its
        /// rare skill and each skill slot, then deletes mapItemId, mapId and placeTime. The order
        /// matters: applyResGeneratorHeroBonus needs mapId and getResGeneratorHeroBonus needs
        /// placeTime, and both throw once those are deleted.
        /// </summary>
        virtual public void removeHeroFromMap(double time, int heroId)
        {
            object self = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object heroes = self != null ? haxe.lang.Runtime.getField(self, "heroes", 138740456, true) : null;
            object hero = heroes != null ? haxe.root.Reflect.field(heroes, haxe.root.Std.@string((object)heroId)) : null;
            if (hero == null)
            {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroesModule.hx:221: characters 20-67)");
            }
            // The hero, its definition and its skill definition must all exist.
            object heroDef = this.context.defs._get(new haxe.root.Array(new object[] { "heroes", haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(hero, "defId", 1461859584, true)) }));
            if (heroDef == null)
            {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroesModule.hx:222: characters 23-66)");
            }
            object skillDef = this.context.defs._get(new haxe.root.Array(new object[] { "heroSkills", haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(heroDef, "skillId", 857480140, true)) }));
            if (skillDef == null)
            {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroesModule.hx:223: characters 24-76)");
            }
            int index = 0;
            haxe.root.Array effects = (haxe.root.Array)haxe.lang.Runtime.getField(skillDef, "effects", 776725698, true);
            while (index < effects.length)
            {
                object effect = effects.__get(index);
                index++;
                if (haxe.lang.Runtime.toString(haxe.root.Reflect.fields(effect).__get(0)) == "resGenIncrease")
                {
                    // Base-skill effects use slotLevel -1, so the fuse multiplier for the hero's
                    // fusionCounter applies.
                    this.applyResGeneratorHeroBonus(time, heroId, haxe.lang.Runtime.getField(effect, "resGenIncrease", 664142578, true), -1);
                }
            }
            string rareSkillId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(hero, "rareSkillId", 1075329738, true));
            // A rare skill is optional; when present its definition must exist, and its effects
            // are banked like the base skill's.
            if (rareSkillId != null)
            {
                object rareSkillDef = this.context.defs._get(new haxe.root.Array(new object[] { "heroSkills", rareSkillId }));
                if (rareSkillDef == null)
                {
                    throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroesModule.hx:231: characters 28-76)");
                }
                int rareIndex = 0;
                haxe.root.Array rareEffects = (haxe.root.Array)haxe.lang.Runtime.getField(rareSkillDef, "effects", 776725698, true);
                while (rareIndex < rareEffects.length)
                {
                    object effect = rareEffects.__get(rareIndex);
                    rareIndex++;
                    if (haxe.lang.Runtime.toString(haxe.root.Reflect.fields(effect).__get(0)) == "resGenIncrease")
                    {
                        this.applyResGeneratorHeroBonus(time, heroId, haxe.lang.Runtime.getField(effect, "resGenIncrease", 664142578, true), -1);
                    }
                }
            }
            // Skill slots are optional; each slot's skill definition must have effects, and the
            // slot's level picks from slotLevelMultipliers.
            haxe.root.Array abilitySlots = (haxe.root.Array)haxe.lang.Runtime.getField(hero, "skillSlots", 1302228324, true);
            if (abilitySlots != null)
            {
                int slotIndex = 0;
                while (slotIndex < abilitySlots.length)
                {
                    object abilitySlot = abilitySlots.__get(slotIndex);
                    slotIndex++;
                    int effectIndex = 0;
                    haxe.root.Array slotEffects = (haxe.root.Array)this.context.defs._get(new haxe.root.Array(new object[] { "heroSkills", haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(abilitySlot, "skillId", 857480140, true)), "effects" }));
                    if (slotEffects == null)
                    {
                        throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroesModule.hx:241: characters 32-98)");
                    }
                    while (effectIndex < slotEffects.length)
                    {
                        object effect = slotEffects.__get(effectIndex);
                        effectIndex++;
                        if (haxe.lang.Runtime.toString(haxe.root.Reflect.fields(effect).__get(0)) == "resGenIncrease")
                        {
                            this.applyResGeneratorHeroBonus(time, heroId, haxe.lang.Runtime.getField(effect, "resGenIncrease", 664142578, true), (int)haxe.lang.Runtime.getField_f(abilitySlot, "level", 1919096196, true));
                        }
                    }
                }
            }
            // Placement fields are cleared only after every bonus above is banked.
            this.context.storage._delete(new haxe.root.Array(new object[] { "self", "heroes", haxe.root.Std.@string((object)heroId), "mapItemId" }));
            this.context.storage._delete(new haxe.root.Array(new object[] { "self", "heroes", haxe.root.Std.@string((object)heroId), "mapId" }));
            this.context.storage._delete(new haxe.root.Array(new object[] { "self", "heroes", haxe.root.Std.@string((object)heroId), "placeTime" }));
        }

        /// <summary>
        /// Frees the hero from every npcChain squad holding it, with no early stop. For each match,
        /// the squad's heroId and the hero's placeTime are deleted. If the hero has an npcChainId,
        /// that id and its deathEndTime are deleted too.
        /// </summary>
        virtual public void removeHeroFromNpcChainEvents(int heroId)
        {
            object self = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object npcChains = self != null ? haxe.lang.Runtime.getField(self, "npcChains", 714946835, true) : null;
            if (npcChains != null)
            {
                int chainIndex = 0;
                haxe.root.Array chainIds = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(npcChains);
                while (chainIndex < chainIds.length)
                {
                    string id = haxe.lang.Runtime.toString(chainIds.__get(chainIndex));
                    chainIndex++;
                    object squads = haxe.lang.Runtime.getField(haxe.root.Reflect.field(npcChains, id), "squads", 1492251769, true);
                    int squadIndex = 0;
                    haxe.root.Array squadKeys = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(squads);
                    while (squadIndex < squadKeys.length)
                    {
                        string key = haxe.lang.Runtime.toString(squadKeys.__get(squadIndex));
                        squadIndex++;
                        object squadHeroId = haxe.lang.Runtime.getField(haxe.root.Reflect.field(squads, key), "heroId", 138734197, true);
                        if (squadHeroId != null && haxe.lang.Runtime.eq(squadHeroId, (object)heroId))
                        {
                            this.context.storage._delete(new haxe.root.Array(new object[] { "self", "npcChains", id, "squads", key, "heroId" }));
                            this.context.storage._delete(new haxe.root.Array(new object[] { "self", "heroes", haxe.root.Std.@string((object)heroId), "placeTime" }));
                            object currentSelf = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
                            object heroes = currentSelf != null ? haxe.lang.Runtime.getField(currentSelf, "heroes", 138740456, true) : null;
                            object hero = heroes != null ? haxe.root.Reflect.field(heroes, haxe.root.Std.@string((object)heroId)) : null;
                            // Re-read after the deletes; the hero record must still exist, or this
                            // throws.
                            if (hero == null)
                            {
                                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroesModule.hx:261: characters 29-76)");
                            }
                            if (haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(hero, "npcChainId", 519344987, true)) != null)
                            {
                                this.context.storage._delete(new haxe.root.Array(new object[] { "self", "heroes", haxe.root.Std.@string((object)heroId), "npcChainId" }));
                                this.context.storage._delete(new haxe.root.Array(new object[] { "self", "heroes", haxe.root.Std.@string((object)heroId), "deathEndTime" }));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks redundantNumber heroes on the primary map, fewest fusions first, moves each with
        /// moveHeroToStorage and returns their ids in pick order. Selection runs on a copy of the
        /// heroes, so storage does not change until every pick is made.
        /// </summary>
        virtual public haxe.root.Array moveRedundantHeroesToStorage(double time, int redundantNumber)
        {
            haxe.root.Array res = new haxe.root.Array(new object[] { });
            object self = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object heroes = self != null ? haxe.lang.Runtime.getField(self, "heroes", 138740456, true) : null;
            if (heroes == null)
            {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroesModule.hx:273: characters 38-79)");
            }
            object heroesCopy = CopyObject.copyObjectDynamic(heroes);
            string primaryMapId = self != null ? haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(self, "primaryMap", 1995130874, true)) : null;
            // Each round scans the copy in orderedKeys order and keeps the hero with the lowest
            // fusionCounter; ties keep the earlier key because the test is strict. Example: heroes
            // 3 (1 fusion), 5 (0) and 8 (0) with redundantNumber 2 give 5, then 8.
            int round = 0;
            while (round < redundantNumber)
            {
                round++;
                // -1 means no candidate yet. A round with no hero left on the primary map adds
                // nothing, so fewer than redundantNumber ids can be returned.
                int maxHeroId = -1;
                int index = 0;
                haxe.root.Array keys = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(heroesCopy);
                while (index < keys.length)
                {
                    string key = haxe.lang.Runtime.toString(keys.__get(index));
                    index++;
                    object heroCopy = haxe.root.Reflect.field(heroesCopy, key);
                    string heroMapId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(heroCopy, "mapId", 52439447, true));
                    if (heroMapId != null && heroMapId == primaryMapId)
                    {
                        if (maxHeroId == -1)
                        {
                            maxHeroId = haxe.lang.Runtime.toInt(haxe.root.Std.parseInt(key));
                        }
                        else
                        {
                            object maxHero = haxe.root.Reflect.field(heroesCopy, haxe.root.Std.@string((object)maxHeroId));
                            // Both compared heroes must have definitions, though only their
                            // fusionCounter is compared.
                            if (this.context.defs._get(new haxe.root.Array(new object[] { "heroes", haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(heroCopy, "defId", 1461859584, true)) })) == null)
                            {
                                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroesModule.hx:285: characters 43-100)");
                            }
                            if (this.context.defs._get(new haxe.root.Array(new object[] { "heroes", haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(maxHero, "defId", 1461859584, true)) })) == null)
                            {
                                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroesModule.hx:286: characters 52-116)");
                            }
                            if ((int)haxe.lang.Runtime.getField_f(heroCopy, "fusionCounter", 245947224, true) < (int)haxe.lang.Runtime.getField_f(maxHero, "fusionCounter", 245947224, true))
                            {
                                maxHeroId = haxe.lang.Runtime.toInt(haxe.root.Std.parseInt(key));
                            }
                        }
                    }
                }
                if (maxHeroId != -1)
                {
                    res.push((object)maxHeroId);
                    // Deleting the pick from the copy keeps later rounds from choosing it again.
                    haxe.root.Reflect.deleteField(heroesCopy, haxe.root.Std.@string((object)maxHeroId));
                }
            }
            int i = 0;
            while (i < res.length)
            {
                // The moves go through context.modules.heroes and start only after selection is
                // finished.
                this.context.modules.heroes.moveHeroToStorage(time, haxe.lang.Runtime.toInt(res.__get(i++)));
            }
            return res;
        }

        /// <summary>
        /// Detaches a hero from its map, squads and npcChains while keeping its record. Both the
        /// hero and self.userId must exist.
        /// </summary>
        virtual public void moveHeroToStorage(double time, int heroId)
        {
            object self = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object heroes = self != null ? haxe.lang.Runtime.getField(self, "heroes", 138740456, true) : null;
            object hero = heroes != null ? haxe.root.Reflect.field(heroes, haxe.root.Std.@string((object)heroId)) : null;
            if (hero == null)
            {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroesModule.hx:309: characters 20-67)");
            }
            if ((self != null ? haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(self, "userId", 1106197254, true)) : null) == null)
            {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroesModule.hx:310: characters 22-61)");
            }
            // A hero with a mapItemId is either on a map (mapId set) or carried (no mapId).
            object mapItemId = haxe.lang.Runtime.getField(hero, "mapItemId", 1810434954, true);
            if (mapItemId != null)
            {
                int mapItemIdInt = haxe.lang.Runtime.toInt(mapItemId);
                object currentSelf = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
                object currentHeroes = currentSelf != null ? haxe.lang.Runtime.getField(currentSelf, "heroes", 138740456, true) : null;
                object heroInPlace = currentHeroes != null ? haxe.root.Reflect.field(currentHeroes, haxe.root.Std.@string((object)heroId)) : null;
                string heroMapId = heroInPlace != null ? haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(heroInPlace, "mapId", 52439447, true)) : null;
                // On the map held in mapStorage, the item is deleted locally from map storage and
                // the layouts. On any other map, a clearHero service change is queued for that map
                // with the item id. In both cases removeHeroFromMap then banks bonuses and clears
                // the fields.
                if (heroMapId != null)
                {
                    object storageMap = haxe.lang.Runtime.getField(this.context.modules.mapStorage.storage.data, "map", 5442204, true);
                    string mapId = storageMap != null ? haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(storageMap, "id", 23515, true)) : null;
                    if (mapId == null)
                    {
                        throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroesModule.hx:317: characters 30-71)");
                    }
                    if (heroMapId == mapId)
                    {
                        this.context.modules.mapStorage.deleteItem(mapItemIdInt);
                        this.context.modules.mapLayouts.layoutManager.removeItem(haxe.root.Std.@string((object)mapItemIdInt));
                    }
                    else
                    {
                        this.context.modules.transaction.changes.push(
                            Change.CreateService("clearHero", "map", heroMapId, new haxe.lang.DynamicObject(new int[] { }, new object[] { }, new int[] { 2069636348 }, new double[] { (double)(mapItemIdInt) }))
                        );
                    }
                    this.removeHeroFromMap(time, heroId);
                }
                else
                {
                    // A carried hero is removed by a removeCarrierHero server command, and its
                    // fields are cleared directly without banking any bonus.
                    this.context.modules.transaction.changes.push(
                        Change.ExecuteServerCommand("removeCarrierHero", new haxe.root.Array(new object[] { mapItemIdInt }))
                    );
                    this.context.storage._delete(new haxe.root.Array(new object[] { "self", "heroes", haxe.root.Std.@string((object)heroId), "mapItemId" }));
                    this.context.storage._delete(new haxe.root.Array(new object[] { "self", "heroes", haxe.root.Std.@string((object)heroId), "mapId" }));
                    this.context.storage._delete(new haxe.root.Array(new object[] { "self", "heroes", haxe.root.Std.@string((object)heroId), "placeTime" }));
                }
            }
            // Every squad holding the hero is cleared, along with the hero's placeTime.
            object squadsSelf = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object squads = squadsSelf != null ? haxe.lang.Runtime.getField(squadsSelf, "squads", 1492251769, true) : null;
            if (squads != null)
            {
                int index = 0;
                haxe.root.Array ids = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(squads);
                while (index < ids.length)
                {
                    string id = haxe.lang.Runtime.toString(ids.__get(index));
                    index++;
                    object savedHeroId = haxe.lang.Runtime.getField(haxe.root.Reflect.field(squads, id), "heroId", 138734197, true);
                    // Ids are compared as ints after conversion.
                    if (savedHeroId != null && haxe.lang.Runtime.toInt(savedHeroId) == heroId)
                    {
                        this.context.storage._delete(new haxe.root.Array(new object[] { "self", "squads", id, "heroId" }));
                        this.context.storage._delete(new haxe.root.Array(new object[] { "self", "heroes", haxe.root.Std.@string((object)heroId), "placeTime" }));
                    }
                }
            }
            // Runs after map and squad fields are gone; it throws if the hero record is missing.
            this.removeHeroFromNpcChainEvents(heroId);
        }

        /// <summary>
        /// Deletes a hero. It detaches it with moveHeroToStorage, clears one clan-war squad slot,
        /// empties its ability slots, deletes the record and increments sacrificedHeroesCount. A
        /// locked hero throws before any change, and an unknown hero makes moveHeroToStorage throw.
        /// </summary>
        virtual public void removeHero(int heroId, double time)
        {
            object self = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object heroes = self != null ? haxe.lang.Runtime.getField(self, "heroes", 138740456, true) : null;
            object hero = heroes != null ? haxe.root.Reflect.field(heroes, haxe.root.Std.@string((object)heroId)) : null;
            object locked = hero != null ? haxe.lang.Runtime.getField(hero, "locked", 1506215178, true) : null;
            if (locked != null && haxe.lang.Runtime.toBool(locked))
            {
                throw haxe.lang.HaxeException.wrap("Попытка удалить залоченного героя");
            }
            // Runs first, so the map, squads and npcChains are freed while the record still
            // exists.
            this.moveHeroToStorage(time, heroId);
            object warSelf = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object clanWarSquads = warSelf != null ? haxe.lang.Runtime.getField(warSelf, "clanWarSquads", 414590219, true) : null;
            if (clanWarSquads != null)
            {
                // Only the first clan-war squad slot holding the hero is cleared; found ends both
                // loops.
                bool found = false;
                int index = 0;
                haxe.root.Array keys = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(clanWarSquads);
                while (index < keys.length)
                {
                    string key = haxe.lang.Runtime.toString(keys.__get(index));
                    index++;
                    object squadGroup = haxe.root.Reflect.field(clanWarSquads, key);
                    int squadIndex = 0;
                    haxe.root.Array squadKeys = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(squadGroup);
                    while (squadIndex < squadKeys.length)
                    {
                        string squadKey = haxe.lang.Runtime.toString(squadKeys.__get(squadIndex));
                        squadIndex++;
                        object savedHeroId = haxe.lang.Runtime.getField(haxe.root.Reflect.field(squadGroup, squadKey), "heroId", 138734197, true);
                        if (savedHeroId != null && haxe.lang.Runtime.toInt(savedHeroId) == heroId)
                        {
                            found = true;
                            this.context.storage._delete(new haxe.root.Array(new object[] { "self", "clanWarSquads", key, squadKey, "heroId" }));
                        }
                        if (found)
                        {
                            break;
                        }
                    }
                    if (found)
                    {
                        break;
                    }
                }
            }
            object abilitiesSelf = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object abilitiesHeroes = abilitiesSelf != null ? haxe.lang.Runtime.getField(abilitiesSelf, "heroes", 138740456, true) : null;
            object abilitiesHero = abilitiesHeroes != null ? haxe.root.Reflect.field(abilitiesHeroes, haxe.root.Std.@string((object)heroId)) : null;
            object heroAbilities = abilitiesHero != null ? haxe.lang.Runtime.getField(abilitiesHero, "abilitySlots", 1537484459, true) : null;
            if (heroAbilities != null)
            {
                // Slot keys are sorted with the comparator instance cached in __hx_current,
                // created on first use. Each slot is then emptied in that order with the
                // HeroSacrifice reason, before the record is deleted.
                haxe.root.Array orderedKeys = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(heroAbilities);
                HeroesModule_removeHero_382__Fun sorted;
                if (HeroesModule_removeHero_382__Fun.__hx_current != null)
                {
                    sorted = HeroesModule_removeHero_382__Fun.__hx_current;
                }
                else
                {
                    sorted = new HeroesModule_removeHero_382__Fun();
                    HeroesModule_removeHero_382__Fun.__hx_current = sorted;
                }
                orderedKeys.sort(sorted);
                int slotIndex = 0;
                while (slotIndex < orderedKeys.length)
                {
                    this.context.modules.heroAbilities.removeAbilityFromSlot(heroId, (int)haxe.lang.Runtime.toDouble(haxe.root.Std.parseInt(haxe.lang.Runtime.toString(orderedKeys.__get(slotIndex++)))), ResourceChangeReason.HeroSacrifice);
                }
            }
            // The record goes only after the detach steps above, each of which reads it.
            this.context.storage._delete(new haxe.root.Array(new object[] { "self", "heroes", haxe.root.Std.@string((object)heroId) }));
            object countSelf = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object cnt = countSelf != null ? haxe.lang.Runtime.getField(countSelf, "sacrificedHeroesCount", 79233012, true) : null;
            // A missing counter counts as 0, so the first removal stores 1.
            int cnt1 = cnt != null ? haxe.lang.Runtime.toInt(cnt) : 0;
            cnt1++;
            this.context.storage._set(new haxe.root.Array(new object[] { "self", "sacrificedHeroesCount" }), (object)cnt1);
        }

        /// <summary>
        /// Adds addedAmount parts of heroDefId, turns each full set of partCount parts into a new
        /// hero and stores the rest. Example: 7 stored plus 25 added with partCount 10 makes 32,
        /// which gives three heroes and leaves 2 stored. The result holds kind, amount (the added
        /// amount) and heroId (-1, or the last hero created).
        /// </summary>
        virtual public object addHeroParts(string heroDefId, int addedAmount, object reason, double time)
        {
            object self = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object heroParts = self != null ? haxe.lang.Runtime.getField(self, "heroParts", 2041093830, true) : null;
            object heroParts1 = heroParts != null ? haxe.root.Reflect.field(heroParts, heroDefId) : null;
            // A missing parts entry counts as 0.
            int prevAmount = heroParts1 != null ? haxe.lang.Runtime.toInt(heroParts1) : 0;
            int amount = prevAmount + addedAmount;
            this.context.defs._get(new haxe.root.Array(new object[] { "heroPartSettings" }));
            // Starts as AddedParts with heroId -1 and changes only when a hero is created.
            object result = new haxe.lang.DynamicObject(new int[] { 1191829844 }, new object[] { AddHeroPartsResultKind.AddedParts }, new int[] { 138734197, 1426264536 }, new double[] { -1d, (double)(addedAmount) });
            while (amount > 0)
            {
                // The hero definition must have partCount, or this throws.
                object heroCount = this.context.defs._get(new haxe.root.Array(new object[] { "heroes", heroDefId, "partCount" }));
                int heroPartCount = 0;
                if (heroCount != null)
                {
                    heroPartCount = haxe.lang.Runtime.toInt(heroCount);
                }
                else
                {
                    throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroesModule.hx:418: characters 28-80)");
                }
                // A remainder below one full set stays as parts.
                if (amount < heroPartCount)
                {
                    break;
                }
                amount -= heroPartCount;
                // time is passed on as the random seed for the new hero.
                haxe.lang.Runtime.setField_f(result, "heroId", 138734197, (double)(this.addHeroInternal(heroDefId, time)));
                haxe.lang.Runtime.setField(result, "kind", 1191829844, (object)AddHeroPartsResultKind.AddedHero);
            }
            // A remainder of 0 deletes the stored entry, but only if one existed before; any other
            // remainder is stored.
            if (amount == 0)
            {
                if (prevAmount > 0)
                {
                    this.context.storage._delete(new haxe.root.Array(new object[] { "self", "heroParts", heroDefId }));
                }
            }
            else
            {
                this.context.storage._set(new haxe.root.Array(new object[] { "self", "heroParts", heroDefId }), (object)amount);
            }
            object resultAction = null;
            // The client gets the converted result wrapped in a one-field object; commandEvents
            // gets the defId and the added amount.
            object convResult = this.convertAddHeroPartsResult((object)((int)haxe.lang.Runtime.getField_f(result, "heroId", 138734197, true)), heroDefId, result);
            resultAction = new haxe.lang.DynamicObject(new int[] { 1472908557 }, new object[] { convResult }, new int[] { }, new double[] { });
            ClientEvent e = ClientEvent.HeroRewardAdded(reason, resultAction);
            this.context.modules.transaction.changes.push(Change.ClientEvent(e));
            this.context.modules.commandEvents.events.push(Event.AddHeroParts(heroDefId, addedAmount));
            return result;
        }

        /// <summary>
        /// Builds the client form of an addHeroParts result: heroId, defId, amount, and an object
        /// with a single true flag whose key depends on kind (index 0 for AddedParts, 1 for
        /// AddedHero).
        /// </summary>
        virtual public object convertAddHeroPartsResult(object heroId, string defId, object result)
        {
            object addedResult = null;
            switch (((AddHeroPartsResultKind)haxe.lang.Runtime.getField(result, "kind", 1191829844, true))._hx_index)
            {
                case 0:
                {
                    addedResult = new haxe.lang.DynamicObject(new int[] { 1315173440 }, new object[] { true }, new int[] { }, new double[] { });
                    break;
                }
                case 1:
                {
                    addedResult = new haxe.lang.DynamicObject(new int[] { 697407706 }, new object[] { true }, new int[] { }, new double[] { });
                    break;
                }
            }

            int amount = (int)(haxe.lang.Runtime.getField_f(result, "amount", 1426264536, true));
            return new haxe.lang.DynamicObject(new int[] { 138734197, 142895325, 1461859584 }, new object[] { heroId, addedResult, defId }, new int[] { 1426264536 }, new double[] { (double)(amount) });
        }

        /// <summary>
        /// Starts a dead hero's cooldown. A hero in an npcChain that still has incomplete cells
        /// stays dead until getChainEndTime. Otherwise deathEndTime is time plus deathCooldown from
        /// heroFuses at the hero's fusionCounter.
        /// </summary>
        virtual public void markHeroDead(double time, int heroId)
        {
            object self = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object heroes = self != null ? haxe.lang.Runtime.getField(self, "heroes", 138740456, true) : null;
            object hero = heroes != null ? haxe.root.Reflect.field(heroes, haxe.root.Std.@string((object)heroId)) : null;
            if (hero == null)
            {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroesModule.hx:458: characters 20-67)");
            }
            int fusionCounter = (int)(haxe.lang.Runtime.getField_f(hero, "fusionCounter", 245947224, true));
            haxe.root.Array heroFuses = (haxe.root.Array)this.context.defs._get(new haxe.root.Array(new object[] { "heroFuses" }));
            double deathEndTime = 0d;
            bool chainInProgress = false;
            string npcChainId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(hero, "npcChainId", 519344987, true));
            if (npcChainId != null)
            {
                // A hero whose chain has every cell completed falls through to the fuse cooldown.
                chainInProgress = !this.context.modules.npcChain.queries.allCellsCompleted(npcChainId);
            }
            if (chainInProgress)
            {
                deathEndTime = this.context.modules.npcChain.queries.getChainEndTime(npcChainId);
            }
            else
            {
                deathEndTime = time + haxe.lang.Runtime.getField_f(heroFuses.__get(fusionCounter), "deathCooldown", 723708671, true);
            }
            this.context.storage._set(new haxe.root.Array(new object[] { "self", "heroes", haxe.root.Std.@string((object)heroId), "deathEndTime" }), (object)deathEndTime);
        }

        /// <summary>
        /// Ends a hero's death early. None does nothing. ForReal with time left charges real
        /// resources priced by exchangeTime. In every other case deathEndTime is cleared without a
        /// charge here.
        /// </summary>
        virtual public void speedUpHeroDeath(double time, int heroId, InstantType instantType)
        {
            if ((object)instantType == (object)InstantType.None)
            {
                return;
            }
            object self = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object heroes = self != null ? haxe.lang.Runtime.getField(self, "heroes", 138740456, true) : null;
            object hero = heroes != null ? haxe.root.Reflect.field(heroes, haxe.root.Std.@string((object)heroId)) : null;
            object deathEndTimeValue = hero != null ? haxe.lang.Runtime.getField(hero, "deathEndTime", 823340212, true) : null;
            // Only a dead hero, one with deathEndTime set, can be sped up.
            if (deathEndTimeValue == null)
            {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroesModule.hx:473: characters 23-83)");
            }
            // Remaining time; zero or less means the cooldown is already over, so nothing is
            // charged.
            double deathEndTime = haxe.lang.Runtime.toDouble(deathEndTimeValue) - time;
            if (deathEndTime > 0d && (object)instantType == (object)InstantType.ForReal)
            {
                int fusionCounter = (int)(haxe.lang.Runtime.getField_f(hero, "fusionCounter", 245947224, true));
                haxe.root.Array heroFuses = (haxe.root.Array)this.context.defs._get(new haxe.root.Array(new object[] { "heroFuses" }));
                // exchangeTime gets the remaining time, the full deathCooldown of the hero's fuse
                // level and the type hero.
                int realExchangeTime = this.context.modules.resourceExchange.exchangeTime(deathEndTime, haxe.lang.Runtime.getField_f(heroFuses.__get(fusionCounter), "deathCooldown", 723708671, true), "hero");
                ResourceChangeReason reason = ResourceChangeReason.HeroDeathSpeedup(haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(hero, "defId", 1461859584, true)));
                // Spends real with the HeroDeathSpeedup reason, passing false as spendReal.
                this.context.modules.player.spendResources(haxe.root._DynamicObject.DynamicObject_Impl_.make("real", (object)realExchangeTime), reason, (object)false, null);
            }
            // Cleared for every type other than None, whether or not a charge was made.
            this.context.storage._delete(new haxe.root.Array(new object[] { "self", "heroes", haxe.root.Std.@string((object)heroId), "deathEndTime" }));
        }

        /// <summary>
        /// Clears deathEndTime once time has reached it. Calling earlier throws, as does calling
        /// for a hero with no deathEndTime.
        /// </summary>
        virtual public void tickHeroDeath(double time, int heroId)
        {
            object self = haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object heroes = self != null ? haxe.lang.Runtime.getField(self, "heroes", 138740456, true) : null;
            object hero = heroes != null ? haxe.root.Reflect.field(heroes, haxe.root.Std.@string((object)heroId)) : null;
            object deathEndTimeValue = hero != null ? haxe.lang.Runtime.getField(hero, "deathEndTime", 823340212, true) : null;
            if (deathEndTimeValue == null)
            {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroesModule.hx:490: characters 23-83)");
            }
            double deathEndTime = haxe.lang.Runtime.toDouble(deathEndTimeValue);
            if (time < deathEndTime)
            {
                throw haxe.lang.HaxeException.wrap("Время истечения смерти героя ещё не пришло");
            }
            this.context.storage._delete(new haxe.root.Array(new object[] { "self", "heroes", haxe.root.Std.@string((object)heroId), "deathEndTime" }));
        }

        /// <summary>
        /// Sets fields by name hash for dynamic access; other hashes go to the base class.
        /// </summary>
        public override object __hx_setField(string field, int hash, object value, bool handleProperties)
        {
            switch (hash)
            {
                case 366842214:
                {
                    this.queries = ((HeroesQueries)(value));
                    return value;
                }
                case 1486283366:
                {
                    this.heroAdded = ((haxe.root.Array)(value));
                    return value;
                }
                case 1429198227:
                {
                    this.heroManager = ((HeroManager)(value));
                    return value;
                }
                case 427267567:
                {
                    this.context = ((Context)(value));
                    return value;
                }
                default:
                {
                    return base.__hx_setField(field, hash, value, handleProperties);
                }
            }
        }

        /// <summary>
        /// Reads members by name hash: a method name gives a Closure bound to this instance, and a
        /// field name gives the field's value.
        /// </summary>
        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
        {
            switch (hash)
            {
                case 2099570109:
                {
                    return new haxe.lang.Closure(this, "tickHeroDeath", 2099570109);
                }
                case 1250239160:
                {
                    return new haxe.lang.Closure(this, "speedUpHeroDeath", 1250239160);
                }
                case 1214875883:
                {
                    return new haxe.lang.Closure(this, "markHeroDead", 1214875883);
                }
                case 152506869:
                {
                    return new haxe.lang.Closure(this, "convertAddHeroPartsResult", 152506869);
                }
                case 2029830245:
                {
                    return new haxe.lang.Closure(this, "addHeroParts", 2029830245);
                }
                case 1110078046:
                {
                    return new haxe.lang.Closure(this, "removeHero", 1110078046);
                }
                case 35587541:
                {
                    return new haxe.lang.Closure(this, "moveHeroToStorage", 35587541);
                }
                case 429070268:
                {
                    return new haxe.lang.Closure(this, "moveRedundantHeroesToStorage", 429070268);
                }
                case 239987617:
                {
                    return new haxe.lang.Closure(this, "removeHeroFromNpcChainEvents", 239987617);
                }
                case 1404876948:
                {
                    return new haxe.lang.Closure(this, "removeHeroFromMap", 1404876948);
                }
                case 1816203187:
                {
                    return new haxe.lang.Closure(this, "applyMinesHeroBonus", 1816203187);
                }
                case 2006256330:
                {
                    return new haxe.lang.Closure(this, "applyPrimaryMapResGeneratorHeroBonus", 2006256330);
                }
                case 1008504484:
                {
                    return new haxe.lang.Closure(this, "applyResGeneratorHeroBonus", 1008504484);
                }
                case 166810236:
                {
                    return new haxe.lang.Closure(this, "getResGeneratorHeroBonus", 166810236);
                }
                case 400849883:
                {
                    return new haxe.lang.Closure(this, "calculateHeroSkillMineBonus", 400849883);
                }
                case 2017384317:
                {
                    return new haxe.lang.Closure(this, "clearHeroesFromMap", 2017384317);
                }
                case 936360419:
                {
                    return new haxe.lang.Closure(this, "setHeroToSquad", 936360419);
                }
                case 423217249:
                {
                    return new haxe.lang.Closure(this, "placeHero", 423217249);
                }
                case 1997554614:
                {
                    return new haxe.lang.Closure(this, "isClanMapHero", 1997554614);
                }
                case 1472078429:
                {
                    return new haxe.lang.Closure(this, "markHeroAsViewed", 1472078429);
                }
                case 1344887064:
                {
                    return new haxe.lang.Closure(this, "addBoostedHeroInternal", 1344887064);
                }
                case 768758040:
                {
                    return new haxe.lang.Closure(this, "addHeroInternal", 768758040);
                }
                case 21527227:
                {
                    return new haxe.lang.Closure(this, "addHero", 21527227);
                }
                case 366842214:
                {
                    return this.queries;
                }
                case 1486283366:
                {
                    return this.heroAdded;
                }
                case 1429198227:
                {
                    return this.heroManager;
                }
                case 427267567:
                {
                    return this.context;
                }
                default:
                {
                    return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
                }
            }
        }

        /// <summary>
        /// Invokes methods by name hash with dynargs converted in order; void methods break out of
        /// the switch.
        /// </summary>
        public override object __hx_invokeField(string field, int hash, object[] dynargs)
        {
            switch (hash)
            {
                case 2099570109:
                {
                    this.tickHeroDeath(haxe.lang.Runtime.toDouble(dynargs[0]), haxe.lang.Runtime.toInt(dynargs[1]));
                    break;
                }
                case 1250239160:
                {
                    this.speedUpHeroDeath(haxe.lang.Runtime.toDouble(dynargs[0]), haxe.lang.Runtime.toInt(dynargs[1]), ((InstantType)(dynargs[2])));
                    break;
                }
                case 1214875883:
                {
                    this.markHeroDead(haxe.lang.Runtime.toDouble(dynargs[0]), haxe.lang.Runtime.toInt(dynargs[1]));
                    break;
                }
                case 152506869:
                {
                    return this.convertAddHeroPartsResult(dynargs[0], haxe.lang.Runtime.toString(dynargs[1]), dynargs[2]);
                }
                case 2029830245:
                {
                    return this.addHeroParts(haxe.lang.Runtime.toString(dynargs[0]), haxe.lang.Runtime.toInt(dynargs[1]), dynargs[2], haxe.lang.Runtime.toDouble(dynargs[3]));
                }
                case 1110078046:
                {
                    this.removeHero(haxe.lang.Runtime.toInt(dynargs[0]), haxe.lang.Runtime.toDouble(dynargs[1]));
                    break;
                }
                case 35587541:
                {
                    this.moveHeroToStorage(haxe.lang.Runtime.toDouble(dynargs[0]), haxe.lang.Runtime.toInt(dynargs[1]));
                    break;
                }
                case 429070268:
                {
                    return this.moveRedundantHeroesToStorage(haxe.lang.Runtime.toDouble(dynargs[0]), haxe.lang.Runtime.toInt(dynargs[1]));
                }
                case 239987617:
                {
                    this.removeHeroFromNpcChainEvents(haxe.lang.Runtime.toInt(dynargs[0]));
                    break;
                }
                case 1404876948:
                {
                    this.removeHeroFromMap(haxe.lang.Runtime.toDouble(dynargs[0]), haxe.lang.Runtime.toInt(dynargs[1]));
                    break;
                }
                case 1816203187:
                {
                    this.applyMinesHeroBonus(haxe.lang.Runtime.toDouble(dynargs[0]), dynargs[1], dynargs[2], haxe.lang.Runtime.toInt(dynargs[3]));
                    break;
                }
                case 2006256330:
                {
                    this.applyPrimaryMapResGeneratorHeroBonus(haxe.lang.Runtime.toDouble(dynargs[0]), dynargs[1], dynargs[2], haxe.lang.Runtime.toInt(dynargs[3]));
                    break;
                }
                case 1008504484:
                {
                    this.applyResGeneratorHeroBonus(haxe.lang.Runtime.toDouble(dynargs[0]), haxe.lang.Runtime.toInt(dynargs[1]), dynargs[2], haxe.lang.Runtime.toInt(dynargs[3]));
                    break;
                }
                case 166810236:
                {
                    return this.getResGeneratorHeroBonus(haxe.lang.Runtime.toDouble(dynargs[0]), haxe.lang.Runtime.toDouble(dynargs[1]), haxe.lang.Runtime.toDouble(dynargs[2]), haxe.lang.Runtime.toDouble(dynargs[3]), dynargs[4], dynargs[5], haxe.lang.Runtime.toInt(dynargs[6]));
                }
                case 400849883:
                {
                    return this.calculateHeroSkillMineBonus(dynargs[0], haxe.lang.Runtime.toString(dynargs[1]), haxe.lang.Runtime.toInt(dynargs[2]), haxe.lang.Runtime.toString(dynargs[3]), haxe.lang.Runtime.toInt(dynargs[4]), haxe.lang.Runtime.toInt(dynargs[5]), haxe.lang.Runtime.toDouble(dynargs[6]), haxe.lang.Runtime.toDouble(dynargs[7]));
                }
                case 2017384317:
                {
                    this.clearHeroesFromMap(haxe.lang.Runtime.toDouble(dynargs[0]), haxe.lang.Runtime.toString(dynargs[1]));
                    break;
                }
                case 936360419:
                {
                    this.setHeroToSquad(haxe.lang.Runtime.toDouble(dynargs[0]), haxe.lang.Runtime.toInt(dynargs[1]), haxe.lang.Runtime.toInt(dynargs[2]));
                    break;
                }
                case 423217249:
                {
                    this.placeHero(haxe.lang.Runtime.toDouble(dynargs[0]), haxe.lang.Runtime.toInt(dynargs[1]), haxe.lang.Runtime.toInt(dynargs[2]), haxe.lang.Runtime.toInt(dynargs[3]));
                    break;
                }
                case 1997554614:
                {
                    return this.isClanMapHero(haxe.lang.Runtime.toInt(dynargs[0]));
                }
                case 1472078429:
                {
                    this.markHeroAsViewed(haxe.lang.Runtime.toInt(dynargs[0]));
                    break;
                }
                case 1344887064:
                {
                    return this.addBoostedHeroInternal(haxe.lang.Runtime.toString(dynargs[0]), haxe.lang.Runtime.toDouble(dynargs[1]), dynargs[2]);
                }
                case 768758040:
                {
                    return this.addHeroInternal(haxe.lang.Runtime.toString(dynargs[0]), haxe.lang.Runtime.toDouble(dynargs[1]));
                }
                case 21527227:
                {
                    return this.addHero(haxe.lang.Runtime.toString(dynargs[0]), dynargs[1], haxe.lang.Runtime.toDouble(dynargs[2]), dynargs[3]);
                }
                default:
                {
                    return base.__hx_invokeField(field, hash, dynargs);
                }
            }
            // Reached only by the void cases that break.
            return null;
        }

        /// <summary>
        /// Adds the four field names for reflection, then the base class's names.
        /// </summary>
        public override void __hx_getFields(haxe.root.Array baseArr)
        {
            baseArr.push("queries");
            baseArr.push("heroAdded");
            baseArr.push("heroManager");
            baseArr.push("context");
            base.__hx_getFields(baseArr);
        }
    }
}
