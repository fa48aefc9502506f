/*
 * Paratroops creates a new squad of stats.count units of type def.unit at stats.level and adds it
 * to State.instance.squads. Unit stats are built from the named unit definition, then overridden
 * with the paratroops damage and health values before initUnit runs. Squad.drop places the squad
 * using the action's spread, period, delay and duration. A "paratroops" effect starts at the
 * target point if an event handler is set.
 */
namespace evtedor.battle.actions {
    public class Paratroops : Action {
        public Paratroops(haxe.lang.EmptyObject empty) : base(haxe.lang.EmptyObject.EMPTY) {
        }
        public Paratroops(string name, ActionDef def, AbilStats stats) : base(haxe.lang.EmptyObject.EMPTY) {
            unchecked {
                global::evtedor.battle.actions.Paratroops.__hx_ctor_evtedor_battle_actions_Paratroops(this, name, def, stats);
            }
        }
        protected static void __hx_ctor_evtedor_battle_actions_Paratroops(Paratroops __hx_this, string name, evtedor.battle.ActionDef def, evtedor.battle.AbilStats stats) {
            unchecked {
                evtedor.battle.actions.Action.__hx_ctor_evtedor_battle_actions_Action(__hx_this, name, def, stats);
            }
        }
        public override void doExecute(int posX, int posY, int a) {
            unchecked {
                // The squad state is built with -1 as its constructor argument and filled in
                // below.
                global::evtedor.battle.SquadState squadState = new global::evtedor.battle.SquadState(-1);
                squadState.def = this.def.unit;
                squadState.count = this.stats.count;
                squadState.level = this.stats.level;
                global::evtedor.battle.SquadStats squadStats = new global::evtedor.battle.SquadStats();
                // The definition is looked up by the unit name stored on the squad state.
                squadStats.unit = new global::evtedor.battle.UnitStats(squadState.def, ((global::evtedor.battle.UnitDef) (((global::haxe.ds.StringMap) ((object) (global::evtedor.battle.State.instance.defs.units) )).@get(squadState.def)) ));
                // Both overrides are set before initUnit, so the level-based setup works from the
                // paratroops values and not from the definition's.
                squadStats.unit.damageAttackSlow = global::evtedor.battle.State.instance.paratroopsDamageAttackSlow;
                squadStats.unit.health = global::evtedor.battle.State.instance.paratroopsHealthBonusPercent;
                squadStats.unit.initUnit(squadState.level);
                // The id equals the list length before the push, which is the index the squad then
                // occupies.
                global::evtedor.battle.Squad squad = new global::evtedor.battle.Squad(global::evtedor.battle.State.instance.squads.length, squadState, squadStats);
                global::evtedor.battle.State.instance.squads.push(((object) (squad) ));
                // Squad.drop takes over placement and timing; this method does not track the squad
                // after this call.
                squad.drop(posX, posY, this.def.spread, this.def.period, this.def.delay, this.stats.duration);
                if (global::evtedor.battle.State.instance.eventHandler != null) {
                    global::evtedor.battle.IEventHandler _this = global::evtedor.battle.State.instance.eventHandler;
                    string this1 = "paratroops";
                    global::evtedor.battle.State this2 = global::evtedor.battle.State.instance;
                    int this3;
                    int res = this3 = this2.nextFxId;
                    this2.nextFxId = (int)(((int)(res + 1)));
                    // No extra payload is sent, unlike Napalm.
                    _this.StartFX(this1, this3, this, new global::evtedor.battle.Vec2f(((double)(posX )) / 8.0, ((double)(posY )) / 8.0), null);
                }
            }
        }
        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
            unchecked {
                #line default
                switch (hash) {
                    case 1284157930:
                    {
                        return new global::haxe.lang.Closure(this, "doExecute", 1284157930);
                    }
                    
                    default:
                    {
                        return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
                    }
                    
                }
            }
        }
    }
}
