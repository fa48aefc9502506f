/*
 * makeAreaDamage applies one blast at a point to three groups. Map objects are tested by distance
 * from the point to their extent rectangle: live buildings take damage and untriggered mines are
 * triggered. Defender and attacker units are tested by distance to their position and take damage.
 * The groups use different radii: objects are hit within range of their rectangle, units within
 * range+4 of their position. Napalm's damage callback uses this. Arithmetic is unchecked, so
 * squared distances wrap instead of throwing.
 */
namespace evtedor.battle.actions {
    public class Utils : haxe.lang.HxObject {
        public Utils(haxe.lang.EmptyObject empty) {
        }
        public Utils() {
            unchecked {
                global::evtedor.battle.actions.Utils.__hx_ctor_evtedor_battle_actions_Utils(this);
            }
        }
        protected static void __hx_ctor_evtedor_battle_actions_Utils(Utils __hx_this) {
        }
        public static void makeAreaDamage(int posX, int posY, int range, int damage, int damageSource) {
            unchecked {
                // Example with range 20: queryRangeSq 784 (28²), damageRangeSq 400 (20²) and, for
                // units, damageRangeSq1 576 (24²).
                int queryRange = range + 8;
                int queryRangeSq = queryRange * queryRange;
                int damageRangeSq = range * range;
                // Objects are searched with the wider range+8 radius, but the hit test inside uses
                // the rectangle distance against range squared.
                global::evtedor.battle.State.instance.objects.query(posX, posY, queryRangeSq, new global::evtedor.battle.actions.Utils_makeAreaDamage_12__Fun(queryRangeSq, posY, posX, damageSource, damageRangeSq, damage), default(global::haxe.lang.Function));
                int damageRange1 = range + 4;
                int damageRangeSq1 = damageRange1 * damageRange1;
                global::evtedor.battle.State.instance.defenders.query(posX, posY, damageRangeSq1, new global::evtedor.battle.actions.Utils_makeAreaDamage_33__Fun(posY, posX, damageSource, damageRangeSq1, damage), default(global::haxe.lang.Function));
                global::evtedor.battle.State.instance.attackers.query(posX, posY, damageRangeSq1, new global::evtedor.battle.actions.Utils_makeAreaDamage_40__Fun(posY, posX, damageSource, damageRangeSq1, damage), default(global::haxe.lang.Function));
            }
        }
    }
    /// <summary>
    /// Object callback. It tests buildings first, then mines, with the same rectangle-distance
    /// rule.
    /// </summary>
    public class Utils_makeAreaDamage_12__Fun : global::haxe.lang.Function {
        public Utils_makeAreaDamage_12__Fun(int queryRangeSq, int posY, int posX, int damageSource, int damageRangeSq, int damage) : base(1, 1) {
            unchecked {
                this.queryRangeSq = queryRangeSq;
                this.posY = posY;
                this.posX = posX;
                this.damageSource = damageSource;
                this.damageRangeSq = damageRangeSq;
                this.damage = damage;
            }
        }
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            unchecked {
                global::evtedor.battle.entities.MapObject obj = ((global::evtedor.battle.entities.MapObject) (global::haxe.lang.Runtime.undefined == __fn_dyn1 ? ((object) (__fn_float1) ) : __fn_dyn1) );
                // `as` gives null for anything that is not a Building. Buildings with zero health
                // also go to the mine branch, where the Mine cast fails, so nothing happens to
                // them.
                global::evtedor.battle.entities.Building b = ((global::evtedor.battle.entities.Building) (((object) (obj) as global::evtedor.battle.entities.Building)) );
                if (b != null && b.health > 0) {
                    int bMinX = b.extMinX;
                    int bMinY = b.extMinY;
                    int bMaxX = b.extMaxX;
                    int bMaxY = b.extMaxY;
                    // Each axis adds its squared gap only when the point lies outside the
                    // rectangle's span on that axis. Example: rectangle 10..20 by 10..20 and point
                    // (25, 5) give 25 + 25 = 50; a point inside gives 0 and is always hit.
                    int rangeSq = 0;
                    if (this.posX < bMinX) {
                        int d = bMinX - this.posX;
                        rangeSq += ((int) ((d * d)) );
                    } else if (this.posX > bMaxX) {
                        int d1 = ((int) ((this.posX - bMaxX)) );
                        rangeSq += ((int) ((d1 * d1)) );
                    }
                    if (this.posY < bMinY) {
                        int d2 = bMinY - this.posY;
                        rangeSq += ((int) ((d2 * d2)) );
                    } else if (this.posY > bMaxY) {
                        int d3 = ((int) ((this.posY - bMaxY)) );
                        rangeSq += ((int) ((d3 * d3)) );
                    }
                    // The comparison is strict, so a building exactly at range is not damaged.
                    if (rangeSq < this.damageRangeSq) {
                        b.takeDamageFromAction(this.damage, this.damageSource);
                    }
                } else {
                    // Mines already triggered are ignored, so one blast cannot trigger the same
                    // mine twice.
                    global::evtedor.battle.entities.objects.Mine mine = ((global::evtedor.battle.entities.objects.Mine) (((object) (obj) as global::evtedor.battle.entities.objects.Mine)) );
                    if (mine != null && !mine.triggered) {
                        int bMinX1 = mine.extMinX;
                        int bMinY1 = mine.extMinY;
                        int bMaxX1 = mine.extMaxX;
                        int bMaxY1 = mine.extMaxY;
                        int rangeSq1 = 0;
                        if (this.posX < bMinX1) {
                            int d4 = bMinX1 - this.posX;
                            rangeSq1 += ((int) ((d4 * d4)) );
                        } else if (this.posX > bMaxX1) {
                            int d5 = ((int) ((this.posX - bMaxX1)) );
                            rangeSq1 += ((int) ((d5 * d5)) );
                        }
                        if (this.posY < bMinY1) {
                            int d6 = bMinY1 - this.posY;
                            rangeSq1 += ((int) ((d6 * d6)) );
                        } else if (this.posY > bMaxY1) {
                            int d7 = ((int) ((this.posY - bMaxY1)) );
                            rangeSq1 += ((int) ((d7 * d7)) );
                        }
                        // Mines are triggered rather than damaged; the damage amount is not used
                        // for them.
                        if (rangeSq1 < this.damageRangeSq) {
                            mine.trigger();
                        }
                    }
                }
                return ((double) (((int)(this.queryRangeSq))) );
            }
        }
        public int queryRangeSq;
        public int posY;
        public int posX;
        public int damageSource;
        public int damageRangeSq;
        public int damage;
    }
    /// <summary>
    /// Defender callback. It uses the centre distance against the padded range+4 radius.
    /// </summary>
    public class Utils_makeAreaDamage_33__Fun : global::haxe.lang.Function {
        public Utils_makeAreaDamage_33__Fun(int posY, int posX, int damageSource, int damageRangeSq1, int damage) : base(1, 1) {
            unchecked {
                this.posY = posY;
                this.posX = posX;
                this.damageSource = damageSource;
                this.damageRangeSq1 = damageRangeSq1;
                this.damage = damage;
            }
        }
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            unchecked {
                global::evtedor.battle.entities.Unit other = ((global::evtedor.battle.entities.Unit) (global::haxe.lang.Runtime.undefined == __fn_dyn1 ? ((object) (__fn_float1) ) : __fn_dyn1) );
                int dx = other.posX - this.posX;
                int dy = other.posY - this.posY;
                int distSq = ((int) ((((dx * dx )) + (dy * dy))) );
                // Example with range 20 (576): a unit at dx 24, dy 0 gives exactly 576 and is
                // missed; dx 23 gives 529 and is hit.
                if (distSq < this.damageRangeSq1) {
                    // The third argument is always null for area damage.
                    other.takeDamage(this.damage, this.damageSource, null);
                }
                return ((double) (((int)(this.damageRangeSq1))) );
            }
        }
        public int posY;
        public int posX;
        public int damageSource;
        public int damageRangeSq1;
        public int damage;
    }
    /// <summary>
    /// Attacker callback, identical to the defender one, so both sides take the same blast damage.
    /// </summary>
    public class Utils_makeAreaDamage_40__Fun : global::haxe.lang.Function {
        public Utils_makeAreaDamage_40__Fun(int posY, int posX, int damageSource, int damageRangeSq1, int damage) : base(1, 1) {
            unchecked {
                this.posY = posY;
                this.posX = posX;
                this.damageSource = damageSource;
                this.damageRangeSq1 = damageRangeSq1;
                this.damage = damage;
            }
        }
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            unchecked {
                global::evtedor.battle.entities.Unit other = ((global::evtedor.battle.entities.Unit) (global::haxe.lang.Runtime.undefined == __fn_dyn1 ? ((object) (__fn_float1) ) : __fn_dyn1) );
                int dx = other.posX - this.posX;
                int dy = other.posY - this.posY;
                int distSq = ((int) ((((dx * dx )) + (dy * dy))) );
                if (distSq < this.damageRangeSq1) {
                    other.takeDamage(this.damage, this.damageSource, null);
                }
                return ((double) (((int)(this.damageRangeSq1))) );
            }
        }
        public int posY;
        public int posX;
        public int damageSource;
        public int damageRangeSq1;
        public int damage;
    }
}
