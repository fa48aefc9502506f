/*
 * Models a squad record with an optional hero id, an optional saved hero health, a required
 * training ground level and an optional SquadUnits child, and keeps it current through path
 * dispatch. Construction fills the fields from a dynamic source. Dispatch replaces a field when
 * the popped key is the last one, forwards longer paths only into units, and raises the field's
 * change event once the new value is stored. Absent optional fields are held as null rather than
 * zero.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using haxe.root;
using lanvetor.evtedor.gameData;


namespace lanvetor.evtedor.gameData
{
    public class Squad : IDispatcher
    {
        /// <summary>
        /// trainingGroundLevel is read unconditionally. getField_f yields a floating-point number
        /// and the (int) cast truncates it toward zero, so 3.9 would become 3.
        /// </summary>
        public Squad(object value)
        {
            if(Reflect.hasField(value, "heroId"))
            {
                // Nullable int, so an absent heroId stays null and can be told apart from an id of
                // 0.
                this._heroId = (int?) Runtime.toInt(Runtime.getField(value, "heroId", 138734197, true));
            }
            
            if(Reflect.hasField(value, "savedHeroHealth"))
            {
                this._savedHeroHealth = (int?) Runtime.toInt(Runtime.getField(value, "savedHeroHealth", 518482333, true));
            }
            
            this._trainingGroundLevel = (int) Runtime.getField_f(value, "trainingGroundLevel", 1854885251, true);
            if(Reflect.hasField(value, "units"))
            {
                this._units = new SquadUnits(Runtime.getField(value, "units", 652700015, true));
            }
            
        }
        
        public event Action<SquadUnits> unitsChanged;
        public event Action<int> trainingGroundLevelChanged;
        /// <summary>
        /// These nullable events pass null when their field was cleared by a null dispatch.
        /// </summary>
        public event Action<int?> savedHeroHealthChanged;
        public event Action<int?> heroIdChanged;
        public SquadUnits units
        {
            get
            {
                return this._get_units();
            }
        }
        
        public int trainingGroundLevel
        {
            get
            {
                return this._get_trainingGroundLevel();
            }
        }
        
        public int? savedHeroHealth
        {
            get
            {
                return this._get_savedHeroHealth();
            }
        }
        
        public int? heroId
        {
            get
            {
                return this._get_heroId();
            }
        }
        
        protected int? _heroId;
        protected int? _savedHeroHealth;
        protected int _trainingGroundLevel;
        protected SquadUnits _units;
        protected int? _get_heroId()
        {
                return this._heroId;
        }
        
        protected int? _get_savedHeroHealth()
        {
                return this._savedHeroHealth;
        }
        
        protected int _get_trainingGroundLevel()
        {
                return this._trainingGroundLevel;
        }
        
        protected SquadUnits _get_units()
        {
                return this._units;
        }
        
        /// <summary>
        /// Example: a stack holding only "heroId" with value 5 sets _heroId to 5 and fires
        /// heroIdChanged(5). A stack with "units" on top and "count" below forwards the stack
        /// holding "count" to units.Dispatch.
        /// </summary>
        public virtual bool Dispatch(Stack<string> path, object value)
        {
            var key = path.Pop();
            var continueDispatch = path.Count > 0;
            switch(key)
            {
                case "heroId":
                    if(!continueDispatch)
                    {
                        // A null value becomes an empty int? instead of being converted, so
                        // listeners can tell a cleared id from a real one.
                        this._heroId = value == null ? default(int?) : (int?)Runtime.toInt(value);
                        if(this.heroIdChanged != null)
                        {
                            this.heroIdChanged(this._heroId);
                        }
                        
                        break;
                    }
                    
                    // Scalar fields have nothing beneath them, so any remaining path is an error;
                    // the key has already been popped when this throws.
                    throw new Exception("Invalid change dispatch: heroId");
                case "savedHeroHealth":
                    if(!continueDispatch)
                    {
                        this._savedHeroHealth = value == null ? default(int?) : (int?)Runtime.toInt(value);
                        if(this.savedHeroHealthChanged != null)
                        {
                            this.savedHeroHealthChanged(this._savedHeroHealth);
                        }
                        
                        break;
                    }
                    
                    throw new Exception("Invalid change dispatch: savedHeroHealth");
                case "trainingGroundLevel":
                    if(!continueDispatch)
                    {
                        // trainingGroundLevel is non-nullable, so value is converted with
                        // Runtime.toInt without a null branch.
                        this._trainingGroundLevel = Runtime.toInt(value);
                        if(this.trainingGroundLevelChanged != null)
                        {
                            this.trainingGroundLevelChanged(this._trainingGroundLevel);
                        }
                        
                        break;
                    }
                    
                    throw new Exception("Invalid change dispatch: trainingGroundLevel");
                case "units":
                    if(!continueDispatch)
                    {
                        this._units = value == null ? null : new SquadUnits(value);
                        if(this.unitsChanged != null)
                        {
                            this.unitsChanged(this._units);
                        }
                        
                        break;
                    }
                    
                
                    // Forwarding requires units to be non-null, otherwise this throws
                    // NullReferenceException. True is returned whatever the nested Dispatch
                    // reports.
                    this.units.Dispatch(path, value);
                    break;
                
                default:
                    // Restores the popped key so the stack is unchanged for the caller when false
                    // is returned.
                    path.Push(key);
                    return false;
            }
            
            return true;
        }
        
        
    }
}
