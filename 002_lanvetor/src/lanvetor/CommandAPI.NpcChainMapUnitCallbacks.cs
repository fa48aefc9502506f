/*
 * Adapts parameterless System.Action callbacks into one-argument haxe.lang.Function objects, so
 * the Haxe runtime can invoke them through its function interface. Each of the 52 classes is
 * identical apart from its name. The constructor stores the action. __hx_invoke1_o resolves the
 * single argument from either its double slot or its object slot, passes it to Delegate, and then
 * returns null. Delegate drops that argument and runs the stored action if it is not null.
 * Instances share no state; each one holds only its own _callback.
 */
namespace lanvetor
{
    /// <summary>
    /// Wraps one System.Action as a one-argument haxe.lang.Function. The argument the runtime
    /// passes never reaches the action, so every invocation has the same effect whatever value is
    /// supplied.
    /// </summary>
    public class CommandAPI_SessionStart_70__Fun : haxe.lang.Function
    {
        /// <summary>
        /// The field is public and mutable, so assigning or nulling it after construction changes
        /// or silences what later invocations run.
        /// </summary>
        public System.Action _callback;

        /// <summary>
        /// Passes 1 and 0 to the haxe.lang.Function constructor; the 1 matches the single-argument
        /// invoke overridden below. A null action is accepted here and only checked when the
        /// wrapper is called.
        /// </summary>
        public CommandAPI_SessionStart_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        /// <summary>
        /// The runtime delivers one argument in two slots. A number goes in the double slot with
        /// the object slot set to haxe.lang.Runtime.undefined; any other value goes in the object
        /// slot. Example: (2.5, undefined) gives a boxed 2.5, while (0, "x") gives "x".
        /// </summary>
        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            // Returns null after the action runs, because the action has no result to hand back.
            // If the action throws, the exception propagates and this line is not reached.
            return null;
        }

