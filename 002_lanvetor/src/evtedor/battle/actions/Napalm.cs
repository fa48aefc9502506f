/*
 * Napalm lays a two-row grid of delayed fire drops around a target point. For each of stats.count
 * drops, doExecute works out a grid position and a delay, then schedules a first callback. That
 * callback starts an explosion effect and schedules a second one def.delay later, which applies
 * area damage through Utils.makeAreaDamage. The event handler also receives the whole pattern
 * once, as parallel lists of positions and landing times. All scheduling uses absolute times based
 * on State.instance.time.
 */
namespace evtedor.battle.actions {
    public class Napalm : Action {
        public Napalm(haxe.lang.EmptyObject empty) : base(haxe.lang.EmptyObject.EMPTY) {
        }
        public Napalm(string name, ActionDef def, AbilStats stats) : base(haxe.lang.EmptyObject.EMPTY) {
            unchecked {
                global::evtedor.battle.actions.Napalm.__hx_ctor_evtedor_battle_actions_Napalm(this, name, def, stats);
            }
        }
        protected static void __hx_ctor_evtedor_battle_actions_Napalm(Napalm __hx_this, string name, evtedor.battle.ActionDef def, evtedor.battle.AbilStats stats) {
            unchecked {
                evtedor.battle.actions.Action.__hx_ctor_evtedor_battle_actions_Action(__hx_this, name, def, stats);
            }
        }
        public override void doExecute(int posX, int posY, int a) {
            unchecked {
                global::evtedor.battle.actions.Napalm _gthis = this;
                global::haxe.root.Array dropAnimPos = new global::haxe.root.Array();
                global::haxe.root.Array dropAnimTimings = new global::haxe.root.Array();
                // Number of grid columns on each side of the centre. Integer truncation means
                // count 5 gives 2.
                int half = (int)(((double)(this.stats.count )) / ((double)(2)));
                {
                    int _g = 0;
                    int _g1 = this.stats.count;
                    // Drop i goes to column i/2 and row i%2. Example with count 4, spread 16: half
                    // is 2; drop 0 lands at (posX-8, posY-8), drop 1 at (posX-8, posY+8), drop 2
                    // at (posX+8, posY-8), drop 3 at (posX+8, posY+8).
                    while (((int)(_g)) < _g1) {
                        int i = _g++;
                        int gX = (int)(((double)(i )) / ((double)(2)));
                        int gY = (int)(((double)(i )) % ((double)(2)));
                        // The shift right by one halves the offset and rounds toward negative
                        // infinity for negative values, so -16 becomes -8.
                        int tx = posX + ((int) ((((((gX * 2 )) - half + 1 ) * this.def.spread )) >> (1)) );
                        int ty = posY + ((int) ((((((gY * 2 )) - 1 ) * this.def.spread )) >> (1)) );
                        // Scaled by 8.0 in the same way as every Vec2f handed to StartFX in these
                        // actions.
                        global::evtedor.battle.Vec2f pos = new global::evtedor.battle.Vec2f(((double)(tx )) / 8.0, ((double)(ty )) / 8.0);
                        dropAnimPos.push(pos);
                        // Later columns wait a full period longer, and the second row waits a
                        // quarter period. Example with period 200: drops 0 to 3 get delays 100,
                        // 150, 300 and 350.
                        int delta = 100 + ((int) ((((gX * this.def.period )) + (gY * ((int) (((int)(this.def.period )) >> ((int)(2)))) ))) );
                        // Reported timings include def.delay, because that is when the damage
                        // callback fires relative to now.
                        dropAnimTimings.push(((object) (((int) ((delta + this.def.delay)) )) ));
                        // Converts the relative delay into an absolute scheduler time.
                        int shotAt = global::evtedor.battle.State.instance.time + delta;
                        global::evtedor.battle.State.instance.scheduler.addTimeout(shotAt, new global::evtedor.battle.actions.Napalm_doExecute_31__Fun(ty, tx, pos, shotAt, _gthis));
                    }
                }
                if (global::evtedor.battle.State.instance.eventHandler != null) {
                    global::evtedor.battle.IEventHandler _this = global::evtedor.battle.State.instance.eventHandler;
                    string this1 = "napalm";
                    global::evtedor.battle.State this2 = global::evtedor.battle.State.instance;
                    int this3;
                    // Takes the current id and post-increments the counter, so each started effect
                    // gets a distinct id.
                    int res = this3 = this2.nextFxId;
                    this2.nextFxId = (int)(((int)(res + 1)));
                    // Payload is [positions, timings]; entries at the same index describe the same
                    // drop.
                    _this.StartFX(this1, this3, this, new global::evtedor.battle.Vec2f(((double)(posX )) / 8.0, ((double)(posY )) / 8.0), new global::haxe.root.Array(new object[]{dropAnimPos, dropAnimTimings}));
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
    /// Damage callback. Range, damage and damage source are read from the action when it fires, not
    /// when it was scheduled.
    /// </summary>
    public class Napalm_doExecute_33__Fun : global::haxe.lang.Function {
        public Napalm_doExecute_33__Fun(int tgtY, int tgtX, global::evtedor.battle.actions.Napalm _gthis) : base(0, 0) {
            unchecked {
                this.tgtY = tgtY;
                this.tgtX = tgtX;
                this._gthis = _gthis;
            }
        }
        public override object __hx_invoke0_o() {
            global::evtedor.battle.actions.Utils.makeAreaDamage(this.tgtX, this.tgtY, this._gthis.def.range, this._gthis.stats.damage, this._gthis.def.damageSource);
            return null;
        }
        public int tgtY;
        public int tgtX;
        public global::evtedor.battle.actions.Napalm _gthis;
    }
    /// <summary>
    /// Fires at shotAt. It queues the damage step and starts the explosion effect at this drop's
    /// position.
    /// </summary>
    public class Napalm_doExecute_31__Fun : global::haxe.lang.Function {
        public Napalm_doExecute_31__Fun(int tgtY, int tgtX, global::evtedor.battle.Vec2f t, int shotAt, global::evtedor.battle.actions.Napalm _gthis) : base(0, 0) {
            unchecked {
                this.tgtY = tgtY;
                this.tgtX = tgtX;
                this.t = t;
                this.shotAt = shotAt;
                this._gthis = _gthis;
            }
        }
        public override object __hx_invoke0_o() {
            unchecked {
                // Landing at shotAt plus def.delay matches the delta plus delay timing that was
                // reported to the event handler.
                global::evtedor.battle.State.instance.scheduler.addTimeout(this.shotAt + this._gthis.def.delay, new global::evtedor.battle.actions.Napalm_doExecute_33__Fun(this.tgtY, this.tgtX, this._gthis));
                if (global::evtedor.battle.State.instance.eventHandler != null) {
                    global::evtedor.battle.IEventHandler _this = global::evtedor.battle.State.instance.eventHandler;
                    string this1 = "napalmExplosion";
                    global::evtedor.battle.State this2 = global::evtedor.battle.State.instance;
                    int this3;
                    int res = this3 = this2.nextFxId;
                    this2.nextFxId = (int)(((int)(res + 1)));
                    _this.StartFX(this1, this3, this._gthis, this.t, default(global::haxe.root.Array));
                }
            }
            return default(object);
        }
        public int tgtY;
        public int tgtX;
        public global::evtedor.battle.Vec2f t;
        public int shotAt;
        public global::evtedor.battle.actions.Napalm _gthis;
    }
}
