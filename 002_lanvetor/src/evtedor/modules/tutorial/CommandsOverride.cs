/*
 * Handles tutorial commands by wrapping the regular game modules and patching player data around
 * them, so tutorial steps land in a fixed state or leave some resources unchanged. Each handler
 * reads and writes the shared DataStorage through string paths such as self/player/resources,
 * looks up definitions in DefStorage, and hands the real work to members of modules such as
 * chests, map, units, heroBoost, globalMap and player. Every handler stamps its changes with
 * commandTime, which only the reflective setters assign, so it has to be set before a command
 * runs. The __hx_ members let the Haxe runtime read fields, get bound closures and invoke handlers
 * by hashed name.
 */
using System;
using haxe.lang;
using Array = haxe.root.Array;
using Reflect = haxe.root.Reflect;
using Std = haxe.root.Std;
using Log = haxe.Log;
using DynamicObjectImpl = haxe.root._DynamicObject.DynamicObject_Impl_;
using evtedor.client;
using evtedor.core;
using evtedor.modules.stats;

namespace evtedor.modules.tutorial {
    public class CommandsOverride : HxObject {
        /// <summary>
        /// Assigned in the static constructor. openTutorChest writes the same literal directly
        /// instead of reading this field, so changing one does not change the other.
        /// </summary>
        public static string FIRST_TUTORIAL_CHEST_ID;

        /// <summary>
        /// Runtime-only path that sets nothing, so storage, defs and modules stay null until they
        /// are assigned reflectively.
        /// </summary>
        public CommandsOverride(EmptyObject empty) {
        }


        public CommandsOverride(DataStorage storage, DefStorage defs, Modules modules) {
            evtedor.modules.tutorial.CommandsOverride.__hx_ctor_evtedor_modules_tutorial_CommandsOverride(this, storage, defs,
                modules);
        }


        static CommandsOverride() {
            evtedor.modules.tutorial.CommandsOverride.FIRST_TUTORIAL_CHEST_ID = "tutorChestFirst";
        }


        /// <summary>
        /// Stores the three collaborators as given, without null checks. A null here surfaces
        /// later, as a NullReferenceException inside whichever handler first uses it.
        /// </summary>
        protected static void __hx_ctor_evtedor_modules_tutorial_CommandsOverride(
            evtedor.modules.tutorial.CommandsOverride __hx_this, DataStorage storage, DefStorage defs, Modules modules) {
            __hx_this.storage = storage;
            __hx_this.defs = defs;
            __hx_this.modules = modules;
        }


        /// <summary>
        /// Adds one chest of defId and opens it at once, then inspects the first reward. When that
        /// reward is a hero boost card, the player gets enough bucks to boost any owned hero with
        /// it. The opened rewards are returned unchanged.
        /// </summary>
        public virtual Array openTutorBoostChest(string defId) {
            {
                // The chest is added and opened at the same commandTime, so the caller needs none
                // in stock. The options object holds a single flag set to true, the same one the
                // other tutorial chest handlers pass.
                this.modules.chests.addChests(defId, this.commandTime, 1,
                    new DynamicObject(new int[] {45453214}, new object[] {true}, new int[] { }, new double[] { }));
                Array res = this.modules.chests.openChest(defId, this.commandTime);
                object _g = res.__get(0);
                // Only the first reward is inspected. Its kind is taken from the name of its first
                // field, so this relies on each reward object carrying exactly one kind key first.
                switch (Runtime.toString(Reflect.fields(_g).__get(0))) {
                    case "baseResource": {
                        break;
                    }
                    case "hero": {
                        break;
                    }
                    case "heroAbilityCard": {
                        break;
                    }
                    case "heroBoostConsumable": {
                        object card = Runtime.getField(_g, "heroBoostConsumable", 1380487884, true);
                        object _this = Runtime.getField(this.storage.data, "self", 1280347020, true);
                        object _this1 = (_this != null) ? Runtime.getField(_this, "heroes", 138740456, true) : null;
                        object _g1 = null;
                        if (_this1 != null) {
                            _g1 = _this1;
                        }
                        else {
                            // A missing heroes map throws, but the chest has already been added
                            // and opened at this point.
                            throw HaxeException.wrap(
                                "Value is null! (at src/evtedor/modules/tutorial/CommandsOverride.hx:31: characters 18-49)");
                        }

                        object obj = _g1;
                        if (Reflect.fields(obj).length <= 0) {
                            throw HaxeException.wrap("Куда делись все герои?");
                        }

                        // Computes the boost cost of this card for every owned hero and keeps the
                        // largest. For example, costs of 40, 75 and 60 grant 75 bucks. The empty
                        // array passed as the third argument to calculateHeroBoost is the same for
                        // every hero.
                        int maxBoostCost = 0;
                        int _g11 = 0;
                        Array _g2 = DynamicObjectImpl.orderedKeys(obj);
                        while (_g11 < _g2.length) {
                            object boostedHeroData = Reflect.field(obj, Runtime.toString(_g2.__get(_g11++)));
                            object boostResult = this.modules.heroBoost.calculateHeroBoost(
                                (int) Runtime.getField_f(boostedHeroData, "heroId", 138734197, true),
                                DynamicObjectImpl.make(Runtime.toString(Runtime.getField(card, "defId", 1461859584, true)),
                                    (int) Runtime.getField_f(card, "count", 1248019663, true)), new Array(new object[] { })
                            );
                            if (maxBoostCost < (int) Runtime.getField_f(boostResult, "cost", 1103412813, true)) {
                                maxBoostCost = (int) Runtime.getField_f(boostResult, "cost", 1103412813, true);
                            }
                        }

                        // Granted once, after the loop, with reason Tutorial. When no hero yields
                        // a positive cost, 0 bucks is added.
                        this.modules.player.addOneResource("bucks", maxBoostCost, ResourceChangeReason.Tutorial);
                        break;
                    }
                    case "heroPart": {
                        break;
                    }
                    case "lotteryReward": {
                        break;
                    }
                    // An unrecognised reward kind throws only after the chest has already been
                    // opened.
                    default: {
                        throw HaxeException.wrap("invalid choice");
                    }
                }

                return res;
            }
        }


