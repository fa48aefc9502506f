/*
 * Smoke creates a timed area effect. doExecute starts the "smoke" effect now and schedules a start
 * callback def.delay later. That callback works out the end time from stats.duration and runs a
 * tick that reschedules itself every def.period until the end time. Each tick collects defenders
 * and attackers within def.range of the centre and calls smoke(null) on them. It then schedules a
 * clear step 100 after the next tick, which calls smoke(false) on those still alive.
 * Single-element arrays hold the tick function and the next tick time so each call can update
 * them.
 */
namespace evtedor.battle.actions {
    public class Smoke : Action {
        public Smoke(haxe.lang.EmptyObject empty) : base(haxe.lang.EmptyObject.EMPTY) {
        }
        public Smoke(string name, ActionDef def, AbilStats stats) : base(haxe.lang.EmptyObject.EMPTY) {
            unchecked {
                global::evtedor.battle.actions.Smoke.__hx_ctor_evtedor_battle_actions_Smoke(this, name, def, stats);
            }
        }
        protected static void __hx_ctor_evtedor_battle_actions_Smoke(Smoke __hx_this, string name, evtedor.battle.ActionDef def, evtedor.battle.AbilStats stats) {
            unchecked {
                evtedor.battle.actions.Action.__hx_ctor_evtedor_battle_actions_Action(__hx_this, name, def, stats);
            }
        }
        public override void doExecute(int posX, int posY, int a) {
            unchecked {
                global::evtedor.battle.actions.Smoke _gthis = this;
                // Only the start is delayed; the visual effect below begins at once.
                global::evtedor.battle.State.instance.scheduler.addTimeout(global::evtedor.battle.State.instance.time + this.def.delay, new global::evtedor.battle.actions.Smoke_doExecute_9__Fun(posY, posX, _gthis));
                if (global::evtedor.battle.State.instance.eventHandler != null) {
                    double x = ((double)(posX )) / 8.0;
                    double y = ((double)(posY )) / 8.0;
                    global::evtedor.battle.IEventHandler _this = global::evtedor.battle.State.instance.eventHandler;
                    string this1 = "smoke";
                    global::evtedor.battle.State this2 = global::evtedor.battle.State.instance;
                    int this3;
                    int res = this3 = this2.nextFxId;
                    this2.nextFxId = (int)(((int)(res + 1)));
                    _this.StartFX(this1, this3, this, new global::evtedor.battle.Vec2f(x, y), null);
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
    /// <summary>
    /// Query callback for defenders. It adds a unit when its squared distance from the centre is
    /// strictly below effectRangeSq.
    /// </summary>
    public class Smoke_doExecute_21__Fun : global::haxe.lang.Function {
        public Smoke_doExecute_21__Fun(global::haxe.root.Array units, int[] rangeSq, int posY, int posX, int effectRangeSq) : base(1, 1) {
            unchecked {
                this.units = units;
                this.rangeSq = rangeSq;
                this.posY = posY;
                this.posX = posX;
                this.effectRangeSq = effectRangeSq;
            }
        }
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            unchecked {
                global::evtedor.battle.entities.Unit other = ((global::evtedor.battle.entities.Unit) (global::haxe.lang.Runtime.undefined == __fn_dyn1 ? ((object) (__fn_float1) ) : __fn_dyn1) );
                int dx = other.posX - this.posX;
                int dy = other.posY - this.posY;
                // rangeSq is a one-cell scratch value shared by both query callbacks; it is
                // written and read within a single call.
                this.rangeSq[0] = ((int) ((((dx * dx )) + (dy * dy))) );
                // Example: range 10 gives 100; a unit at dx 6, dy 8 has distance 100 and is left
                // out, while dx 6, dy 7 (85) is included.
                if (this.rangeSq[0] < this.effectRangeSq) {
                    this.units.push(((object) (other) ));
                }
                return ((double) (((int)(this.effectRangeSq))) );
            }
        }
        public global::haxe.root.Array units;
        public int[] rangeSq;
        public int posY;
        public int posX;
        public int effectRangeSq;
    }
    /// <summary>
    /// Same test as the defender callback, applied to attackers and added to the same list.
    /// </summary>
    public class Smoke_doExecute_27__Fun : global::haxe.lang.Function {
        public Smoke_doExecute_27__Fun(global::haxe.root.Array units, int[] rangeSq, int posY, int posX, int effectRangeSq) : base(1, 1) {
            unchecked {
                this.units = units;
                this.rangeSq = rangeSq;
                this.posY = posY;
                this.posX = posX;
                this.effectRangeSq = effectRangeSq;
            }
        }
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            unchecked {
                global::evtedor.battle.entities.Unit other = ((global::evtedor.battle.entities.Unit) (global::haxe.lang.Runtime.undefined == __fn_dyn1 ? ((object) (__fn_float1) ) : __fn_dyn1) );
                int dx = other.posX - this.posX;
                int dy = other.posY - this.posY;
                this.rangeSq[0] = ((int) ((((dx * dx )) + (dy * dy))) );
                if (this.rangeSq[0] < this.effectRangeSq) {
                    this.units.push(((object) (other) ));
                }
                return ((double) (((int)(this.effectRangeSq))) );
            }
        }
        public global::haxe.root.Array units;
        public int[] rangeSq;
        public int posY;
        public int posX;
        public int effectRangeSq;
    }
    /// <summary>
    /// Clear step. Units whose health has dropped to zero or below are skipped.
    /// </summary>
    public class Smoke_doExecute_36__Fun : global::haxe.lang.Function {
        public Smoke_doExecute_36__Fun(global::haxe.root.Array units) : base(0, 0) {
            unchecked {
                this.units = units;
            }
        }
        public override object __hx_invoke0_o() {
            unchecked {
                {
                    int _g = 0;
                    global::haxe.root.Array _g1 = this.units;
                    while (((int)(_g)) < _g1.length) {
                        global::evtedor.battle.entities.Unit u = ((global::evtedor.battle.entities.Unit) (_g1.__get(_g)) );
                        _g = ((int) ((_g + 1)) );
                        if (u.health > 0) {
                            u.smoke(((object) (false) ));
                        }
                    }
                }
                return null;
            }
        }
        public global::haxe.root.Array units;
    }
    /// <summary>
    /// One tick of the smoke cloud. It reschedules itself first, then hits the units currently in
    /// range.
    /// </summary>
    public class Smoke_doExecute_14__Fun : global::haxe.lang.Function {
        public Smoke_doExecute_14__Fun(global::haxe.lang.Function[] tick, int posY, int posX, int[] nextTick, int endTime, int effectRangeSq, global::evtedor.battle.actions.Smoke _gthis) : base(0, 0) {
            unchecked {
                this.tick = tick;
                this.posY = posY;
                this.posX = posX;
                this.nextTick = nextTick;
                this.endTime = endTime;
                this.effectRangeSq = effectRangeSq;
                this._gthis = _gthis;
            }
        }
        public override object __hx_invoke0_o() {
            unchecked {
                // Example: start time 1000, period 500, duration 2000 gives an end time of 3000.
                // Ticks run at 1000, 1500, 2000 and 2500; at 3000 the chain stops. A period of
                // zero or less never reaches the end time, so the chain keeps rescheduling.
                this.nextTick[0] += this._gthis.def.period;
                if (this.nextTick[0] < this.endTime) {
                    global::evtedor.battle.State.instance.scheduler.addTimeout(this.nextTick[0], this.tick[0]);
                }
                // A fresh list each tick, so each clear step acts only on the units that this tick
                // smoked.
                int[] rangeSq = new int[]{((int) (0) )};
                global::haxe.root.Array unitsHit = new global::haxe.root.Array(new object[]{});
                global::evtedor.battle.State.instance.defenders.query(this.posX, this.posY, this.effectRangeSq, new global::evtedor.battle.actions.Smoke_doExecute_21__Fun(unitsHit, rangeSq, this.posY, this.posX, this.effectRangeSq), default(global::haxe.lang.Function));
                global::evtedor.battle.State.instance.attackers.query(this.posX, this.posY, this.effectRangeSq, new global::evtedor.battle.actions.Smoke_doExecute_27__Fun(unitsHit, rangeSq, this.posY, this.posX, this.effectRangeSq), default(global::haxe.lang.Function));
                // No clear step is scheduled for a tick that hit nothing.
                if (unitsHit.length > 0) {
                    {
                        int _g = 0;
                        while (((int)(_g)) < unitsHit.length) {
                            global::evtedor.battle.entities.Unit u1 = ((global::evtedor.battle.entities.Unit) (unitsHit.__get(_g)) );
                            _g = ((int) ((_g + 1)) );
                            u1.smoke(null);
                        }
                    }
                    // The clear runs 100 after the following tick, which has already re-smoked
                    // units still in range. Those units keep smoke between ticks; units that left
                    // range are cleared.
                    global::evtedor.battle.State.instance.scheduler.addTimeout(((int) ((this.nextTick[0] + 100)) ), new global::evtedor.battle.actions.Smoke_doExecute_36__Fun(unitsHit));
                }
                return default(object);
            }
        }
        public global::haxe.lang.Function[] tick;
        public int posY;
        public int posX;
        public int[] nextTick;
        public int endTime;
        public int effectRangeSq;
        public global::evtedor.battle.actions.Smoke _gthis;
    }
    /// <summary>
    /// Start callback that runs def.delay after the action.
    /// </summary>
    public class Smoke_doExecute_9__Fun : global::haxe.lang.Function {
        public Smoke_doExecute_9__Fun(int posY, int posX, global::evtedor.battle.actions.Smoke _gthis) : base(0, 0) {
            unchecked {
                this.posY = posY;
                this.posX = posX;
                this._gthis = _gthis;
            }
        }
        public override object __hx_invoke0_o() {
            unchecked {
                // Held in an array so the tick object can reference itself and reschedule.
                global::haxe.lang.Function[] tick = new global::haxe.lang.Function[]{default(global::haxe.lang.Function)};
                int endTime = global::evtedor.battle.State.instance.time + this._gthis.stats.duration;
                // Starts at the current time, so the first tick's increment schedules the next
                // tick one period from now.
                int[] nextTick = new int[]{global::evtedor.battle.State.instance.time};
                int range = this._gthis.def.range;
                int effectRangeSq = range * range;
                tick[0] = new global::evtedor.battle.actions.Smoke_doExecute_14__Fun(tick, this.posY, this.posX, nextTick, endTime, effectRangeSq, this._gthis);
                // The first tick runs right away instead of being scheduled.
                tick[0].__hx_invoke0_o();
                return default(object);
            }
        }
        public int posY;
        public int posX;
        public global::evtedor.battle.actions.Smoke _gthis;
    }
}
