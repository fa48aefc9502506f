/*
 * Holds one contract reward, which may carry any mix of three optional parts: hero boost
 * consumables, a hero part and a resource. ContractLevelInfo builds one for its base reward and
 * one for each optional reward. The constructor fills only the parts present in the incoming
 * object and leaves the rest null. Dispatch replaces, clears or forwards each part. A one-name
 * path swaps in a new part object, or null, and raises the part's event. A longer path is passed
 * to the existing part, whose own Dispatch applies the change and raises its own events.
 */
namespace lanvetor.evtedor.gameData {
    public class ContractRewardResult : IDispatcher {
        protected lanvetor.evtedor.gameData.ContractRewardResult_heroBoostConsumables _heroBoostConsumables;
        protected lanvetor.evtedor.gameData.ContractRewardResult_heroPart _heroPart;
        protected lanvetor.evtedor.gameData.ContractRewardResult_resource _resource;
        private static System.Collections.Generic.Dictionary<string,int> fieldIds;
        public ContractRewardResult(object value) {
            // Presence is tested with Reflect.hasField, so a reward that has only a resource keeps
            // heroBoostConsumables and heroPart null.
            if (haxe.root.Reflect.hasField(value,"heroBoostConsumables")) {
                this._heroBoostConsumables = new lanvetor.evtedor.gameData.ContractRewardResult_heroBoostConsumables(haxe.lang.Runtime.getField(value,"heroBoostConsumables",758636583,true));
            }
            
            if (haxe.root.Reflect.hasField(value,"heroPart")) {
                this._heroPart = new lanvetor.evtedor.gameData.ContractRewardResult_heroPart(haxe.lang.Runtime.getField(value,"heroPart",1472908557,true));
            }
            
            if (haxe.root.Reflect.hasField(value,"resource")) {
                this._resource = new lanvetor.evtedor.gameData.ContractRewardResult_resource(haxe.lang.Runtime.getField(value,"resource",312499406,true));
            }
            
        }
        /// <summary>
        /// Each event carries the new part object, or null when the part was cleared.
        /// </summary>
        public event System.Action<lanvetor.evtedor.gameData.ContractRewardResult_resource> resourceChanged;
        public event System.Action<lanvetor.evtedor.gameData.ContractRewardResult_heroPart> heroPartChanged;
        public event System.Action<lanvetor.evtedor.gameData.ContractRewardResult_heroBoostConsumables> heroBoostConsumablesChanged;
        public lanvetor.evtedor.gameData.ContractRewardResult_resource resource {
            get {
                return this._get_resource();
            }
            
        }
        
        public lanvetor.evtedor.gameData.ContractRewardResult_heroPart heroPart {
            get {
                return this._get_heroPart();
            }
            
        }
        
        public lanvetor.evtedor.gameData.ContractRewardResult_heroBoostConsumables heroBoostConsumables {
            get {
                return this._get_heroBoostConsumables();
            }
            
        }
        
        protected lanvetor.evtedor.gameData.ContractRewardResult_heroBoostConsumables _get_heroBoostConsumables() {
            return this._heroBoostConsumables;
        }
        
        
        protected lanvetor.evtedor.gameData.ContractRewardResult_heroPart _get_heroPart() {
            return this._heroPart;
        }
        
        
        protected lanvetor.evtedor.gameData.ContractRewardResult_resource _get_resource() {
            return this._resource;
        }
        
        
        /// <summary>
        /// With a stack of heroPart above amount, this pops heroPart and forwards to the current
        /// heroPart object, which pops amount and stores it. This returns true once a name matches,
        /// whatever the part's Dispatch returns.
        /// </summary>
        public virtual bool Dispatch(System.Collections.Generic.Stack<string> path, object value) {
            string name = path.Pop();
            bool tail = ( path.Count > 0 );
            switch (name){
                case "heroBoostConsumables":
                {
                    if (!( tail )) {
                        // A null value removes the part. Anything else is wrapped in a new object,
                        // replacing the previous instance instead of updating it.
                        this._heroBoostConsumables = ( ( value == null ) ? null : new lanvetor.evtedor.gameData.ContractRewardResult_heroBoostConsumables(value) );
                        if (this.heroBoostConsumablesChanged != null) {
                            this.heroBoostConsumablesChanged(this._heroBoostConsumables);
                        }
                        
                    }
                    else {
                        // A nested path requires the part to be present already, since the call is
                        // made on the current field.
                        this.heroBoostConsumables.Dispatch(path, value);
                    }
                    
                    break;
                }
                
                case "heroPart":
                {
                    if (!( tail )) {
                        // The same null-or-wrap rule as for the consumables part.
                        this._heroPart = ( ( value == null ) ? null : new lanvetor.evtedor.gameData.ContractRewardResult_heroPart(value) );
                        if (this.heroPartChanged != null) {
                            this.heroPartChanged(this._heroPart);
                        }
                        
                    }
                    else {
                        // The remaining names, for example amount or defId, are applied by the
                        // existing hero-part object.
                        this.heroPart.Dispatch(path, value);
                    }
                    
                    break;
                }
                
                case "resource":
                {
                    if (!( tail )) {
                        // A null value clears the resource part, and resourceChanged is still
                        // raised with null.
                        this._resource = ( ( value == null ) ? null : new lanvetor.evtedor.gameData.ContractRewardResult_resource(value) );
                        if (this.resourceChanged != null) {
                            this.resourceChanged(this._resource);
                        }
                        
                    }
                    else {
                        // A nested path depends on a resource part already being set.
                        this.resource.Dispatch(path, value);
                    }
                    
                    break;
                }
                
                default:
                {
                    // Names that are not reward parts are put back so an outer dispatcher can try
                    // the same path.
                    path.Push(name);
                    return false;
                }
                
            }
            
            return true;
        }
    }
}
