/*
 * Holds a reward result built from a loosely typed object, with three optional parts: a chest
 * string, a hero-part result and a resource result. The constructor copies each part that is
 * present and leaves each absent one null. Later changes arrive through Dispatch as a stack of
 * field names plus a new value. A single name replaces that field and raises its event, while a
 * longer path is handed down to the hero-part or resource object to apply. Inside this class, only
 * Dispatch changes values after construction; the properties only read the stored fields.
 */
namespace lanvetor.evtedor.gameData {
    public class CollectQuestRewardResult : IDispatcher {
        protected string _chest;
        protected AddHeroPartsClientResult _heroPart;
        protected CollectQuestRewardResult_resource _resource;
        private static System.Collections.Generic.Dictionary<string,int> fieldIds;
        public CollectQuestRewardResult(object value) {
            // Each part is checked with Reflect.hasField before it is read, so a missing key
            // leaves the field null instead of being fetched.
            if (haxe.root.Reflect.hasField(value,"chest")) {
                this._chest = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value,"chest",1169598145,true));
            }
            
            if (haxe.root.Reflect.hasField(value,"heroPart")) {
                this._heroPart = new lanvetor.evtedor.gameData.AddHeroPartsClientResult(haxe.lang.Runtime.getField(value,"heroPart",1472908557,true));
            }
            
            if (haxe.root.Reflect.hasField(value,"resource")) {
                this._resource = new lanvetor.evtedor.gameData.CollectQuestRewardResult_resource(haxe.lang.Runtime.getField(value,"resource",312499406,true));
            }
            
        }
        /// <summary>
        /// An event fires only for a leaf update on this object, and only after the field is
        /// stored, so a handler that reads the property sees the new value. Updates forwarded to a
        /// child raise the child's events instead.
        /// </summary>
        public event System.Action<lanvetor.evtedor.gameData.CollectQuestRewardResult_resource> resourceChanged;
        public event System.Action<lanvetor.evtedor.gameData.AddHeroPartsClientResult> heroPartChanged;
        public event System.Action<string> chestChanged;
        public lanvetor.evtedor.gameData.CollectQuestRewardResult_resource resource {
            get {
                return this._get_resource();
            }
            
        }
        
        public lanvetor.evtedor.gameData.AddHeroPartsClientResult heroPart {
            get {
                return this._get_heroPart();
            }
            
        }
        
        public string chest {
            get {
                return this._get_chest();
            }
            
        }
        
        protected string _get_chest() {
            return this._chest;
        }
        
        
        protected lanvetor.evtedor.gameData.AddHeroPartsClientResult _get_heroPart() {
            return this._heroPart;
        }
        
        
        protected lanvetor.evtedor.gameData.CollectQuestRewardResult_resource _get_resource() {
            return this._resource;
        }
        
        
        /// <summary>
        /// The top of the stack is the name at this level. Example: with "resource" on top and
        /// "amount" below it, this pops "resource", sees one name left and forwards to
        /// resource.Dispatch, which pops "amount", stores it and fires amountChanged. Once a name
        /// matches, this returns true whatever the child returns.
        /// </summary>
        public virtual bool Dispatch(System.Collections.Generic.Stack<string> path, object value) {
            string name = path.Pop();
            bool tail = ( path.Count > 0 );
            switch (name){
                case "chest":
                {
                    if (!( tail )) {
                        // A null value clears the chest, and chestChanged still fires with null.
                        this._chest = ( ( value == null ) ? null : haxe.lang.Runtime.toString(value) );
                        if (this.chestChanged != null) {
                            this.chestChanged(this._chest);
                        }
                        
                    }
                    else {
                        // The chest is a plain string, so a path that goes deeper than it is
                        // rejected with an exception.
                        throw new System.Exception("Invalid change dispatch: chest");
                    }
                    
                    break;
                }
                
                case "heroPart":
                {
                    if (!( tail )) {
                        // Null clears the part. Any other value is wrapped in a new object, so
                        // handlers receive a fresh instance rather than the old one altered.
                        this._heroPart = ( ( value == null ) ? null : new lanvetor.evtedor.gameData.AddHeroPartsClientResult(value) );
                        if (this.heroPartChanged != null) {
                            this.heroPartChanged(this._heroPart);
                        }
                        
                    }
                    else {
                        // A nested path needs heroPart to be set already. The call goes to the
                        // current object, and the stack now holds only the remaining names.
                        this.heroPart.Dispatch(path, value);
                    }
                    
                    break;
                }
                
                case "resource":
                {
                    if (!( tail )) {
                        this._resource = ( ( value == null ) ? null : new lanvetor.evtedor.gameData.CollectQuestRewardResult_resource(value) );
                        if (this.resourceChanged != null) {
                            this.resourceChanged(this._resource);
                        }
                        
                    }
                    else {
                        this.resource.Dispatch(path, value);
                    }
                    
                    break;
                }
                
                default:
                {
                    // An unknown name is pushed back so the stack is as it was, and false tells
                    // the caller this level did not handle it.
                    path.Push(name);
                    return false;
                }
                
            }
            
            return true;
        }
    }
}
