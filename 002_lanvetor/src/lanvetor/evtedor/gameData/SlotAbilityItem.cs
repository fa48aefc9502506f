/*
 * Wraps one slot entry with an optional hero ability and two strings, state and type, and applies
 * path-addressed changes to them. The constructor reads state and type without a presence check
 * and reads ability only when present. Dispatch replaces a field when its key is the last on the
 * stack, forwards deeper paths only into the ability, and raises the matching change event after
 * each replacement.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using haxe.root;
using lanvetor.evtedor.gameData;


namespace lanvetor.evtedor.gameData
{
    public class SlotAbilityItem : IDispatcher
    {
        /// <summary>
        /// ability stays null when the source lacks it; state and type are always read and
        /// converted with Runtime.toString.
        /// </summary>
        public SlotAbilityItem(object value)
        {
            if(Reflect.hasField(value, "ability"))
            {
                this._ability = new HeroAbilityData(Runtime.getField(value, "ability", 761356714, true));
            }
            
            this._state = Runtime.toString(Runtime.getField(value, "state", 67859985, true));
            this._type = Runtime.toString(Runtime.getField(value, "type", 1292432058, true));
        }
        
        public event Action<string> typeChanged;
        public event Action<string> stateChanged;
        public event Action<HeroAbilityData> abilityChanged;
        public string type
        {
            get
            {
                return this._get_type();
            }
        }
        
        public string state
        {
            get
            {
                return this._get_state();
            }
        }
        
        public HeroAbilityData ability
        {
            get
            {
                return this._get_ability();
            }
        }
        
        protected HeroAbilityData _ability;
        protected string _state;
        protected string _type;
        protected HeroAbilityData _get_ability()
        {
                return this._ability;
        }
        
        protected string _get_state()
        {
                return this._state;
        }
        
        protected string _get_type()
        {
                return this._type;
        }
        
        /// <summary>
        /// Pops this object's key from the path. Unknown keys are pushed back and reported with
        /// false; known ones return true.
        /// </summary>
        public virtual bool Dispatch(Stack<string> path, object value)
        {
            var key = path.Pop();
            var continueDispatch = path.Count > 0;
            switch(key)
            {
                case "ability":
                    if(!continueDispatch)
                    {
                        // A null value clears the ability; otherwise a fresh HeroAbilityData
                        // replaces the old instance.
                        this._ability = value == null ? null : new HeroAbilityData(value);
                        if(this.abilityChanged != null)
                        {
                            this.abilityChanged(this._ability);
                        }
                        
                        break;
                    }
                    
                
                    // Deeper paths go to the ability's own Dispatch and require it to be non-null,
                    // otherwise this throws NullReferenceException.
                    this.ability.Dispatch(path, value);
                    break;
                case "state":
                    if(!continueDispatch)
                    {
                        // state has no null branch: value goes straight to Runtime.toString.
                        this._state = Runtime.toString(value);
                        if(this.stateChanged != null)
                        {
                            this.stateChanged(this._state);
                        }
                        
                        break;
                    }
                    
                    // state and type are leaves, so a path continuing past them is rejected with
                    // an exception after the key has already been popped.
                    throw new Exception("Invalid change dispatch: state");
                case "type":
                    if(!continueDispatch)
                    {
                        this._type = Runtime.toString(value);
                        if(this.typeChanged != null)
                        {
                            this.typeChanged(this._type);
                        }
                        
                        break;
                    }
                    
                    throw new Exception("Invalid change dispatch: type");
                
                default:
                    path.Push(key);
                    return false;
            }
            
            return true;
        }
        
        
    }
}
