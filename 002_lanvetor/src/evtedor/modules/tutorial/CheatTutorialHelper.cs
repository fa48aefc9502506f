/*
 * Pairs a Context with a CommandsOverride and exposes both to the Haxe runtime's reflective field
 * access. It has no behaviour of its own beyond holding the two references.
 */
using System;
using haxe.lang;
using Array = haxe.root.Array;

namespace evtedor.modules.tutorial {
    public class CheatTutorialHelper : HxObject {
        /// <summary>
        /// Leaves context and commandsOverride null, unlike the two-argument constructor, until
        /// something assigns them.
        /// </summary>
        public CheatTutorialHelper(EmptyObject empty) {
        }


        public CheatTutorialHelper(Context context, evtedor.modules.tutorial.CommandsOverride commandsOverride) {
            evtedor.modules.tutorial.CheatTutorialHelper.__hx_ctor_evtedor_modules_tutorial_CheatTutorialHelper(this, context,
                commandsOverride);
        }


        /// <summary>
        /// Stores both references exactly as given, with no null checks. The public two-argument
        /// constructor routes through here.
        /// </summary>
        protected static void __hx_ctor_evtedor_modules_tutorial_CheatTutorialHelper(
            evtedor.modules.tutorial.CheatTutorialHelper __hx_this, Context context,
            evtedor.modules.tutorial.CommandsOverride commandsOverride) {
            __hx_this.context = context;
            __hx_this.commandsOverride = commandsOverride;
        }


        /// <summary>
        /// Dispatch uses the precomputed hash, not the field string. Any other hash falls through
        /// to HxObject. The value is cast directly, so a value of the wrong type throws
        /// InvalidCastException instead of being ignored.
        /// </summary>
        public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
            switch (hash) {
                case 49911604: {
                    this.commandsOverride = ((evtedor.modules.tutorial.CommandsOverride) (value) );
                    return value;
                }
                case 427267567: {
                    this.context = ((Context) (value) );
                    return value;
                }
                default: {
                    return base.__hx_setField(field, hash, value, handleProperties);
                }
            }
        }


        /// <summary>
        /// Mirrors __hx_setField for reads, with the same hashes, so both switches must stay in
        /// step when a field is added or renamed.
        /// </summary>
        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck,
            bool handleProperties) {
            switch (hash) {
                case 49911604: {
                    return this.commandsOverride;
                }
                case 427267567: {
                    return this.context;
                }
                default: {
                    return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
                }
            }
        }


        /// <summary>
        /// Pushes this class's two field names before the base class appends its own, so subclass
        /// fields come first in the list.
        /// </summary>
        public override void __hx_getFields(Array baseArr) {
            baseArr.push("commandsOverride");
            baseArr.push("context");
            base.__hx_getFields(baseArr);
        }


        public Context context;
        public evtedor.modules.tutorial.CommandsOverride commandsOverride;
    }
}
