/*
 * Holds a single required string, mapId, read in the constructor. Dispatch lets it be replaced
 * through a one-name path and then raises mapIdChanged.
 */
namespace lanvetor.evtedor.gameData {
    public class CreateClanCarrierServiceData : IDispatcher {
        protected string _mapId;
        public CreateClanCarrierServiceData(object value) {
            this._mapId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value,"mapId",52439447,true));
        }
        public event System.Action<string> mapIdChanged;
        public string mapId {
            get {
                return this._get_mapId();
            }
            
        }
        
        protected string _get_mapId() {
            return this._mapId;
        }
        
        
        public virtual bool Dispatch(System.Collections.Generic.Stack<string> path, object value) {
            string name = path.Pop();
            bool tail = ( path.Count > 0 );
            // With only one field, a plain comparison takes the place of a switch. A deeper path
            // under mapId throws.
            if (name == "mapId") {
                if (!( tail )) {
                    this._mapId = haxe.lang.Runtime.toString(value);
                    if (this.mapIdChanged != null) {
                        this.mapIdChanged(this._mapId);
                    }
                    
                }
                else {
                    throw new System.Exception("Invalid change dispatch: mapId");
                }
                
            }
            else {
                // Any other name is pushed back and false is returned, leaving the stack as the
                // caller passed it.
                path.Push(name);
                return false;
            }
            
            return true;
        }
    }
}