        public virtual void skipTutorStage() {
        }


        /// <summary>
        /// Pure delegation that adds commandTime as the timestamp and returns doBoost's result as
        /// is.
        /// </summary>
        public virtual object boostHeroTutor(int heroId, object consumables, Array heroes, bool spendReal) {
            return this.modules.heroBoost.doBoost(heroId, consumables, heroes, this.commandTime, spendReal);
        }


        /// <summary>
        /// Snapshots the real resource, finishes the map item instantly, then writes the snapshot
        /// back, so any real spent by the instant finish is undone. Example: with real at 50 and a
        /// finish that charges 20, the value drops to 30 and is then reset to 50. If real was
        /// missing, 0 is written.
        /// </summary>
        public virtual void sniperTowerSpeedUp(int itemId) {
            object _this = Runtime.getField(this.storage.data, "self", 1280347020, true);
            object _this1 = (_this != null) ? Runtime.getField(_this, "player", 934865761, true) : null;
            object _this2 = (_this1 != null) ? Runtime.getField(_this1, "resources", 967890917, true) : null;
            object souls = (_this2 != null) ? Reflect.field(_this2, "real") : null;
            this.modules.map.finishCreateItem(this.commandTime, itemId, true);
            this.storage._set(new Array(new string[] {"self", "player", "resources", "real"}),
                (object) ((souls != null)
                    ? Runtime.toInt(souls)
                    : 0));
        }


        /// <summary>
        /// Ignores the requested chest kind and always adds and opens a tutorChestFirst chest. It
        /// deletes self/chests/defId first so the chest the caller named disappears from stock, and
        /// returns the rewards of the fixed chest.
        /// </summary>
        public virtual Array openTutorChest(string defId) {
            this.modules.chests.addChests("tutorChestFirst", this.commandTime, 1,
                new DynamicObject(new int[] {45453214}, new object[] {true}, new int[] { }, new double[] { }));
            this.storage._delete(new Array(new string[] {"self", "chests", defId}));
            return this.modules.chests.openChest("tutorChestFirst", this.commandTime);
        }


        /// <summary>
        /// Same add-then-open sequence as openTutorBoostChest, without any reward inspection or
        /// compensation.
        /// </summary>
        public virtual Array openTutorDefenseChest(string defId) {
            this.modules.chests.addChests(defId, this.commandTime, 1,
                new DynamicObject(new int[] {45453214}, new object[] {true}, new int[] { }, new double[] { }));
            return this.modules.chests.openChest(defId, this.commandTime);
        }


        /// <summary>
        /// Creates the hero's map place, then records its item id, commandTime and the current
        /// map's id under self/heroes/heroId.
        /// </summary>
        public virtual void placeHeroDone(int heroId, int x, int y) {
            int mapItemId = this.modules.map.createHeroPlace(this.commandTime, heroId, x, y);
            this.storage._set(
                new Array(new string[] {"self", "heroes", Std.@string((object) (heroId)), "mapItemId"})
                , (object) (mapItemId));
            this.storage._set(
                new Array(new string[] {"self", "heroes", Std.@string((object) (heroId)), "placeTime"})
                , (object) (this.commandTime));
            DataStorage curMap = this.storage;
            // A missing map id throws only after mapItemId and placeTime have already been written
            // for this hero.
            Array path = new Array(new string[] {"self", "heroes", Std.@string((object) (heroId)), "mapId"});
            object _this = Runtime.getField(this.storage.data, "map", 5442204, true);
            string _g = ((_this != null) ? Runtime.toString(Runtime.getField(_this, "id", 23515, true)) : null);
            string _g1 = null;
            if (_g != null) {
                _g1 = _g;
            }
            else {
                throw HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/tutorial/CommandsOverride.hx:82: characters 48-74)");
            }