        /// <summary>
        /// Receives the resolved argument but never uses it; only the null check on _callback
        /// decides whether anything happens.
        /// </summary>
        public void Delegate(object a)
        {
            // Without this check, a null action would throw NullReferenceException when invoked.
            // With it, a wrapper built with null is a silent no-op.
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Same adapter shape as the SessionStart wrapper: it stores one action and runs it whenever
    /// the runtime calls with a single value, discarding that value.
    /// </summary>
    public class CommandAPI_TryApplyBattleResult_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_TryApplyBattleResult_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            // A whole-number call such as 7 arrives as (7.0, undefined), so a becomes a boxed
            // double 7.0, not an int.
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Holds one parameterless action for SpendExpertiseCards. Each runtime invocation runs it
    /// once, so repeated invocations repeat the action.
    /// </summary>
    public class CommandAPI_SpendExpertiseCards_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_SpendExpertiseCards_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        /// <summary>
        /// The argument a is unused, so the callback cannot tell which value it was invoked with.
        /// </summary>
        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wraps the UpdateNpcChainSquads action. Nothing is cached between calls; each __hx_invoke1_o
    /// checks _callback afresh.
    /// </summary>
    public class CommandAPI_UpdateNpcChainSquads_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_UpdateNpcChainSquads_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            // The field is read at call time, so an action assigned after construction is the one
            // that runs.
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for UpdateNpcChains with identical behaviour; the 1 passed to the base constructor
    /// pairs with the single-argument override.
    /// </summary>
    public class CommandAPI_UpdateNpcChains_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_UpdateNpcChains_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            // When the object slot holds a real value, for example a string, that value is used
            // and the double slot is ignored, whatever number it holds.
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for SetUpChainEventDifficulty: one action stored, at most one run per invocation.
    /// </summary>
    public class CommandAPI_SetUpChainEventDifficulty_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_SetUpChainEventDifficulty_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            // Code that reads the return value of this invoke gets null regardless of what the
            // action did.
            return null;
        }

        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for CollectNpcChainReward. A null action passes the constructor and only matters at
    /// call time, where it turns the call into a no-op.
    /// </summary>
    public class CommandAPI_CollectNpcChainReward_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_CollectNpcChainReward_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            // Example: if the object slot already holds a boxed object, a is that object; if it
            // holds undefined and the number is 0, a is a boxed 0.0.
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for PostNpcChainInboxMessage. The callback runs synchronously inside __hx_invoke1_o,
    /// so the caller resumes only after it returns.
    /// </summary>
    public class CommandAPI_PostNpcChainInboxMessage_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_PostNpcChainInboxMessage_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            // A skipped null action still ends in a null return, so the caller cannot tell from
            // the result whether anything ran.
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for CheckNpcChainsCharge; its only state is the one public action field.
    /// </summary>
    public class CommandAPI_CheckNpcChainsCharge_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_CheckNpcChainsCharge_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        /// <summary>
        /// Overrides only the one-argument, object-returning entry point; other entry points are
        /// left to the haxe.lang.Function base class.
        /// </summary>
        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for RecoverNpcChainsSquads with the same store-then-forward behaviour.
    /// </summary>
    public class CommandAPI_RecoverNpcChainsSquads_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_RecoverNpcChainsSquads_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            // Delegate runs before the null return, so an exception from the action escapes here
            // and the return is skipped.
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for SetRegion. Construction only stores the action; nothing runs until the runtime
    /// invokes the object.
    /// </summary>
    public class CommandAPI_SetRegion_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_SetRegion_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            // A numeric call of 12 resolves to a boxed 12.0, which Delegate then discards.
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for AcceptTermsOfUse; calling it twice runs the stored action twice, with no guard
    /// against repeats.
    /// </summary>
    public class CommandAPI_AcceptTermsOfUse_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_AcceptTermsOfUse_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            // Only a non-null action is run; a null field makes the invocation do nothing.
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for ApplyMineCapture: a single System.Action behind the one-argument Haxe function
    /// interface.
    /// </summary>
    public class CommandAPI_ApplyMineCapture_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_ApplyMineCapture_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            // The undefined sentinel marks an empty object slot; only in that case is the double
            // slot boxed and used.
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for LockNpcChain with the same two-slot argument resolution and the same unused
    /// argument.
    /// </summary>
    public class CommandAPI_LockNpcChain_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_LockNpcChain_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        /// <summary>
        /// Delegate is public, so callers can also run the action directly, skipping the argument
        /// resolution in __hx_invoke1_o.
        /// </summary>
        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for UnlockNpcChain; behaves exactly like the LockNpcChain wrapper apart from its
    /// type name.
    /// </summary>
    public class CommandAPI_UnlockNpcChain_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_UnlockNpcChain_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            // Example: a negative number such as -1 arrives as (-1.0, undefined) and becomes a
            // boxed -1.0; its sign has no effect on the outcome.
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for SetNpcChainHero: it stores the action, ignores the argument on invoke, and
    /// returns null.
    /// </summary>
    public class CommandAPI_SetNpcChainHero_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_SetNpcChainHero_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            if (_callback != null)
            {
                // The action takes no parameters, which is why the resolved argument cannot be
                // forwarded to it.
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for SetNpcChainSquadUnits, identical in behaviour to the other wrappers in this
    /// namespace.
    /// </summary>
    public class CommandAPI_SetNpcChainSquadUnits_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_SetNpcChainSquadUnits_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            // Whether or not the action ran, the caller receives null.
            return null;
        }

        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for SetTutorialNpcChainSquadUnits. It has no state beyond the action field, so one
    /// instance can be invoked any number of times.
    /// </summary>
    public class CommandAPI_SetTutorialNpcChainSquadUnits_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_SetTutorialNpcChainSquadUnits_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            // If the object slot is undefined, the double is boxed whatever its value; even NaN
            // becomes a boxed NaN rather than being rejected.
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for SetPlayerName; the argument passed at invoke time is not the name and is not
    /// forwarded anywhere.
    /// </summary>
    public class CommandAPI_SetPlayerName_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_SetPlayerName_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            // A null action turns this into a no-op instead of an exception.
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for SetTrackingId with the standard store, resolve, discard and run sequence.
    /// </summary>
    public class CommandAPI_SetTrackingId_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_SetTrackingId_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            // Example: (3.0, undefined) gives a boxed 3.0, while (3.0, "id") gives "id" and
            // ignores the 3.0.
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for SkipTutorStage; each instance wraps exactly one action supplied at construction.
    /// </summary>
    public class CommandAPI_SkipTutorStage_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_SkipTutorStage_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            // The action's own effects are the only outcome; the return value carries nothing.
            return null;
        }

        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for StartTutorialStage, with the same one-argument arity declared to the base class.
    /// </summary>
    public class CommandAPI_StartTutorialStage_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_StartTutorialStage_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        /// <summary>
        /// Delegate accepts any object, including null, because the argument is never dereferenced.
        /// </summary>
        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for ClearMapItemDamage: it runs the stored action on each invocation and ignores the
    /// value passed in.
    /// </summary>
    public class CommandAPI_ClearMapItemDamage_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_ClearMapItemDamage_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            // The ternary boxes the double only when the object slot is undefined, so a numeric
            // call allocates a boxed value even though it is then dropped.
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for BuyMapItem. The action runs synchronously, and any exception it throws reaches
    /// the invoking code.
    /// </summary>
    public class CommandAPI_BuyMapItem_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_BuyMapItem_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            // The null test guards against a wrapper built without an action or whose field was
            // cleared later.
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for BuyMapItemInSlot; any slot information in the argument is discarded before the
    /// action runs.
    /// </summary>
    public class CommandAPI_BuyMapItemInSlot_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_BuyMapItemInSlot_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            // Example: a slot index of 4 passed as a number arrives as (4.0, undefined) and
            // becomes a boxed 4.0, which goes unused.
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for FinishMapItemBuilding with the same store-and-forward behaviour.
    /// </summary>
    public class CommandAPI_FinishMapItemBuilding_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_FinishMapItemBuilding_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            // Returns null whether or not the action ran.
            return null;
        }

        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for AbortMapItemBuilding, identical in mechanics to the FinishMapItemBuilding
    /// wrapper.
    /// </summary>
    public class CommandAPI_AbortMapItemBuilding_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_AbortMapItemBuilding_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            // Reads _callback at call time, so the current field value decides what runs.
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for SpeedUpMapItemBuilding; one instance runs its action once per invocation.
    /// </summary>
    public class CommandAPI_SpeedUpMapItemBuilding_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_SpeedUpMapItemBuilding_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            // A value in the object slot always takes precedence over the double slot unless it is
            // the undefined sentinel.
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for SellMapItem; it keeps only the action and no record of past calls.
    /// </summary>
    public class CommandAPI_SellMapItem_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_SellMapItem_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        /// <summary>
        /// The argument is taken but not used; only the action's presence matters.
        /// </summary>
        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for MoveMapItem using the same single-argument interface as its siblings.
    /// </summary>
    public class CommandAPI_MoveMapItem_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_MoveMapItem_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            // Example: (1.5, undefined) gives a boxed 1.5; (1.5, someObject) gives someObject.
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for SwapMapItems; the action is parameterless, so the two swapped items are not
    /// visible to it through this adapter.
    /// </summary>
    public class CommandAPI_SwapMapItems_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_SwapMapItems_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            // If no action was supplied, the invocation ends without effect.
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for ExpireMapItem. Invocation runs the stored action, and the call returns null
    /// afterward.
    /// </summary>
    public class CommandAPI_ExpireMapItem_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_ExpireMapItem_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            // The null return does not depend on whether _callback was set.
            return null;
        }

        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for RemoveExpiringMapItem with the shared resolve-then-discard argument handling.
    /// </summary>
    public class CommandAPI_RemoveExpiringMapItem_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_RemoveExpiringMapItem_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            // An integer-valued call such as 10 becomes a boxed double 10.0 here, not a boxed int.
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for CollectResource; collected amounts are not passed back, because the return is
    /// null.
    /// </summary>
    public class CommandAPI_CollectResource_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_CollectResource_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            // The guard makes a null action harmless at call time.
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for StartMapItemUpgrade, with arity 1 declared to the base class to match the
    /// override.
    /// </summary>
    public class CommandAPI_StartMapItemUpgrade_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_StartMapItemUpgrade_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            // The undefined comparison is a reference check against the runtime sentinel, so only
            // that exact object selects the double slot.
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for FinishMapItemUpgrade; each call runs the action once and carries no state across
    /// calls.
    /// </summary>
    public class CommandAPI_FinishMapItemUpgrade_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_FinishMapItemUpgrade_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        /// <summary>
        /// The resolved value is discarded here, so callers may pass anything.
        /// </summary>
        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for AbortMapItemUpgrade, behaving like the other upgrade wrappers.
    /// </summary>
    public class CommandAPI_AbortMapItemUpgrade_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_AbortMapItemUpgrade_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            // Null is returned after the action; an exception from the action skips this return.
            return null;
        }

        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for SpeedUpMapItemUpgrade with the standard single-action layout.
    /// </summary>
    public class CommandAPI_SpeedUpMapItemUpgrade_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_SpeedUpMapItemUpgrade_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            // Example: (0.25, undefined) gives a boxed 0.25, which is passed to Delegate and
            // ignored.
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for SaveLayout. No layout data flows through it, because the action takes no
    /// arguments.
    /// </summary>
    public class CommandAPI_SaveLayout_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_SaveLayout_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            // A missing action means the invocation silently does nothing.
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for LoadLayout; it mirrors the SaveLayout wrapper.
    /// </summary>
    public class CommandAPI_LoadLayout_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_LoadLayout_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            // When the object slot is set, the double slot is ignored entirely, whatever value it
            // holds.
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for SetActiveBaseSkin; its one public field is the action to run.
    /// </summary>
    public class CommandAPI_SetActiveBaseSkin_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_SetActiveBaseSkin_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        /// <summary>
        /// Public entry that runs the action without argument resolution; the parameter exists only
        /// to receive the resolved value.
        /// </summary>
        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for SetActiveSkinBonus, with the same store, resolve, discard and run path.
    /// </summary>
    public class CommandAPI_SetActiveSkinBonus_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_SetActiveSkinBonus_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            // Example: a numeric argument of 100 resolves to a boxed 100.0 before being dropped.
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for CleanNewAvailableSkins; repeated invocations each run the action again.
    /// </summary>
    public class CommandAPI_CleanNewAvailableSkins_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_CleanNewAvailableSkins_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            // The check skips the call when the field is null rather than failing.
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for UseServices; only whether the action is null affects the outcome of a call.
    /// </summary>
    public class CommandAPI_UseServices_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_UseServices_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            // The caller always receives null from this entry point when the action completes.
            return null;
        }

        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for ChangeEnemy, identical to the other adapters apart from its name.
    /// </summary>
    public class CommandAPI_ChangeEnemy_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_ChangeEnemy_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            // A string or object argument lands in the object slot and is kept as is; only the
            // undefined sentinel switches to the double.
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for RecruitUnits; unit counts passed as the argument are not forwarded to the
    /// action.
    /// </summary>
    public class CommandAPI_RecruitUnits_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_RecruitUnits_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            // The field is read afresh here, so a reassignment before this point takes effect.
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for RecruitUnitsToAllSquads with the same single-action behaviour as the
    /// RecruitUnits wrapper.
    /// </summary>
    public class CommandAPI_RecruitUnitsToAllSquads_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_RecruitUnitsToAllSquads_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            // Example: (5.0, undefined) gives a boxed 5.0; the value has no effect on which action
            // runs.
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for StartUnitUpgrade; one action, run once per invocation.
    /// </summary>
    public class CommandAPI_StartUnitUpgrade_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_StartUnitUpgrade_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            // A null action is skipped, so the invocation returns null without side effects.
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for FinishUnitUpgrade using the same one-argument interface.
    /// </summary>
    public class CommandAPI_FinishUnitUpgrade_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_FinishUnitUpgrade_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            // Null is returned whether or not an action was set.
            return null;
        }

        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for SpeedUpUnitUpgrade with the same mechanics as the map-item speed-up wrappers.
    /// </summary>
    public class CommandAPI_SpeedUpUnitUpgrade_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_SpeedUpUnitUpgrade_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            // Only the undefined sentinel in the object slot selects the boxed double; any other
            // object, including an already boxed number, is used directly.
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for AbortUnitUpgrade, holding just the action field.
    /// </summary>
    public class CommandAPI_AbortUnitUpgrade_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_AbortUnitUpgrade_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            // A wrapper constructed with null stays a no-op until _callback is assigned.
            if (_callback != null)
            {
                _callback();
            }
        }
    }

    /// <summary>
    /// Wrapper for StartActionUpgrade, the last of these adapters: it stores the action and runs it
    /// on each single-argument invocation.
    /// </summary>
    public class CommandAPI_StartActionUpgrade_70__Fun : haxe.lang.Function
    {
        public System.Action _callback;

        public CommandAPI_StartActionUpgrade_70__Fun(System.Action _callback) : base(1, 0)
        {
            this._callback = _callback;
        }

        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            // Example: (9.0, undefined) gives a boxed 9.0, which Delegate receives and discards
            // before running the action.
            object a = (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1;
            Delegate(a);
            return null;
        }

        public void Delegate(object a)
        {
            if (_callback != null)
            {
                // The action runs synchronously; when it returns, control goes back to
                // __hx_invoke1_o, which returns null.
                _callback();
            }
        }
    }
}
