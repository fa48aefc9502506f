/*
 * Holds a public Array field named events that can also be read and written by name through the
 * hash-keyed dynamic accessors. The parameterless constructor runs the static helper, which gives
 * events a new empty Array. The EmptyObject constructor skips that helper, so events stays null
 * until something assigns it. Any field hash other than the one for events goes on to the base
 * class, both in lookups and in the name list.
 */
using System;

namespace evtedor
{
    #pragma warning disable 109, 114, 219, 429, 162
    public class CommandEvents : global::haxe.lang.HxObject
    {
        /// <summary>
        /// Runs no initialisation, so events is null after this constructor.
        /// </summary>
        public CommandEvents(global::haxe.lang.EmptyObject empty)
        {
        }

        public CommandEvents()
        {
            global::evtedor.CommandEvents.__hx_ctor_evtedor_CommandEvents(this);
        }

        protected static void __hx_ctor_evtedor_CommandEvents(global::evtedor.CommandEvents __hx_this)
        {
            __hx_this.events = new global::haxe.root.Array(new object[]{});
        }

        public global::haxe.root.Array events;

        public override object __hx_setField(string field, int hash, object value, bool handleProperties)
        {
            switch (hash)
            {
                // The hash that stands for events; every other hash falls through to
                // base.__hx_setField below.
                case 376065817:
                {
                    // A null value is stored as is, but any non-null value that is not an Array
                    // makes this cast throw.
                    this.events = ((global::haxe.root.Array) (value) );
                    return value;
                }
            }
            
            return base.__hx_setField(field, hash, value, handleProperties);
        }

        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
        {
            switch (hash)
            {
                case 376065817:
                {
                    // Returns the live field, so a caller that changes the Array changes this
                    // object's list.
                    return this.events;
                }
            }
            
            return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
        }

        public override void __hx_getFields(global::haxe.root.Array baseArr)
        {
            // The name events goes into baseArr before the names the base class adds.
            baseArr.push("events");
            base.__hx_getFields(baseArr);
        }

    }
}