            curMap._set(path, (object) _g1);
        }


        public virtual void fuseHero(int heroId, bool spendReal) {
            // Forwards to doFuse with true fixed as the second argument and the caller's spendReal
            // as the third.
            this.modules.heroFuse.doFuse(heroId, true, spendReal);
        }


        /// <summary>
        /// Ends the tutorial. It records the session it ended in, claims every open zone cell for
        /// the player, and turns a random subset of NPC-owned zones into NPC spawn points. Finally
        /// it reports the player's resources through reportTutorialEndResources.
        /// </summary>
        public virtual void finalizeTutor() {
            object _this = Runtime.getField(this.storage.data, "self", 1280347020, true);
            object _this1 = (_this != null) ? (object) Runtime.getField_f(_this, "sessionNumber", 294139583, true) : null;
            // Copies the current sessionNumber into tutorDoneSessionNumber, writing 0 if
            // sessionNumber is missing.
            this.storage._set(new Array(new string[] {"self", "tutorDoneSessionNumber"}),
                (object) ((_this1 != null)
                    ? Runtime.toInt(_this1)
                    : 0));
            object _this2 = Runtime.getField(this.storage.data, "self", 1280347020, true);
            string _g = ((_this2 != null) ? Runtime.toString(Runtime.getField(_this2, "userId", 1106197254, true)) : null);
            string _g1 = null;
            if (_g != null) {
                _g1 = _g;
            }
            else {
                throw HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/tutorial/CommandsOverride.hx:94: characters 22-53)");
            }

