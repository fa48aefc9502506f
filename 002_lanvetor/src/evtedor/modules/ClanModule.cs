/*
 * Keeps the player's clan state in the shared DataStorage under the "self" branch. That state
 * covers join cooldowns, the deserter rejoin time, the clan role, the last clan war id, and the
 * per-attack clan war squads with their hero and units. applyClanJoin copies a clan record into
 * storage and seeds clan perk trees through the clanPerks module. It then runs every
 * joinClanSignal listener and queues a client event and a JoinClan command event. Clan war squad
 * editing goes through setClanWarHero and removeClanWarHero, plus calculateClanWarUnitRecruit,
 * which prices a swap that setClanWarUnits then charges and refunds through the player module.
 * Clan levels come from a provider built lazily from the "clanLevels" defs, and the __hx_*
 * overrides expose fields and methods to the runtime's dynamic access by name hash.
 */
namespace evtedor.modules {
    /// <summary>
    /// The class serves as its own LevelProvider: getLevel forwards to the lazily built provider,
    /// so the clan module can be passed wherever a level provider is expected.
    /// </summary>
    public class ClanModule : global::haxe.lang.HxObject, global::haxe.lang.IHxObject, global::evtedor.modules.player.LevelProvider {
        
        /// <summary>
        /// This constructor leaves every field null, including the listener arrays and the
        /// calculator. An instance made this way needs its fields set before applyClanJoin or
        /// getLevel can run.
        /// </summary>
        public ClanModule(global::haxe.lang.EmptyObject empty) {
            unchecked {
            }
        }
        
        
        public ClanModule(global::evtedor.Context ctx) {
            unchecked {
                global::evtedor.modules.ClanModule.__hx_ctor_evtedor_modules_ClanModule(this, ctx);
            }
        }
        
        
        /// <summary>
        /// The order matters: context must be assigned before the calculator line, which reads
        /// context.modules.perks.idsProvider. The perks module must already exist on the context
        /// when ClanModule is built, otherwise that line dereferences null.
        /// </summary>
        protected static void __hx_ctor_evtedor_modules_ClanModule(global::evtedor.modules.ClanModule __hx_this, global::evtedor.Context ctx) {
            unchecked {
                global::haxe.root.Array clanHeroBoostConsumableAdded = null;
                clanHeroBoostConsumableAdded = new global::haxe.root.Array(new object[]{});
                __hx_this.clanHeroBoostConsumableAdded = clanHeroBoostConsumableAdded;
                global::haxe.root.Array joinClanSignal = null;
                joinClanSignal = new global::haxe.root.Array(new object[]{});
                __hx_this.joinClanSignal = joinClanSignal;
                __hx_this.context = ctx;
                __hx_this.clanResourceLimitsCalculator = new global::evtedor.modules.clan.ClanResourceLimitsCalculator(ctx.defs, __hx_this.context.modules.perks.idsProvider);
            }
        }
        
        
        /// <summary>
        /// Gives every method its data storage (context.storage), definitions (context.defs) and
        /// sibling modules (player, units, research, clanPerks, transaction, commandEvents).
        /// </summary>
        public global::evtedor.Context context;
        
        /// <summary>
        /// Stays null until the first getLevelProvider call. A provider assigned earlier, for
        /// example through __hx_setField, is kept and never replaced by the defs-based one.
        /// </summary>
        public global::evtedor.modules.player.LevelProvider levelProvider;
        
        /// <summary>
        /// Holds zero-argument functions that applyClanJoin invokes in array order after it has
        /// updated storage.
        /// </summary>
        public global::haxe.root.Array joinClanSignal;
        
        public global::haxe.root.Array clanHeroBoostConsumableAdded;
        
        /// <summary>
        /// Built once in the constructor from the defs and the perks ids provider. The shown
        /// methods never rebuild it.
        /// </summary>
        public global::evtedor.modules.clan.ClanResourceLimitsCalculator clanResourceLimitsCalculator;
        
