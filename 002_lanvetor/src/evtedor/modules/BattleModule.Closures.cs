/*
 * Holds the function objects that the battle code passes around as callbacks, each capturing only
 * the values it needs. The first group binds a context and a set of map items and, when called
 * with a callback, forwards all three to BattleConverter.getStateHeroes. The comparators order
 * integers, or string keys by their parsed integer value, and return negative, zero or positive.
 * The reward helpers either add a per-buff multiplier into a one-element array they share with
 * their creator, or map a consumable to its integer weight.
 */
namespace evtedor.modules {
    /// <summary>
    /// Keeps the map items and context from when it was created, and passes them unchanged to
    /// getStateHeroes together with the one callback argument it receives when invoked. The closure
    /// itself always returns null, so its return value carries nothing.
    /// </summary>
    public class BattleModule_startCellBattle_122__Fun : haxe.lang.Function {
        public object mapItems2;
        public global::evtedor.Context context1;
        public BattleModule_startCellBattle_122__Fun(object mapItems2, global::evtedor.Context context1) : base(1, 0) {
            this.mapItems2 = mapItems2;
            this.context1 = context1;
        }
        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
            // Reads the single argument from the object slot, unless that slot holds the runtime's
            // undefined marker; only then does it fall back to the numeric slot.
            haxe.lang.Function cb = __fn_dyn1 == haxe.lang.Runtime.undefined ? (haxe.lang.Function)(object)__fn_float1 : (haxe.lang.Function)__fn_dyn1;
            global::evtedor.BattleConverter.getStateHeroes(context1, mapItems2, cb);
            return null;
        }
    }

    /// <summary>
    /// Same behaviour as the closure above, with its own captured map items and context.
    /// </summary>
    public class BattleModule_startCellBattle_123__Fun : haxe.lang.Function {
        public object mapItems4;
        public global::evtedor.Context context3;
        public BattleModule_startCellBattle_123__Fun(object mapItems4, global::evtedor.Context context3) : base(1, 0) {
            this.mapItems4 = mapItems4;
            this.context3 = context3;
        }
        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
            haxe.lang.Function cb = __fn_dyn1 == haxe.lang.Runtime.undefined ? (haxe.lang.Function)(object)__fn_float1 : (haxe.lang.Function)__fn_dyn1;
            global::evtedor.BattleConverter.getStateHeroes(context3, mapItems4, cb);
            return null;
        }
    }

    /// <summary>
    /// Same behaviour as the closures above: its captured context and map items plus the given
    /// callback go to getStateHeroes.
    /// </summary>
    public class BattleModule_startCellBattle_124__Fun : haxe.lang.Function {
        public object mapItems6;
        public global::evtedor.Context context5;
        public BattleModule_startCellBattle_124__Fun(object mapItems6, global::evtedor.Context context5) : base(1, 0) {
            this.mapItems6 = mapItems6;
            this.context5 = context5;
        }
        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
            haxe.lang.Function cb = __fn_dyn1 == haxe.lang.Runtime.undefined ? (haxe.lang.Function)(object)__fn_float1 : (haxe.lang.Function)__fn_dyn1;
            global::evtedor.BattleConverter.getStateHeroes(context5, mapItems6, cb);
            return null;
        }
    }

    /// <summary>
    /// Same forwarding closure: captured context, captured map items and the callback argument go
    /// to getStateHeroes, and it returns null.
    /// </summary>
    public class BattleModule_startBattleReportBattle_144__Fun_0 : haxe.lang.Function {
        public object mapItems1;
        public global::evtedor.Context context1;
        public BattleModule_startBattleReportBattle_144__Fun_0(object mapItems1, global::evtedor.Context context1) : base(1, 0) {
            this.mapItems1 = mapItems1;
            this.context1 = context1;
        }
        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
            haxe.lang.Function cb = __fn_dyn1 == haxe.lang.Runtime.undefined ? (haxe.lang.Function)(object)__fn_float1 : (haxe.lang.Function)__fn_dyn1;
            global::evtedor.BattleConverter.getStateHeroes(context1, mapItems1, cb);
            return null;
        }
    }

    /// <summary>
    /// Same forwarding closure, holding its own captured map items and context.
    /// </summary>
    public class BattleModule_startBattleReportBattle_144__Fun : haxe.lang.Function {
        public object mapItems3;
        public global::evtedor.Context context3;
        public BattleModule_startBattleReportBattle_144__Fun(object mapItems3, global::evtedor.Context context3) : base(1, 0) {
            this.mapItems3 = mapItems3;
            this.context3 = context3;
        }
        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
            haxe.lang.Function cb = __fn_dyn1 == haxe.lang.Runtime.undefined ? (haxe.lang.Function)(object)__fn_float1 : (haxe.lang.Function)__fn_dyn1;
            global::evtedor.BattleConverter.getStateHeroes(context3, mapItems3, cb);
            return null;
        }
    }

    /// <summary>
    /// Same forwarding closure to getStateHeroes with its own captured values.
    /// </summary>
    public class BattleModule_startClanWarFirstPeriodBattle_166__Fun_0 : haxe.lang.Function {
        public object mapItems1;
        public global::evtedor.Context context1;
        public BattleModule_startClanWarFirstPeriodBattle_166__Fun_0(object mapItems1, global::evtedor.Context context1) : base(1, 0) {
            this.mapItems1 = mapItems1;
            this.context1 = context1;
        }
        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
            haxe.lang.Function cb = __fn_dyn1 == haxe.lang.Runtime.undefined ? (haxe.lang.Function)(object)__fn_float1 : (haxe.lang.Function)__fn_dyn1;
            global::evtedor.BattleConverter.getStateHeroes(context1, mapItems1, cb);
            return null;
        }
    }

    /// <summary>
    /// Same forwarding closure to getStateHeroes with its own captured values.
    /// </summary>
    public class BattleModule_startClanWarFirstPeriodBattle_166__Fun : haxe.lang.Function {
        public object mapItems3;
        public global::evtedor.Context context3;
        public BattleModule_startClanWarFirstPeriodBattle_166__Fun(object mapItems3, global::evtedor.Context context3) : base(1, 0) {
            this.mapItems3 = mapItems3;
            this.context3 = context3;
        }
        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
            haxe.lang.Function cb = __fn_dyn1 == haxe.lang.Runtime.undefined ? (haxe.lang.Function)(object)__fn_float1 : (haxe.lang.Function)__fn_dyn1;
            global::evtedor.BattleConverter.getStateHeroes(context3, mapItems3, cb);
            return null;
        }
    }

    /// <summary>
    /// Same forwarding closure; the fields mapItems3 and context1 are simply the captured values
    /// and play the same roles as in the others.
    /// </summary>
    public class BattleModule_startNpcChainBattle_189__Fun : haxe.lang.Function {
        public object mapItems3;
        public global::evtedor.Context context1;
        public BattleModule_startNpcChainBattle_189__Fun(object mapItems3, global::evtedor.Context context1) : base(1, 0) {
            this.mapItems3 = mapItems3;
            this.context1 = context1;
        }
        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
            haxe.lang.Function cb = __fn_dyn1 == haxe.lang.Runtime.undefined ? (haxe.lang.Function)(object)__fn_float1 : (haxe.lang.Function)__fn_dyn1;
            global::evtedor.BattleConverter.getStateHeroes(context1, mapItems3, cb);
            return null;
        }
    }

    /// <summary>
    /// Two-argument comparator that returns the first integer minus the second. A negative result
    /// means the first is smaller, so under this comparator smaller values come first.
    /// </summary>
    public class BattleModule_calcPointsForCarrierDamage_351__Fun : haxe.lang.Function {
        public static BattleModule_calcPointsForCarrierDamage_351__Fun __hx_current;
        public BattleModule_calcPointsForCarrierDamage_351__Fun() : base(2, 1) {
        }
        public override double __hx_invoke2_f(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2) {
            // The second argument is read before the first, but c is still the first argument and
            // d the second. For example, c = 3 and d = 5 give 3 - 5 = -2, so 3 sorts ahead of 5.
            int d = __fn_dyn2 == haxe.lang.Runtime.undefined ? (int)__fn_float2 : haxe.lang.Runtime.toInt(__fn_dyn2);
            int c = __fn_dyn1 == haxe.lang.Runtime.undefined ? (int)__fn_float1 : haxe.lang.Runtime.toInt(__fn_dyn1);
            return c - d;
        }
    }

    /// <summary>
    /// Compares two string keys by their integer value rather than as text and returns exactly -1,
    /// 0 or 1. For example, "10" against "9" gives 1 because 10 &gt; 9, whereas a plain text
    /// comparison would put "10" first.
    /// </summary>
    public class BattleModule_endNpcChainBattle_646__Fun : haxe.lang.Function {
        public static BattleModule_endNpcChainBattle_646__Fun __hx_current;
        public BattleModule_endNpcChainBattle_646__Fun() : base(2, 1) {
        }
        public override double __hx_invoke2_f(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2) {
            string y = __fn_dyn2 == haxe.lang.Runtime.undefined ? haxe.lang.Runtime.toString((object)__fn_float2) : haxe.lang.Runtime.toString(__fn_dyn2);
            string x = __fn_dyn1 == haxe.lang.Runtime.undefined ? haxe.lang.Runtime.toString((object)__fn_float1) : haxe.lang.Runtime.toString(__fn_dyn1);
            int xValue = (int)haxe.lang.Runtime.toDouble(haxe.root.Std.parseInt(x));
            int yValue = (int)haxe.lang.Runtime.toDouble(haxe.root.Std.parseInt(y));
            if (xValue == yValue) {
                return 0.0;
            }
            else if (xValue > yValue) {
                return 1.0;
            }
            else {
                return -1.0;
            }
        }
    }

    /// <summary>
    /// Same ordering as the comparator above: both keys are parsed to integers and compared with
    /// Reflect.compare, so "10" still ranks after "9".
    /// </summary>
    public class BattleModule_endNpcChainBattle_671__Fun : haxe.lang.Function {
        public static BattleModule_endNpcChainBattle_671__Fun __hx_current;
        public BattleModule_endNpcChainBattle_671__Fun() : base(2, 1) {
        }
        public override double __hx_invoke2_f(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2) {
            string y = __fn_dyn2 == haxe.lang.Runtime.undefined ? haxe.lang.Runtime.toString((object)__fn_float2) : haxe.lang.Runtime.toString(__fn_dyn2);
            string x = __fn_dyn1 == haxe.lang.Runtime.undefined ? haxe.lang.Runtime.toString((object)__fn_float1) : haxe.lang.Runtime.toString(__fn_dyn1);
            return haxe.root.Reflect.compare((object)(int)haxe.lang.Runtime.toDouble(haxe.root.Std.parseInt(x)), (object)(int)haxe.lang.Runtime.toDouble(haxe.root.Std.parseInt(y)));
        }
    }

    /// <summary>
    /// Same numeric comparison of string keys through Reflect.compare.
    /// </summary>
    public class BattleModule_endNpcChainBattle_687__Fun : haxe.lang.Function {
        public static BattleModule_endNpcChainBattle_687__Fun __hx_current;
        public BattleModule_endNpcChainBattle_687__Fun() : base(2, 1) {
        }
        public override double __hx_invoke2_f(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2) {
            string y = __fn_dyn2 == haxe.lang.Runtime.undefined ? haxe.lang.Runtime.toString((object)__fn_float2) : haxe.lang.Runtime.toString(__fn_dyn2);
            string x = __fn_dyn1 == haxe.lang.Runtime.undefined ? haxe.lang.Runtime.toString((object)__fn_float1) : haxe.lang.Runtime.toString(__fn_dyn1);
            return haxe.root.Reflect.compare((object)(int)haxe.lang.Runtime.toDouble(haxe.root.Std.parseInt(x)), (object)(int)haxe.lang.Runtime.toDouble(haxe.root.Std.parseInt(y)));
        }
    }

    /// <summary>
    /// Called once per buff. The one-element multiplier array is shared with the code that created
    /// the closure, so each matching buff adds to multiplier[0] and the creator reads the total
    /// afterwards. The hero supplies the fusion count used to pick the value.
    /// </summary>
    public class BattleModule_modifyTemporaryBuffEndBattleReward_1143__Fun : haxe.lang.Function {
        public double[] multiplier;
        public object hero;
        public BattleModule_modifyTemporaryBuffEndBattleReward_1143__Fun(double[] multiplier, object hero) : base(1, 0) {
            this.multiplier = multiplier;
            this.hero = hero;
        }
        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
            object buff = __fn_dyn1 == haxe.lang.Runtime.undefined ? (object)__fn_float1 : __fn_dyn1;
            object booster = buff;
            // Only the first field name returned by Reflect.fields decides the buff's kind. A buff
            // whose first field is not temporaryBuffCellConsumableIncrease leaves the multiplier
            // unchanged.
            if (haxe.lang.Runtime.toString(haxe.root.Reflect.fields(booster).__get(0)) == "temporaryBuffCellConsumableIncrease") {
                object increase = haxe.lang.Runtime.getField(booster, "temporaryBuffCellConsumableIncrease", 1229996267, true);
                int fusion = (int)haxe.lang.Runtime.getField_f(hero, "fusionCounter", 245947224, true);
                haxe.root.Array fuseMultiplier = (haxe.root.Array)haxe.lang.Runtime.getField(increase, "fuseMultiplier", 1251020418, true);
                // The hero's fusionCounter indexes fuseMultiplier, and counts past the end use the
                // last entry. For example, with fuseMultiplier [1, 1.5, 2], a fusion count of 1
                // adds 1.5 and a count of 5 adds 2.
                multiplier[0] += fusion >= fuseMultiplier.length ? haxe.lang.Runtime.toDouble(fuseMultiplier.__get(fuseMultiplier.length - 1)) : haxe.lang.Runtime.toDouble(fuseMultiplier.__get(fusion));
            }
            return null;
        }
    }

    /// <summary>
    /// Like the fusion helper above, but called with a buff and a slot level. It adds into the same
    /// kind of shared one-element multiplier array.
    /// </summary>
    public class BattleModule_modifyTemporaryBuffEndBattleReward_1147__Fun : haxe.lang.Function {
        public double[] multiplier;
        public BattleModule_modifyTemporaryBuffEndBattleReward_1147__Fun(double[] multiplier) : base(2, 0) {
            this.multiplier = multiplier;
        }
        public override object __hx_invoke2_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2) {
            int slotLevel = __fn_dyn2 == haxe.lang.Runtime.undefined ? (int)__fn_float2 : haxe.lang.Runtime.toInt(__fn_dyn2);
            object buff = __fn_dyn1 == haxe.lang.Runtime.undefined ? (object)__fn_float1 : __fn_dyn1;
            object booster = buff;
            if (haxe.lang.Runtime.toString(haxe.root.Reflect.fields(booster).__get(0)) == "temporaryBuffCellConsumableIncrease") {
                object increase = haxe.lang.Runtime.getField(booster, "temporaryBuffCellConsumableIncrease", 1229996267, true);
                haxe.root.Array slotLevelMultipliers = (haxe.root.Array)haxe.lang.Runtime.getField(increase, "slotLevelMultipliers", 815327436, true);
                // The slot level indexes slotLevelMultipliers, clamped to the last entry. For
                // example, with [0, 0.25, 0.5], level 1 adds 0.25 and level 4 adds 0.5.
                multiplier[0] += slotLevel >= slotLevelMultipliers.length ? haxe.lang.Runtime.toDouble(slotLevelMultipliers.__get(slotLevelMultipliers.length - 1)) : haxe.lang.Runtime.toDouble(slotLevelMultipliers.__get(slotLevel));
            }
            return null;
        }
    }

    /// <summary>
    /// Maps a consumable entry to its weight field.
    /// </summary>
    public class BattleModule_trySetConsumablesRewardFromTable_1165__Fun : haxe.lang.Function {
        public static BattleModule_trySetConsumablesRewardFromTable_1165__Fun __hx_current;
        public BattleModule_trySetConsumablesRewardFromTable_1165__Fun() : base(1, 1) {
        }
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            object consumable = __fn_dyn1 == haxe.lang.Runtime.undefined ? (object)__fn_float1 : __fn_dyn1;
            // The weight is read as a number and cast to int, which drops any fraction toward
            // zero: 2.7 becomes 2. The result is then returned as a double.
            return (int)haxe.lang.Runtime.getField_f(consumable, "weight", 27685240, true);
        }
    }

    /// <summary>
    /// Same weight reader: returns the consumable's weight field truncated to an integer.
    /// </summary>
    public class BattleModule_getHeroCellReward_1343__Fun : haxe.lang.Function {
        public static BattleModule_getHeroCellReward_1343__Fun __hx_current;
        public BattleModule_getHeroCellReward_1343__Fun() : base(1, 1) {
        }
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            object consumable = __fn_dyn1 == haxe.lang.Runtime.undefined ? (object)__fn_float1 : __fn_dyn1;
            return (int)haxe.lang.Runtime.getField_f(consumable, "weight", 27685240, true);
        }
    }

    /// <summary>
    /// Same weight reader as the two above, returning the consumable's integer weight.
    /// </summary>
    public class BattleModule_getHeroCellReward_1319__Fun : haxe.lang.Function {
        public static BattleModule_getHeroCellReward_1319__Fun __hx_current;
        public BattleModule_getHeroCellReward_1319__Fun() : base(1, 1) {
        }
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            object consumable = __fn_dyn1 == haxe.lang.Runtime.undefined ? (object)__fn_float1 : __fn_dyn1;
            return (int)haxe.lang.Runtime.getField_f(consumable, "weight", 27685240, true);
        }
    }
}