            // A missing userId throws here, after tutorDoneSessionNumber has been written but
            // before any cell is touched.
            string playerId = _g1;
            Array spawnableZoneIds = new Array(new object[] { });
            object _this3 = Runtime.getField(this.storage.data, "self", 1280347020, true);
            object _this4 = (_this3 != null) ? Runtime.getField(_this3, "globalMap", 1487753465, true) : null;
            object _this5 = (_this4 != null) ? Runtime.getField(_this4, "openCells", 921025639, true) : null;
            object _g2 = null;
            if (_this5 != null) {
                _g2 = _this5;
            }
            else {
                throw HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/tutorial/CommandsOverride.hx:96: characters 25-69)");
            }

            // Walks open cells in orderedKeys order. Every cell whose definition has type zone is
            // stamped with playerId and commandTime. A cell with no definition throws midway,
            // leaving the cells handled before it already claimed.
            int _g11 = 0;
            Array _g21 = DynamicObjectImpl.orderedKeys(_g2);
            while (_g11 < _g21.length) {
                string cellId = Runtime.toString(_g21.__get(_g11));
                ++_g11;
                Reflect.field(_g2, cellId);
                object mapCellDef = this.defs._get(new Array(new string[] {"globalMap", "cells", cellId}));
                if (mapCellDef != null) {
                }
                else {
                    throw HaxeException.wrap(
                        "Value is null! (at src/evtedor/modules/tutorial/CommandsOverride.hx:99: characters 27-65)");
                }

                if (Runtime.toString(Runtime.getField(mapCellDef, "type", 1292432058, true)) == "zone") {
                    this.storage._set(
                        new Array(new string[] {"self", "globalMap", "openCells", cellId, "playerId"})
                        , (object) (playerId));
                    this.storage._set(
                        new Array(new string[] {"self", "globalMap", "openCells", cellId, "takeoverTime"})
                        , (object) (this.commandTime));
                    string _g3 = Runtime.toString(Runtime.getField(mapCellDef, "owner", 947296307, true));
                    // Only zones whose definition owner is npc become spawn candidates.
                    // Player-owned zones and zones with any other owner are claimed but not
                    // spawned on.
                    if (_g3 != null) {
                        switch (_g3) {
                            case "npc": {
                                spawnableZoneIds.push(cellId);
                                break;
                            }
                            case "player": {
                                break;
                            }
                        }
                    }
                }
            }

            // Caps the spawn count at the number of candidates. Example: 5 NPC zones with
            // maxBaseSpawnAfterTutor 3 spawns 3, while 2 zones with the same limit spawns only 2.
            int spawnPointsToActivate = Runtime.toInt(
                this.defs._get(new Array(new string[] {"commonVariables", "maxBaseSpawnAfterTutor"})));
            if (spawnableZoneIds.length < spawnPointsToActivate) {
                spawnPointsToActivate = spawnableZoneIds.length;
            }

            // Diagnostic trace of the candidate count and the capped spawn count. The trailing
            // DynamicObject carries the position info that Log.trace expects.
            Log.trace.__hx_invoke2_o(0.0, Runtime.concat("spawn zones : ", Runtime.toString(spawnableZoneIds.length)), 0.0,
                new DynamicObject(new int[] {302979532, 1547539107, 1648581351},
                    new object[] {"finalizeTutor", "evtedor.modules.tutorial.CommandsOverride", "CommandsOverride.hx"},
                    new int[] {1981972957}, new double[] {115.0}));
            Log.trace.__hx_invoke2_o(0.0, Runtime.concat("count to spawn : ", Runtime.toString(spawnPointsToActivate)),
                0.0, new DynamicObject(new int[] {302979532, 1547539107, 1648581351},
                    new object[] {"finalizeTutor", "evtedor.modules.tutorial.CommandsOverride", "CommandsOverride.hx"},
                    new int[] {1981972957}, new double[] {116.0}));
            // Each pass picks one candidate by truncating random() times the remaining count to an
            // int. For example, 0.7 with 4 left gives index 2. The picked id is then removed, so
            // no zone is chosen twice.
            int _g12 = 0;
            int _g4 = spawnPointsToActivate;
            while (_g12 < _g4) {
                ++_g12;
                int _g41 = spawnableZoneIds.length;
                string spawnZoneId = Runtime.toString(
                    spawnableZoneIds.__get((int) (this.modules.random.random() * _g41)));
                spawnableZoneIds.@remove(spawnZoneId);
                object mapCellDef1 = this.defs._get(new Array(new string[] {"globalMap", "cells", spawnZoneId}));
                if (mapCellDef1 != null) {
                }
                else {
                    throw HaxeException.wrap(
                        "Value is null! (at src/evtedor/modules/tutorial/CommandsOverride.hx:124: characters 27-67)");
                }

                // The new cell state starts with just the zone id. After setNpcMapState is given
                // it, along with the definition and npcRating (0 when missing), it becomes the
                // cell's whole openCells entry, replacing the playerId and takeoverTime written
                // above.
                object mapState = new DynamicObject(new int[] {75664925}, new object[] {spawnZoneId},
                    new int[] { }, new double[] { });
                object _this6 = Runtime.getField(this.storage.data, "self", 1280347020, true);
                object _this7 = (_this6 != null) ? Runtime.getField(_this6, "player", 934865761, true) : null;
                object _this8 = (_this7 != null) ? Runtime.getField(_this7, "npcRating", 783851742, true) : null;
                this.modules.globalMap.setNpcMapState(this.commandTime, mapState, mapCellDef1,
                    (_this8 != null)
                        ? Runtime.toInt(_this8)
                        : 0);
                this.storage._set(
                    new Array(new string[] {"self", "globalMap", "openCells", spawnZoneId})
                    , (object) (mapState));
            }

            // Runs last, so the report sees resources after every change made by this command.
            this.reportTutorialEndResources();
        }


        /// <summary>
        /// Builds a resource-change stat with reason Tutorial and records every current resource as
        /// received, so the stat holds totals rather than deltas. If the stat's params pass
        /// StatUtils.checkParams, it is converted and queued as a client event on the current
        /// transaction.
        /// </summary>
        public virtual void reportTutorialEndResources() {
            object resourceChangeStat = this.modules.player.createResourceChangeStat(ResourceChangeReason.Tutorial);
            object _this = Runtime.getField(this.storage.data, "self", 1280347020, true);
            object _this1 = (_this != null) ? Runtime.getField(_this, "player", 934865761, true) : null;
            object _this2 = (_this1 != null) ? Runtime.getField(_this1, "resources", 967890917, true) : null;
            object _g = null;
            if (_this2 != null) {
                _g = _this2;
            }
            else {
                throw HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/tutorial/CommandsOverride.hx:136: characters 31-72)");
            }

            int _g1 = 0;
            Array _g2 = DynamicObjectImpl.orderedKeys(_g);
            // Iterates in orderedKeys order. A missing resources map throws before anything is
            // recorded or queued.
            while (_g1 < _g2.length) {
                string resourceName = Runtime.toString(_g2.__get(_g1));
                ++_g1;
                evtedor.modules.stats._ResourceChangeStat.ResourceChangeStat_Impl_.receiveResource(resourceChangeStat,
                    resourceName, Runtime.toInt(Reflect.field(_g, resourceName)));
            }

            TransactionManager transaction = this.modules.transaction;
            if (StatUtils.checkParams(
                Runtime.getField(resourceChangeStat, "params", 1836776262, true))) {
                Array sendingDatas =
                    evtedor.scientificRevenue.ScientificRevenueConverter.convertPlayerStat(resourceChangeStat);
                if (sendingDatas.length >= 0) {
                    // The event joins transaction.changes, so it goes out with the rest of this
                    // transaction's changes rather than on its own.
                    transaction.changes.push(
                        Change.ClientEvent(ClientEvent.ScientificRevenueDataChanged(sendingDatas)));
                }
            }
        }


        /// <summary>
        /// Recruits units into every squad, then for each training ground restarts any running
        /// training from commandTime. It also resets the death timer of each squad hero that has
        /// one.
        /// </summary>
        public virtual void strengthenSquadsTutor(bool spendReal, bool instant) {
            evtedor.modules.tutorial.CommandsOverride _gthis = this;
            // Recruiting runs first, so the squad and unit data read below already reflects it.
            // instant maps to InstantType.ForReal, otherwise None.
            this.modules.units.recruitUnitsToAllSquads(spendReal,
                instant ? InstantType.ForReal : InstantType.None, this.commandTime);
            object _this = Runtime.getField(this.storage.data, "map", 5442204, true);
            object _this1 = (_this != null) ? Runtime.getField(_this, "items", 1108126720, true) : null;
            object _g = null;
            if (_this1 != null) {
                _g = _this1;
            }
            else {
                throw HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/tutorial/CommandsOverride.hx:145: characters 24-53)");
            }

            int _g1 = 0;
            Array _g2 = DynamicObjectImpl.orderedKeys(_g);
            while (_g1 < _g2.length) {
                string key = Runtime.toString(_g2.__get(_g1));
                ++_g1;
                // Only map items that cast to TrainingGround are processed. The same key indexes
                // both map/items and self/squads, so a training ground and its squad share an id.
                object mapItem = CastTools.as_TrainingGround(Reflect.field(_g, key));
                if (mapItem != null) {
                    // Only grounds already in the training state are restarted. Their squad must
                    // have units, or the command throws.
                    if (Runtime.toString(
                            Runtime.getField(Runtime.getField(mapItem, "state", 67859985, true), "stateId", 912399436,
                                true)) == "training") {
                        object _this2 = Runtime.getField(this.storage.data, "self", 1280347020, true);
                        object _this3 = (_this2 != null) ? Runtime.getField(_this2, "squads", 1492251769, true) : null;
                        object _this4 = (_this3 != null) ? Reflect.field(_this3, key) : null;
                        object _this5 = (_this4 != null) ? Runtime.getField(_this4, "units", 652700015, true) : null;
                        object _g3 = null;
                        if (_this5 != null) {
                            _g3 = _this5;
                        }
                        else {
                            throw HaxeException.wrap(
                                "Value is null! (at src/evtedor/modules/tutorial/CommandsOverride.hx:151: characters 39-82)");
                        }

                        object squadUnit = _g3;
                        object _this6 = Runtime.getField(this.storage.data, "self", 1280347020, true);
                        object _this7 = (_this6 != null) ? Runtime.getField(_this6, "units", 652700015, true) : null;
                        object _this8 = (_this7 != null)
                            ? Reflect.field(_this7,
                                Runtime.toString(Runtime.getField(squadUnit, "defId", 1461859584, true)))
                            : null;
                        object ourUnit = ((_this8 != null) ? _this8 : null);
                        object _this9 = this.defs._get(new Array(new string[] {
                            "units",
                            Runtime.toString(Runtime.getField(squadUnit, "defId", 1461859584, true))
                        }));
                        if (_this9 != null) {
                        }
                        else {
                            throw HaxeException.wrap(
                                "Value is null! (at src/evtedor/modules/tutorial/CommandsOverride.hx:153: characters 35-76)");
                        }

                        object unitLevelDef = Runtime.getField(_this9, "levels", 609205871, true);
                        // The unit's level comes from the player's own units entry, or 0 when the
                        // player has none. That level indexes the definition's levels array
                        // directly.
                        object unitDef = ((Array) unitLevelDef).__get((ourUnit != null)
                            ? ((int) Runtime.getField_f(ourUnit, "level", 1919096196, true))
                            : 0);
                        // Example: commandTime 1000 with trainDuration 300 gives a finish time of
                        // 1300.
                        double finishTime = this.commandTime +
                                            Runtime.getField_f(unitDef, "trainDuration", 658794300, true);
                        // Replaces the ground's state with stateId training plus two numeric
                        // fields holding commandTime and finishTime.
                        object state = new DynamicObject(new int[] {912399436}, new object[] {"training"},
                            new int[] {99632527, 790726024}, new double[] {this.commandTime, finishTime});
                        this.storage._set(
                            new Array(new string[] {"map", "items", key, "state"})
                            , (object) (state));
                    }

                    // Checked for every training ground, whether or not it was training. Squads
                    // without a heroId are skipped.
                    object _this10 = Runtime.getField(this.storage.data, "self", 1280347020, true);
                    object _this11 = (_this10 != null) ? Runtime.getField(_this10, "squads", 1492251769, true) : null;
                    object _this12 = (_this11 != null) ? Reflect.field(_this11, key) : null;
                    object _g4 = (_this12 != null)
                        ? Runtime.getField(_this12, "heroId", 138734197, true)
                        : null;
                    if (_g4 != null) {
                        int squadHeroId = Runtime.toInt(_g4);
                        object _this13 = Runtime.getField(_gthis.storage.data, "self", 1280347020, true);
                        object _this14 = (_this13 != null) ? Runtime.getField(_this13, "heroes", 138740456, true) : null;
                        object _this15 = (_this14 != null)
                            ? Reflect.field(_this14, Std.@string((object) (squadHeroId)))
                            : null;
                        // Only a hero whose deathEndTime is already set gets it moved to
                        // commandTime plus 60000. Heroes without one are left alone.
                        if (((_this15 != null)
                                ? Runtime.getField(_this15, "deathEndTime", 823340212, true)
                                : null) != null) {
                            _gthis.storage._set(new Array(new string[] {
                                "self", "heroes", Std.@string((object) (squadHeroId)), "deathEndTime"
                            }), (object) (_gthis.commandTime + 60000));
                        }
                    }
                }
            }
        }


        public virtual object battleEndTutor(int duration) {
            // Pure delegation that adds commandTime to the duration and returns endBattle's
            // result.
            return this.modules.battle.endBattle(this.commandTime, duration);
        }


        /// <summary>
        /// Snapshots the real resource, recruits without instant completion, then speeds the
        /// training up with real. Writing the snapshot back undoes any real spent along the way,
        /// and 0 is written if real was missing.
        /// </summary>
        public virtual void recruitUnitsTutor(int groundId, string unitId, bool spendReal) {
            object _this = Runtime.getField(this.storage.data, "self", 1280347020, true);
            object _this1 = (_this != null) ? Runtime.getField(_this, "player", 934865761, true) : null;
            object _this2 = (_this1 != null) ? Runtime.getField(_this1, "resources", 967890917, true) : null;
            object souls = (_this2 != null) ? Reflect.field(_this2, "real") : null;
            this.modules.units.recruitUnits(groundId, unitId, spendReal, InstantType.None, this.commandTime);
            this.modules.units.speedUpTraining(groundId, this.commandTime, InstantType.ForReal);
            this.storage._set(new Array(new string[] {"self", "player", "resources", "real"}),
                (object) ((souls != null)
                    ? Runtime.toInt(souls)
                    : 0));
        }


        /// <summary>
        /// Adds up the recruit cost of the current unit for every training ground's squad. It then
        /// grants that total minus the player's current resources, as ResourceTools.sub computes
        /// it, with reason Tutorial.
        /// </summary>
        public virtual void getResourcesForStrengthenSquad() {
            object _this = Runtime.getField(this.storage.data, "map", 5442204, true);
            object _this1 = (_this != null) ? Runtime.getField(_this, "items", 1108126720, true) : null;
            object _g = null;
            if (_this1 != null) {
                _g = _this1;
            }
            else {
                throw HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/tutorial/CommandsOverride.hx:184: characters 24-53)");
            }

            object resourcesCost = new DynamicObject(new int[] { }, new object[] { }, new int[] { }, new double[] { });
            int _g1 = 0;
            Array _g2 = DynamicObjectImpl.orderedKeys(_g);
            while (_g1 < _g2.length) {
                string key = Runtime.toString(_g2.__get(_g1));
                ++_g1;
                object mapItem = CastTools.as_TrainingGround(Reflect.field(_g, key));
                if (mapItem != null) {
                    object _this2 = Runtime.getField(this.storage.data, "self", 1280347020, true);
                    object _this3 = (_this2 != null) ? Runtime.getField(_this2, "squads", 1492251769, true) : null;
                    object _this4 = (_this3 != null) ? Reflect.field(_this3, key) : null;
                    object _this5 = (_this4 != null) ? Runtime.getField(_this4, "units", 652700015, true) : null;
                    object _g3 = null;
                    if (_this5 != null) {
                        _g3 = _this5;
                    }
                    else {
                        throw HaxeException.wrap(
                            "Value is null! (at src/evtedor/modules/tutorial/CommandsOverride.hx:189: characters 37-80)");
                    }

                    object squadUnit = _g3;
                    // Costs are merged across grounds with ResourceTools.add, and
                    // calculateUnitRecruit is called with false as its last argument. A squad
                    // without units throws.
                    resourcesCost = ResourceTools.@add(resourcesCost,
                        Runtime.getField(this.modules.units.calculateUnitRecruit(mapItem,
                                Runtime.toString(Runtime.getField(squadUnit, "defId", 1461859584, true)), false), "cost",
                            1103412813, true));
                }
            }

            object _this6 = Runtime.getField(this.storage.data, "self", 1280347020, true);
            object _this7 = (_this6 != null) ? Runtime.getField(_this6, "player", 934865761, true) : null;
            object _this8 = (_this7 != null) ? Runtime.getField(_this7, "resources", 967890917, true) : null;
            object _g4 = null;
            if (_this8 != null) {
                _g4 = _this8;
            }
            else {
                throw HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/tutorial/CommandsOverride.hx:195: characters 31-72)");
            }

            // Subtracts the current stock before granting, so the grant covers what the summed
            // cost exceeds the stock by, rather than the full cost.
            resourcesCost = ResourceTools.sub(resourcesCost, _g4);
            this.modules.player.addResources(resourcesCost, ResourceChangeReason.Tutorial);
        }


        public virtual void giveResourcesForCraftTutorial() {
            // Delegates to the tutorial module's resources helper with no arguments, so no
            // commandTime is passed on.
            this.modules.tutorial.resourcesHelper.AddCraftingResources();
        }


        public virtual void checkStateForClanWarTutorial() {
            // Delegates to the tutorial module and adds nothing of its own.
            this.modules.tutorial.checkStateForClanWar();
        }


        public virtual void recoverNpcChainsSquads(string eventId, bool spendReal) {
            // Delegates to npcChain, passing commandTime along.
            this.modules.npcChain.recoverSquads(eventId, spendReal, this.commandTime);
        }


        /// <summary>
        /// Grants the skillSlotCost resources and an amount of real equal to the first
        /// skillChangeCosts entry, both with reason Tutorial. It then returns the helper's result
        /// for commandTime.
        /// </summary>
        public virtual int getHeroesForSkillsTutorial() {
            object skillChangeCost = this.defs._get(new Array(new string[] {"skillSlotsSettings", "skillSlotCost"}));
            int resourceAmount = Runtime.toInt(((Array) this.defs._get(
                new Array(new string[] {"skillSlotsSettings", "skillChangeCosts"}))).__get(0));
            this.modules.player.addResources(skillChangeCost, ResourceChangeReason.Tutorial);
            this.modules.player.addOneResource("real", resourceAmount, ResourceChangeReason.Tutorial);
            return this.modules.tutorial.resourcesHelper.getHeroesForSkillsTutorial(this.commandTime);
        }


        /// <summary>
        /// commandTime is the only numeric field. Every other hash is handed to the base class.
        /// </summary>
        public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
            switch (hash) {
                case 1784507128: {
                    this.commandTime = value;
                    return value;
                }
                default: {
                    return base.__hx_setField_f(field, hash, value, handleProperties);
                }
            }
        }


        public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
            switch (hash) {
                case 2012930631: {
                    this.modules = ((Modules) (value) );
                    return value;
                }
                case 1114002190: {
                    this.defs = ((DefStorage) (value) );
                    return value;
                }
                case 1151917883: {
                    this.storage = ((DataStorage) (value) );
                    return value;
                }
                case 1784507128: {
                    this.commandTime = global::haxe.lang.Runtime.toDouble(value);
                    return value;
                }
                default: {
                    return base.__hx_setField(field, hash, value, handleProperties);
                }
            }
        }


        /// <summary>
        /// Data fields return their values. Method names return a Closure bound to this, so a
        /// caller can hold a handler and invoke it later through __hx_invokeField.
        /// </summary>
        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck,
            bool handleProperties) {
            switch (hash) {
                case 2012930631: {
                    return this.modules;
                }
                case 1114002190: {
                    return this.defs;
                }
                case 1151917883: {
                    return this.storage;
                }
                case 1228608107: {
                    return new Closure(this, "getHeroesForSkillsTutorial", 1228608107);
                }
                case 1858109352: {
                    return new Closure(this, "recoverNpcChainsSquads", 1858109352);
                }
                case 1655698992: {
                    return new Closure(this, "checkStateForClanWarTutorial", 1655698992);
                }
                case 161112969: {
                    return new Closure(this, "giveResourcesForCraftTutorial", 161112969);
                }
                case 1131072630: {
                    return new Closure(this, "getResourcesForStrengthenSquad", 1131072630);
                }
                case 1654173989: {
                    return new Closure(this, "recruitUnitsTutor", 1654173989);
                }
                case 1817293619: {
                    return new Closure(this, "battleEndTutor", 1817293619);
                }
                case 533820275: {
                    return new Closure(this, "strengthenSquadsTutor", 533820275);
                }
                case 240938012: {
                    return new Closure(this, "reportTutorialEndResources", 240938012);
                }
                case 1344648504: {
                    return new Closure(this, "finalizeTutor", 1344648504);
                }
                case 500185147: {
                    return new Closure(this, "fuseHero", 500185147);
                }
                case 1424173443: {
                    return new Closure(this, "placeHeroDone", 1424173443);
                }
                case 1486799565: {
                    return new Closure(this, "openTutorDefenseChest", 1486799565);
                }
                case 511189909: {
                    return new Closure(this, "openTutorChest", 511189909);
                }
                case 2082586504: {
                    return new Closure(this, "sniperTowerSpeedUp", 2082586504);
                }
                case 1120465337: {
                    return new Closure(this, "boostHeroTutor", 1120465337);
                }
                case 326782599: {
                    return new Closure(this, "skipTutorStage", 326782599);
                }
                case 411153226: {
                    return new Closure(this, "openTutorBoostChest", 411153226);
                }
                case 1784507128: {
                    return this.commandTime;
                }
                default: {
                    return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
                }
            }
        }


        public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
            switch (hash) {
                case 1784507128: {
                    return this.commandTime;
                }
                default: {
                    return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
                }
            }
        }


        /// <summary>
        /// Arguments are converted positionally from dynargs. Handlers with a result return it
        /// directly, while void handlers break out and the method returns null.
        /// </summary>
        public override object __hx_invokeField(string field, int hash, object[] dynargs) {
            switch (hash) {
                case 1228608107: {
                    return this.getHeroesForSkillsTutorial();
                }
                case 1858109352: {
                    this.recoverNpcChainsSquads(Runtime.toString(dynargs[0]), Runtime.toBool(dynargs[1]));
                    break;
                }
                case 1655698992: {
                    this.checkStateForClanWarTutorial();
                    break;
                }
                case 161112969: {
                    this.giveResourcesForCraftTutorial();
                    break;
                }
                case 1131072630: {
                    this.getResourcesForStrengthenSquad();
                    break;
                }
                case 1654173989: {
                    this.recruitUnitsTutor(Runtime.toInt(dynargs[0]), Runtime.toString(dynargs[1]),
                        Runtime.toBool(dynargs[2]));
                    break;
                }
                case 1817293619: {
                    return this.battleEndTutor(Runtime.toInt(dynargs[0]));
                }
                case 533820275: {
                    this.strengthenSquadsTutor(Runtime.toBool(dynargs[0]), Runtime.toBool(dynargs[1]));
                    break;
                }
                case 240938012: {
                    this.reportTutorialEndResources();
                    break;
                }
                case 1344648504: {
                    this.finalizeTutor();
                    break;
                }
                case 500185147: {
                    this.fuseHero(Runtime.toInt(dynargs[0]), Runtime.toBool(dynargs[1]));
                    break;
                }
                case 1424173443: {
                    this.placeHeroDone(Runtime.toInt(dynargs[0]), Runtime.toInt(dynargs[1]), Runtime.toInt(dynargs[2]));
                    break;
                }
                case 1486799565: {
                    return this.openTutorDefenseChest(Runtime.toString(dynargs[0]));
                }
                case 511189909: {
                    return this.openTutorChest(Runtime.toString(dynargs[0]));
                }
                case 2082586504: {
                    this.sniperTowerSpeedUp(Runtime.toInt(dynargs[0]));
                    break;
                }
                case 1120465337: {
                    return this.boostHeroTutor(Runtime.toInt(dynargs[0]), dynargs[1], ((Array) (dynargs[2]) ),
                        Runtime.toBool(dynargs[3]));
                }
                case 326782599: {
                    this.skipTutorStage();
                    break;
                }
                case 411153226: {
                    return this.openTutorBoostChest(Runtime.toString(dynargs[0]));
                }
                default: {
                    return base.__hx_invokeField(field, hash, dynargs);
                }
            }

            return null;
        }


        /// <summary>
        /// Lists only the four data fields, not the handlers, and appends them before the base
        /// class's fields.
        /// </summary>
        public override void __hx_getFields(Array baseArr) {
            baseArr.push("modules");
            baseArr.push("defs");
            baseArr.push("storage");
            baseArr.push("commandTime");
            base.__hx_getFields(baseArr);
        }


        /// <summary>
        /// The timestamp every handler writes into state and passes on to modules. It stays 0 until
        /// it is set reflectively.
        /// </summary>
        public double commandTime;
        public DataStorage storage;
        public DefStorage defs;
        public Modules modules;
    }
}