        /// <summary>
        /// Builds the provider on first use and caches it, so the "clanLevels" definitions are read
        /// only once per instance.
        /// </summary>
        public virtual global::evtedor.modules.player.LevelProvider getLevelProvider() {
            unchecked {
                if (this.levelProvider == null) {
                    global::evtedor.modules.player.DefBasedLevelProvider _this = new global::evtedor.modules.player.DefBasedLevelProvider(((global::haxe.root.Array<object>) (this.context.defs._get(new global::haxe.root.Array(new object[]{"clanLevels"}))) ));
                    this.levelProvider = _this;
                }
                
                return this.levelProvider;
            }
        }
        
        
        /// <summary>
        /// Removes time-limited clan restrictions that have expired by the given time. In
        /// self.clanJoinCooldowns, each entry is keyed by player id and carries a "time". Entries
        /// whose time is less than or equal to the argument are deleted, and the whole map is
        /// deleted once no live entry remains. Example with {a:{time:100}, b:{time:300}}: a call at
        /// 200 deletes a and keeps the map. A call at 300 deletes both entries and then the map.
        /// </summary>
        public virtual void clearExpiredClanJoinCooldowns(double time) {
            unchecked {
                object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
                object cooldowns = self != null ? global::haxe.lang.Runtime.getField(self, "clanJoinCooldowns", 58590056, true) : null;
                if ((cooldowns != null)) {
                    object _g1 = ((object) (cooldowns) );
                    // Starts true so that an existing but empty cooldown map is also removed. Any
                    // entry that survives the loop sets it to false.
                    bool isEmpty = true;
                    {
                        int _g2 = 0;
                        // The key list is built once before the loop, and entries are deleted by
                        // storage path inside it.
                        global::haxe.root.Array _g3 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(_g1);
                        while (( _g2 < _g3.length )) {
                            string playerId = global::haxe.lang.Runtime.toString(_g3.__get(_g2));
                            _g2++;
                            if ((global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(_g1, playerId), "time", 1291635725, true) != null)) {
                                object value = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(_g1, playerId), "time", 1291635725, true);
                                double @__time;
                                if ((value != null)) {
                                    @__time = global::haxe.lang.Runtime.toDouble(((object) (value) ));
                                }
                                else {
                                    throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ClanModule.hx:200: characters 38-67)");
                                }
                                
                                // The test is inclusive, so a cooldown whose time equals the
                                // argument counts as expired.
                                if ((time >= @__time)) {
                                    this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "clanJoinCooldowns", playerId}));
                                }
                                else {
                                    isEmpty = false;
                                }
                                
                            }
                            else {
                                // An entry with no "time" field is never deleted here. It counts
                                // as live, so the map stays.
                                isEmpty = false;
                            }
                            
                        }
                        
                    }
                    
                    if (isEmpty) {
                        this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "clanJoinCooldowns"}));
                    }
                    
                }
                
                // self is read again from storage rather than reused, because the deletes above
                // may have changed the stored data.
                object self1 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
                object expireTime = self1 != null ? global::haxe.lang.Runtime.getField(self1, "deserterRejoinExpireTime", 469230507, true) : null;
                // The deserter rejoin marker uses the same inclusive rule: it is deleted when time
                // is at or past the stored expire time, and left alone when absent.
                if (((expireTime != null) && (time >= global::haxe.lang.Runtime.toDouble(((object) (expireTime) ))))) {
                    this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "deserterRejoinExpireTime"}));
                }
                
            }
        }
        
        
        /// <summary>
        /// Applies a clan record to the player's state. The steps are: perk trees, the last war id,
        /// the player's role (only when join is true), then listeners, and finally the queued
        /// events. join is also forwarded in the ClanCreated client event.
        /// </summary>
        public virtual void applyClanJoin(object clan, bool join) {
            unchecked {
                object clanPerksTrees = global::haxe.lang.Runtime.getField(clan, "perksTrees", 1478286160, true);
                // Perk grades are replayed through clanPerks.addInitialTree. This only writes
                // grades and does not clear trees already stored, so existing entries for other
                // packs remain.
                if ((clanPerksTrees != null)) {
                    this.context.modules.clanPerks.addInitialTree(clanPerksTrees);
                }
                
                // With war result info, the war id is stored as self.lastClanWarId. Without it,
                // the key is deleted, so an id from an earlier clan does not survive the join.
                if ((global::haxe.lang.Runtime.getField(clan, "lastWarResultInfo", 173649661, true) != null)) {
                    global::evtedor.core.DataStorage _g = this.context.storage;
                    object _g1 = global::haxe.lang.Runtime.getField(clan, "lastWarResultInfo", 173649661, true);
                    if ((_g1 == null)) {
                        throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ClanModule.hx:223: characters 53-82)");
                    }
                    
                    _g._set(new global::haxe.root.Array(new object[]{"self", "lastClanWarId"}), ((object) (global::haxe.lang.Runtime.getField_f(_g1, "warId", 1159953187, true)) ));
                }
                else {
                    this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "lastClanWarId"}));
                }
                
                // The player id comes from self.userId and is required. A missing self or userId
                // throws at this point, after the perk trees and lastClanWarId above have already
                // been written.
                object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
                string _g3;
                if ((self != null)) {
                    _g3 = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(self, "userId", 1106197254, true));
                }
                else {
                    _g3 = null;
                }
                
                string playerId1 = _g3;
                string @__playerId;
                if ((playerId1 != null)) {
                    @__playerId = playerId1;
                }
                else {
                    throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ClanModule.hx:227: characters 22-61)");
                }
                
                // The role is written only on a join. It is taken from clan.members keyed by the
                // player's id and defaults to "soldier" when the player is not listed. When join
                // is false, self.clanRole is left untouched.
                if (join) {
                    string _g4 = "soldier";
                    if (global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(clan, "members", 443559129, true), @__playerId)) {
                        object member = ((object) (global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(clan, "members", 443559129, true), @__playerId)) );
                        _g4 = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(member, "role", 1269754742, true));
                    }
                    
                    this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "clanRole"}), ((object) (_g4) ));
                }
                
                // Listeners run in array order with no arguments. One that throws stops the
                // remaining listeners, and both events below are then not queued.
                int i = 0;
                global::haxe.root.Array _g5 = this.joinClanSignal;
                while (( i < _g5.length )) {
                    global::haxe.lang.Function listener = ((global::haxe.lang.Function) (_g5.__get(i)) );
                    i++;
                    listener.__hx_invoke0_o();
                }
                
                // Both events are queued whether join is true or false. The client event carries
                // the whole clan record and the flag.
                this.context.modules.transaction.changes.push(global::evtedor.core.Change.ClientEvent(global::evtedor.client.ClientEvent.ClanCreated(clan, join)));
                this.context.modules.commandEvents.events.push(((object) (global::evtedor.Event.JoinClan) ));
            }
        }
        
        
        /// <summary>
        /// Valid attack ids are 0 up to this value minus one. setClanWarHero and setClanWarUnits
        /// both check against it.
        /// </summary>
        public virtual int getAttacksCountPerWar() {
            unchecked {
                return global::haxe.lang.Runtime.toInt(this.context.defs._get(new global::haxe.root.Array(new object[]{"clanWar", "maxAttacksCount"})));
            }
        }
        
        
        /// <summary>
        /// Assigns a hero to one squad slot of one clan war attack. It first validates the attack
        /// index and the squad, then removes the hero from every other undeployed slot, writes the
        /// new slot, and seeds default units when the slot has none.
        /// </summary>
        public virtual void setClanWarHero(int attackId, int squadId, int heroId) {
            unchecked {
                global::evtedor.modules.ClanModule _g = this;
                int attacksCountPerWar = this.getAttacksCountPerWar();
                // With maxAttacksCount 3, attack ids 0, 1 and 2 pass and 3 or -1 throws.
                if (((attackId < 0) || (attackId >= attacksCountPerWar))) {
                    throw global::haxe.lang.HaxeException.wrap("Неправильный номер атаки");
                }
                
                object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
                object squads = self != null ? global::haxe.lang.Runtime.getField(self, "squads", 1492251769, true) : null;
                // The squad id must exist in self.squads, where squads are keyed by the id's
                // string form, for example "2".
                if (((squads != null ? global::haxe.root.Reflect.field(squads, global::haxe.root.Std.@string(((object) (squadId) ))) : null) == null)) {
                    throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("Несуществующий отряд ", global::haxe.lang.Runtime.toString(((object) (squadId) ))));
                }
                
                object self1 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
                object squadsToAttacks = self1 != null ? global::haxe.lang.Runtime.getField(self1, "clanWarSquads", 414590219, true) : null;
                // Every attack and squad slot is scanned for the same hero. If any of those slots
                // is marked deployed, the method throws and nothing is written. Otherwise the
                // hero's id is deleted there, so after this call the hero sits in at most one
                // slot.
                if ((squadsToAttacks != null)) {
                    object _g1 = ((object) (squadsToAttacks) );
                    {
                        int _g2 = 0;
                        global::haxe.root.Array _g3 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(_g1);
                        while (( _g2 < _g3.length )) {
                            string visitedAttackId = global::haxe.lang.Runtime.toString(_g3.__get(_g2));
                            _g2++;
                            object visitedAttack = ((object) (global::haxe.root.Reflect.field(_g1, visitedAttackId)) );
                            {
                                int _g4 = 0;
                                global::haxe.root.Array _g5 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(visitedAttack);
                                while (( _g4 < _g5.length )) {
                                    string visitedSquadId = global::haxe.lang.Runtime.toString(_g5.__get(_g4));
                                    _g4++;
                                    object visitedHeroId = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(visitedAttack, visitedSquadId), "heroId", 138734197, true);
                                    if (((visitedHeroId != null) && (global::haxe.lang.Runtime.toInt(((object) (visitedHeroId) )) == heroId))) {
                                        object deployed = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(visitedAttack, visitedSquadId), "deployed", 10901062, true);
                                        if (((deployed != null) && global::haxe.lang.Runtime.toBool(((object) (deployed) )))) {
                                            throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Герой ", global::haxe.lang.Runtime.toString(((object) (heroId) ))), " уже был использован в отряде "), visitedSquadId), " для атаки "), visitedAttackId));
                                        }
                                        else {
                                            // The matching slot may be the target slot itself. Its
                                            // heroId is deleted here and written back at the set
                                            // below.
                                            _g.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "clanWarSquads", visitedAttackId, visitedSquadId, "heroId"}));
                                        }
                                        
                                    }
                                    
                                }
                                
                            }
                            
                        }
                        
                    }
                    
                }
                
                // Storage keys for attack and squad are the string forms of the ids, matching the
                // lookups used by the other squad methods.
                this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "clanWarSquads", global::haxe.root.Std.@string(((object) (attackId) )), global::haxe.root.Std.@string(((object) (squadId) )), "heroId"}), ((object) (heroId) ));
                object squad = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
                object squad1 = squad != null ? global::haxe.lang.Runtime.getField(squad, "clanWarSquads", 414590219, true) : null;
                object squad2 = squad1 != null ? global::haxe.root.Reflect.field(squad1, global::haxe.root.Std.@string(((object) (attackId) ))) : null;
                object squad3 = squad2 != null ? global::haxe.root.Reflect.field(squad2, global::haxe.root.Std.@string(((object) (squadId) ))) : null;
                object squad4 = squad3 != null ? global::haxe.lang.Runtime.getField(squad3, "units", 652700015, true) : null;
                // A slot without units gets a default: the unit def with the smallest required
                // space (from the units module) and a count of 0. calculateClanWarUnitRecruit then
                // finds a units object to compare against.
                if ((squad4 == null)) {
                    string unitDefId = this.context.modules.units.getUnitDefIdWithMinRequiredSpace();
                    this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "clanWarSquads", global::haxe.root.Std.@string(((object) (attackId) )), global::haxe.root.Std.@string(((object) (squadId) )), "units"}), ((object) (new global::haxe.lang.DynamicObject(new int[]{1461859584}, new object[]{unitDefId}, new int[]{1248019663}, new double[]{0})) ));
                }
                
            }
        }
        
        
        /// <summary>
        /// Deletes the hero's id from every clan war slot that is not deployed. A deployed slot
        /// keeps it, and an unknown hero or a missing clanWarSquads branch changes nothing and
        /// throws nothing.
        /// </summary>
        public virtual void removeClanWarHero(int heroId) {
            unchecked {
                global::evtedor.modules.ClanModule _g = this;
                object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
                object squadsToAttacks = self != null ? global::haxe.lang.Runtime.getField(self, "clanWarSquads", 414590219, true) : null;
                if ((squadsToAttacks != null)) {
                    object _g1 = ((object) (squadsToAttacks) );
                    {
                        int _g2 = 0;
                        global::haxe.root.Array _g3 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(_g1);
                        while (( _g2 < _g3.length )) {
                            string visitedAttackId = global::haxe.lang.Runtime.toString(_g3.__get(_g2));
                            _g2++;
                            object visitedAttack = ((object) (global::haxe.root.Reflect.field(_g1, visitedAttackId)) );
                            {
                                int _g4 = 0;
                                global::haxe.root.Array _g5 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(visitedAttack);
                                while (( _g4 < _g5.length )) {
                                    string visitedSquadId = global::haxe.lang.Runtime.toString(_g5.__get(_g4));
                                    _g4++;
                                    object visitedHeroId = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(visitedAttack, visitedSquadId), "heroId", 138734197, true);
                                    if (((visitedHeroId != null) && (global::haxe.lang.Runtime.toInt(((object) (visitedHeroId) )) == heroId))) {
                                        object deployed = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(visitedAttack, visitedSquadId), "deployed", 10901062, true);
                                        if (((deployed == null) || !(global::haxe.lang.Runtime.toBool(((object) (deployed) ))))) {
                                            _g.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "clanWarSquads", visitedAttackId, visitedSquadId, "heroId"}));
                                        }
                                        
                                    }
                                    
                                }
                                
                            }
                            
                        }
                        
                    }
                    
                }
                
            }
        }
        
        
        /// <summary>
        /// Prices filling a clan war slot with a unit type. It returns an object with "cost" and
        /// "count", plus "refund" when the slot's current units are to be replaced. The count is
        /// the capacity the units module derives from the squad's trainingGroundLevel for this
        /// unit. This method only reads storage; setClanWarUnits acts on its result.
        /// </summary>
        public virtual object calculateClanWarUnitRecruit(int attackId, int squadId, string unitId) {
            unchecked {
                global::evtedor.modules.ClanModule _g = this;
                object squad = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
                object squad1 = squad != null ? global::haxe.lang.Runtime.getField(squad, "squads", 1492251769, true) : null;
                object squad2 = squad1 != null ? global::haxe.root.Reflect.field(squad1, global::haxe.root.Std.@string(((object) (squadId) ))) : null;
                object _g1;
                if ((squad2 != null)) {
                    _g1 = ((object) (global::haxe.lang.Runtime.getField_f(squad2, "trainingGroundLevel", 1854885251, true)) );
                }
                else {
                    _g1 = null;
                }
                
                // The squad must exist in self.squads and carry a trainingGroundLevel, otherwise
                // this throws.
                object trainingFactoryLevel = _g1;
                int @__trainingFactoryLevel;
                if ((trainingFactoryLevel != null)) {
                    @__trainingFactoryLevel = global::haxe.lang.Runtime.toInt(((object) (trainingFactoryLevel) ));
                }
                else {
                    throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ClanModule.hx:344: characters 27-95)");
                }
                
                // The unit id must name an entry under defs "units", otherwise this throws.
                object unit = ((object) (this.context.defs._get(new global::haxe.root.Array(new object[]{"units", unitId}))) );
                if ((unit == null)) {
                    throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ClanModule.hx:345: characters 23-61)");
                }
                
                int count = this.context.modules.units.calculateUnitCapacity(@__trainingFactoryLevel, unit);
                object recruit = default(object);
                object refund = default(object);
                object squad3 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
                object squad4 = squad3 != null ? global::haxe.lang.Runtime.getField(squad3, "clanWarSquads", 414590219, true) : null;
                object squad5 = squad4 != null ? global::haxe.root.Reflect.field(squad4, global::haxe.root.Std.@string(((object) (attackId) ))) : null;
                object squad6 = squad5 != null ? global::haxe.root.Reflect.field(squad5, global::haxe.root.Std.@string(((object) (squadId) ))) : null;
                object squad7 = squad6 != null ? global::haxe.lang.Runtime.getField(squad6, "units", 652700015, true) : null;
                if ((squad7 != null)) {
                    object squadUnits = squad7;
                    // The slot already holds this unit type with a nonzero count. The result is an
                    // empty cost with count 0, and the caller treats that as nothing to do.
                    if (((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(squadUnits, "defId", 1461859584, true)) == unitId) && (((int) (global::haxe.lang.Runtime.getField_f(squadUnits, "count", 1248019663, true)) ) != 0))) {
                        object emptyCost = ((object) (new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{})) );
                        recruit = ((object) (new global::haxe.lang.DynamicObject(new int[]{1103412813}, new object[]{emptyCost}, new int[]{1248019663}, new double[]{0})) );
                    }
                    else {
                        // In every other case the current units are priced for a refund. That
                        // means a different unit type, or the same type with count 0, like the
                        // default seeded by setClanWarHero.
                        object squadUnitDef = _g.context.defs._get(new global::haxe.root.Array(new object[]{"units", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(squadUnits, "defId", 1461859584, true))}));
                        if ((squadUnitDef == null)) {
                            throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ClanModule.hx:356: characters 34-84)");
                        }
                        
                        // The refund uses the old unit's buyCost at the player's current research
                        // level for that unit, not the level it was bought at.
                        object squadUnitResources = global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(squadUnitDef, "levels", 609205871, true))).__get(_g.context.modules.research.queries.getUnitLevel(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(squadUnits, "defId", 1461859584, true)))), "buyCost", 185780403, true);
                        // Example: a buyCost of 20 of one resource and a stored count of 3 give a
                        // refund of 60 of that resource.
                        object refundCost = ((object) (ResourceTools.mul(squadUnitResources, ((int) (global::haxe.lang.Runtime.getField_f(squadUnits, "count", 1248019663, true)) ))) );
                        refund = refundCost;
                    }
                    
                }
                
                if ((recruit != null)) {
                    return ((object) (recruit) );
                }
                
                // The new units are priced the same way. A buyCost of 10 with a capacity of 5
                // gives a cost of 50 and a count of 5.
                object unitResources = global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(unit, "levels", 609205871, true))).__get(this.context.modules.research.queries.getUnitLevel(unitId)), "buyCost", 185780403, true);
                object cost = ((object) (ResourceTools.mul(unitResources, count)) );
                recruit = ((object) (new global::haxe.lang.DynamicObject(new int[]{1103412813}, new object[]{cost}, new int[]{1248019663}, new double[]{count})) );
                if ((refund != null)) {
                    // The refund is attached only when the slot already had units that differ from
                    // the requested ones.
                    global::haxe.lang.Runtime.setField(recruit, "refund", 2146215032, refund);
                }
                
                return ((object) (recruit) );
            }
        }
        
        
        /// <summary>
        /// Recruits units into a clan war slot. The steps are: validate the attack, price the swap,
        /// spend and refund through the player module, then overwrite the slot's units.
        /// </summary>
        public virtual void setClanWarUnits(int attackId, int squadId, string unitId, bool spendReal) {
            unchecked {
                int attacksCountPerWar = this.getAttacksCountPerWar();
                if (((attackId < 0) || (attackId >= attacksCountPerWar))) {
                    throw global::haxe.lang.HaxeException.wrap("Неправильный номер атаки");
                }
                
                object recruitInfo = this.calculateClanWarUnitRecruit(attackId, squadId, unitId);
                object recruit = global::haxe.lang.Runtime.getField(recruitInfo, "cost", 1103412813, true);
                object oldSquadUnitsCost = default(object);
                object refund = global::haxe.lang.Runtime.getField(recruitInfo, "refund", 2146215032, true);
                // With a refund, the amount spent becomes ResourceTools.sub(cost, refund) and the
                // amount given back ResourceTools.sub(refund, cost). With cost 50 and refund 60,
                // spendResources gets sub(50, 60) and addResources gets sub(60, 50). Without a
                // refund, the full cost is spent and nothing is added.
                if ((refund != null)) {
                    recruit = ((object) (ResourceTools.sub(recruit, refund)) );
                    oldSquadUnitsCost = ((object) (ResourceTools.sub(refund, global::haxe.lang.Runtime.getField(recruitInfo, "cost", 1103412813, true))) );
                }
                
                // Resources are charged before storage changes. If spendResources throws, the slot
                // keeps its old units. spendReal is passed through to the player module unchanged.
                this.context.modules.player.spendResources(recruit, ((object) (global::evtedor.ResourceChangeReason.ClanSquadRecruit(unitId)) ), ((object) (spendReal) ), default(object));
                if ((oldSquadUnitsCost != null)) {
                    this.context.modules.player.addResources(oldSquadUnitsCost, global::evtedor.ResourceChangeReason.ClanSquadRecruit(unitId));
                }
                
                global::haxe.root.Array path = new global::haxe.root.Array(new object[]{"self", "clanWarSquads", global::haxe.root.Std.@string(((object) (attackId) )), global::haxe.root.Std.@string(((object) (squadId) )), "units"});
                object unit = default(object);
                int count = ((int) (global::haxe.lang.Runtime.getField_f(recruitInfo, "count", 1248019663, true)) );
                // Count 0 means the slot already holds these units, or the capacity came out as
                // zero. The method returns after the charge above, and the stored units are left
                // unchanged.
                if ((count == 0)) {
                    return;
                }
                
                // The whole units object is replaced with the new defId and count. The old units
                // are not kept alongside the new ones.
                unit = ((object) (new global::haxe.lang.DynamicObject(new int[]{1461859584}, new object[]{unitId}, new int[]{1248019663}, new double[]{count})) );
                this.context.storage._set(path, unit);
            }
        }
        
        
        /// <summary>
        /// Maps clan experience to a level through the provider, which is built from "clanLevels"
        /// on first use.
        /// </summary>
        public virtual int getLevel(int exp) {
            unchecked {
                return this.getLevelProvider().getLevel(exp);
            }
        }
        
        
        /// <summary>
        /// Dynamic field writes are dispatched on the name hash for the five stored fields. Any
        /// other hash falls through to HxObject.
        /// </summary>
        public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
            unchecked {
                switch (hash) {
                    case 1370214110:
                    {
                        this.clanResourceLimitsCalculator = ((global::evtedor.modules.clan.ClanResourceLimitsCalculator) (value) );
                        return value;
                    }
                    
                    
                    case 680772682:
                    {
                        this.clanHeroBoostConsumableAdded = ((global::haxe.root.Array) (value) );
                        return value;
                    }
                    
                    
                    case 1981255528:
                    {
                        this.joinClanSignal = ((global::haxe.root.Array) (value) );
                        return value;
                    }
                    
                    
                    case 476440277:
                    {
                        this.levelProvider = ((global::evtedor.modules.player.LevelProvider) (value) );
                        return value;
                    }
                    
                    
                    case 427267567:
                    {
                        this.context = ((global::evtedor.Context) (value) );
                        return value;
                    }
                    
                    
                    default:
                    {
                        return base.__hx_setField(@field, hash, value, handleProperties);
                    }
                    
                }
            }
        }
        
        
        /// <summary>
        /// Dynamic reads return the stored value for a field hash, or a Closure bound to this
        /// instance for a method hash. Unmatched hashes go to the base class.
        /// </summary>
        public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
            unchecked {
                switch (hash) {
                    case 1379542286:
                    {
                        return new global::haxe.lang.Closure(this, "getLevel", 1379542286);
                    }
                    
                    
                    case 1779418079:
                    {
                        return new global::haxe.lang.Closure(this, "setClanWarUnits", 1779418079);
                    }
                    
                    
                    case 207959758:
                    {
                        return new global::haxe.lang.Closure(this, "calculateClanWarUnitRecruit", 207959758);
                    }
                    
                    
                    case 1860196904:
                    {
                        return new global::haxe.lang.Closure(this, "removeClanWarHero", 1860196904);
                    }
                    
                    
                    case 1548614538:
                    {
                        return new global::haxe.lang.Closure(this, "setClanWarHero", 1548614538);
                    }
                    
                    
                    case 972376773:
                    {
                        return new global::haxe.lang.Closure(this, "getAttacksCountPerWar", 972376773);
                    }
                    
                    
                    case 968215150:
                    {
                        return new global::haxe.lang.Closure(this, "applyClanJoin", 968215150);
                    }
                    
                    
                    case 472737456:
                    {
                        return new global::haxe.lang.Closure(this, "clearExpiredClanJoinCooldowns", 472737456);
                    }
                    
                    
                    case 1370214110:
                    {
                        return this.clanResourceLimitsCalculator;
                    }
                    
                    
                    case 680772682:
                    {
                        return this.clanHeroBoostConsumableAdded;
                    }
                    
                    
                    case 1981255528:
                    {
                        return this.joinClanSignal;
                    }
                    
                    
                    case 109482079:
                    {
                        return new global::haxe.lang.Closure(this, "getLevelProvider", 109482079);
                    }
                    
                    
                    case 476440277:
                    {
                        return this.levelProvider;
                    }
                    
                    
                    case 427267567:
                    {
                        return this.context;
                    }
                    
                    
                    default:
                    {
                        return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
                    }
                    
                }
            }
        }
        
        
        /// <summary>
        /// Dynamic calls convert each argument from dynargs with the Runtime converters. void
        /// methods break out to the final return of default(object), and other hashes go to the
        /// base class.
        /// </summary>
        public override object __hx_invokeField(string @field, int hash, object[] dynargs) {
            unchecked {
                switch (hash) {
                    case 1379542286:
                    {
                        return ((int) (this.getLevel(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ))) );
                    }
                    
                    
                    case 1779418079:
                    {
                        this.setClanWarUnits(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[1])) ), ((string) (global::haxe.lang.Runtime.toString(dynargs[2])) ), ((bool) (global::haxe.lang.Runtime.toBool(dynargs[3])) ));
                        break;
                    }
                    
                    
                    case 207959758:
                    {
                        return this.calculateClanWarUnitRecruit(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[1])) ), ((string) (global::haxe.lang.Runtime.toString(dynargs[2])) ));
                    }
                    
                    
                    case 1860196904:
                    {
                        this.removeClanWarHero(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ));
                        break;
                    }
                    
                    
                    case 1548614538:
                    {
                        this.setClanWarHero(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[1])) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[2])) ));
                        break;
                    }
                    
                    
                    case 972376773:
                    {
                        return ((int) (this.getAttacksCountPerWar()) );
                    }
                    
                    
                    case 968215150:
                    {
                        this.applyClanJoin(dynargs[0], ((bool) (global::haxe.lang.Runtime.toBool(dynargs[1])) ));
                        break;
                    }
                    
                    
                    case 472737456:
                    {
                        this.clearExpiredClanJoinCooldowns(((double) (global::haxe.lang.Runtime.toDouble(dynargs[0])) ));
                        break;
                    }
                    
                    
                    case 109482079:
                    {
                        return this.getLevelProvider();
                    }
                    
                    
                    default:
                    {
                        return base.__hx_invokeField(@field, hash, dynargs);
                    }
                    
                }
                return default(object);
            }
        }
        
        
        /// <summary>
        /// Lists only the data fields, not the methods, before adding the base class's fields.
        /// </summary>
        public override void __hx_getFields(global::haxe.root.Array baseArr) {
            unchecked {
                baseArr.push("clanResourceLimitsCalculator");
                baseArr.push("clanHeroBoostConsumableAdded");
                baseArr.push("joinClanSignal");
                baseArr.push("levelProvider");
                baseArr.push("context");
                base.__hx_getFields(baseArr);
            }
        }
        
    }
}
