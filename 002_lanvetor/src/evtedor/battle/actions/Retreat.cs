/*
 * Retreat switches the battle into retreat. It sets State.instance.retreat, cancels pending
 * deployment for every squad, and orders each active attacker unit to retreat. The target position
 * is used only to place the "startRetreat" effect.
 */
namespace evtedor.battle.actions {
    public class Retreat : Action {
        public Retreat(haxe.lang.EmptyObject empty) : base(haxe.lang.EmptyObject.EMPTY) {
        }
        public Retreat(string name, ActionDef def, AbilStats stats) : base(haxe.lang.EmptyObject.EMPTY) {
            unchecked {
                global::evtedor.battle.actions.Retreat.__hx_ctor_evtedor_battle_actions_Retreat(this, name, def, stats);
            }
        }
        protected static void __hx_ctor_evtedor_battle_actions_Retreat(Retreat __hx_this, string name, evtedor.battle.ActionDef def, evtedor.battle.AbilStats stats) {
            unchecked {
                evtedor.battle.actions.Action.__hx_ctor_evtedor_battle_actions_Action(__hx_this, name, def, stats);
            }
        }
        public override void doExecute(int posX, int posY, int a) {
            unchecked {
                // Set before the squads and units are told, so any state they read during these
                // calls already shows the retreat.
                global::evtedor.battle.State.instance.retreat = true;
                {
                    int _g = 0;
                    global::haxe.root.Array _g1 = global::evtedor.battle.State.instance.squads;
                    // Length is read on every pass rather than cached.
                    while (((int)(_g)) < _g1.length) {
                        global::evtedor.battle.Squad squad = ((global::evtedor.battle.Squad) (_g1.__get(_g)) );
                        _g = ((int) ((_g + 1)) );
                        squad.cancelDeploy();
                    }
                }
                {
                    global::evtedor.battle.UnitCollection _g = global::evtedor.battle.State.instance.attackers;
                    // Only the first count entries of the units array are visited; the array
                    // itself may be longer.
                    int _g1 = _g.count;
                    global::evtedor.battle.entities.Unit[] _g2 = _g.units;
                    int _g3 = 0;
                    while (((int)(_g3)) < _g1) {
                        int i = _g3++;
                        _g2[i].orderRetreat();
                    }
                }
                // The effect is optional; the retreat itself has already happened whether or not a
                // handler exists.
                if (global::evtedor.battle.State.instance.eventHandler != null) {
                    global::evtedor.battle.IEventHandler _this = global::evtedor.battle.State.instance.eventHandler;
                    string this1 = "startRetreat";
                    global::evtedor.battle.State this2 = global::evtedor.battle.State.instance;
                    int this3;
                    int res = this3 = this2.nextFxId;
                    this2.nextFxId = (int)(((int)(res + 1)));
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
