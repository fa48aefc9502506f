/*
 * Broadcasts map item changes to listeners. addListener appends an IMapChangeListener to one
 * array, and each of itemAdded, itemRemoved, itemLevelChanged and itemStateChanged walks that
 * array in registration order and forwards its arguments to every listener. Nothing here removes a
 * listener; only replacing the listeners field through __hx_setField drops them. The __hx_ members
 * expose the same field and methods to the Haxe runtime by name hash, so calls that arrive
 * dynamically end up in the same dispatch loops.
 */
using System;
using haxe.root;

namespace evtedor.modules {
    public class MapChangeHandler : haxe.lang.HxObject {
        /// <summary>
        /// Does no initialization and leaves listeners null, so addListener or any dispatch would
        /// throw NullReferenceException until listeners is assigned.
        /// </summary>
        public MapChangeHandler(haxe.lang.EmptyObject empty) {
        }
        
        
        public MapChangeHandler() {
            global::evtedor.modules.MapChangeHandler.__hx_ctor_evtedor_modules_MapChangeHandler(this);
        }
        
        
        /// <summary>
        /// Starts with an empty array, so a dispatch before any addListener call does nothing.
        /// </summary>
        protected static void __hx_ctor_evtedor_modules_MapChangeHandler(global::evtedor.modules.MapChangeHandler __hx_this) {
            __hx_this.listeners = new global::haxe.root.Array(new object[]{});
        }
        
        
        public   haxe.root.Array listeners;
        
        /// <summary>
        /// Appends without checking for duplicates or null: a listener added twice is called twice
        /// per event, and a null entry makes a later dispatch throw when the loop reaches it.
        /// </summary>
        public virtual void addListener(global::evtedor.modules.IMapChangeListener listener) {
            this.listeners.push(((object) (listener) ));
        }
        
        
        public virtual void itemAdded(object item) {
            {
                // The loop re-reads _g1.length on each pass, so a listener pushed during dispatch
                // is also called in this pass. _g1 holds the array taken at entry, so replacing
                // the listeners field mid-dispatch does not change which array is walked. An
                // exception from a listener ends the loop, and later listeners miss the event.
                int _g = 0;
                global::haxe.root.Array _g1 = this.listeners;
                while (_g < _g1.length) {
                    global::evtedor.modules.IMapChangeListener l = ((global::evtedor.modules.IMapChangeListener) (_g1.__get(_g)) );
                    ++_g;
                    l.itemAdded(((object) (item) ));
                }
                
            }
            
        }
        
        
        public virtual void itemRemoved(object item) {
            {
                int _g = 0;
                global::haxe.root.Array _g1 = this.listeners;
                while (_g < _g1.length) {
                    global::evtedor.modules.IMapChangeListener l = ((global::evtedor.modules.IMapChangeListener) (_g1.__get(_g)) );
                    ++_g;
                    l.itemRemoved(((object) (item) ));
                }
                
            }
            
        }
        
        
        public virtual void itemLevelChanged(object item, int oldLevel) {
            {
                int _g = 0;
                global::haxe.root.Array _g1 = this.listeners;
                while (_g < _g1.length) {
                    global::evtedor.modules.IMapChangeListener l = ((global::evtedor.modules.IMapChangeListener) (_g1.__get(_g)) );
                    ++_g;
                    l.itemLevelChanged(((object) (item) ), oldLevel);
                }
                
            }
            
        }
        
        
        /// <summary>
        /// Same loop as itemAdded; oldState is forwarded untouched and may be any object, including
        /// null.
        /// </summary>
        public virtual void itemStateChanged(object item, object oldState) {
            {
                int _g = 0;
                global::haxe.root.Array _g1 = this.listeners;
                while (_g < _g1.length) {
                    global::evtedor.modules.IMapChangeListener l = ((global::evtedor.modules.IMapChangeListener) (_g1.__get(_g)) );
                    ++_g;
                    l.itemStateChanged(((object) (item) ), oldState);
                }
                
            }
            
        }
        
        
        /// <summary>
        /// Only the hash paired with listeners is handled here, and the value is cast to Array, so
        /// a value of another type throws InvalidCastException; any other hash goes to the base
        /// class.
        /// </summary>
        public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
            if (hash == 1938711935) {
                this.listeners = ((haxe.root.Array) (value ));
                return value;
            }
            
            return base.__hx_setField(field, hash, value, handleProperties);
        }
        
        
        /// <summary>
        /// Method hashes return a new Closure bound to this instance and the method's name. The
        /// listeners hash returns the live array itself, so pushing onto it registers a listener.
        /// </summary>
        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
            switch (hash) {
                case 144021654:
                {
                    return new haxe.lang.Closure(this, "itemStateChanged", ((int) (144021654) ));
                }
                
                
                case 698948995:
                {
                    return new haxe.lang.Closure(this, "itemLevelChanged", ((int) (698948995) ));
                }
                
                
                case 1359125197:
                {
                    return new haxe.lang.Closure(this, "itemRemoved", ((int) (1359125197) ));
                }
                
                
                case 472857261:
                {
                    return new haxe.lang.Closure(this, "itemAdded", ((int) (472857261) ));
                }
                
                
                case 1770928053:
                {
                    return new haxe.lang.Closure(this, "addListener", ((int) (1770928053) ));
                }
                
                
                case 1938711935:
                {
                    return this.listeners;
                }
                
                
                default:
                {
                    return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
                }
                
            }
            
        }
        
        
        /// <summary>
        /// Arguments are read by position from dynargs, so a shorter array throws
        /// IndexOutOfRangeException; itemLevelChanged's second argument is converted with
        /// Runtime.toInt.
        /// </summary>
        public override object __hx_invokeField(string field, int hash, object[] dynargs) {
            switch (hash) {
                case 144021654:
                {
                    this.itemStateChanged(((object) (dynargs[0]) ), ((object) (dynargs[1]) ));
                    break;
                }
                
                
                case 698948995:
                {
                    this.itemLevelChanged(((object) (dynargs[0]) ), global::haxe.lang.Runtime.toInt(dynargs[1]));
                    break;
                }
                
                
                case 1359125197:
                {
                    this.itemRemoved(((object) (dynargs[0]) ));
                    break;
                }
                
                
                case 472857261:
                {
                    this.itemAdded(((object) (dynargs[0]) ));
                    break;
                }
                
                
                case 1770928053:
                {
                    this.addListener(((global::evtedor.modules.IMapChangeListener) (dynargs[0]) ));
                    break;
                }
                
                
                default:
                {
                    return base.__hx_invokeField(field, hash, dynargs);
                }
                
            }
            
            // Every handled case is a void method, so a dynamic call to one yields null.
            return default(object);
        }
        
        
        /// <summary>
        /// Adds this class's one field name before the base class adds its own.
        /// </summary>
        public override void __hx_getFields(global::haxe.root.Array baseArr) {
            baseArr.push("listeners");
            base.__hx_getFields(baseArr);
        }
        
    }
    
}
