/*
 * Extends UpgradesSaleCachedData with an array of blueprint strings. The constructor lets the base
 * read its own fields first and then reads blueprints as a required field. Dispatch gives the base
 * class the first chance at every path and handles blueprints only when the base declines.
 * Blueprints can only be replaced as a whole array.
 */
namespace lanvetor.evtedor.gameData {
    public class CraftUpgradeSaleCachedData : lanvetor.evtedor.gameData.UpgradesSaleCachedData, IDispatcher {
        protected string[] _blueprints;
        /// <summary>
        /// The base constructor runs before this body, so the base fields are set before blueprints
        /// is read.
        /// </summary>
        public CraftUpgradeSaleCachedData(object value) : base(value){
            haxe.root.Array<object> this1 = ((haxe.root.Array<object>) (haxe.lang.Runtime.getField(value,"blueprints",1472332224,true)) );
            int len = this1.length;
            string[] output = new string[len];
            // The array is filled from the last index down to 0. An empty source array gives an
            // empty result, and the loop does not run.
            while (( (--len) > -1 )){
                output[len] = haxe.lang.Runtime.toString(this1.__get(len));
            }
            
            this._blueprints = output;
        }
        public event System.Action<string[]> blueprintsChanged;
        public string[] blueprints {
            get {
                return this._get_blueprints();
            }
            
        }
        
        protected string[] _get_blueprints() {
            return this._blueprints;
        }
        
        
        override public bool Dispatch(System.Collections.Generic.Stack<string> path, object value) {
            // When the base handles the path, this returns at once, and blueprints is never
            // considered.
            if (base.Dispatch(path, value)) {
                return true;
            }
            
            // This pop expects the stack to be as it was before the base call whenever the base
            // returns false.
            string name = path.Pop();
            bool tail = ( path.Count > 0 );
            if (name == "blueprints") {
                if (!( tail )) {
                    haxe.root.Array<object> this1 = ((haxe.root.Array<object>) (value) );
                    int len = this1.length;
                    string[] output = new string[len];
                    while (( (--len) > -1 )){
                        output[len] = haxe.lang.Runtime.toString(this1.__get(len));
                    }
                    
                    this._blueprints = output;
                    if (this.blueprintsChanged != null) {
                        this.blueprintsChanged(this._blueprints);
                    }
                    
                }
                else {
                    // Single entries in the array cannot be addressed by path; the whole array has
                    // to be sent.
                    throw new System.Exception("Invalid change dispatch: blueprints");
                }
                
            }
            else {
                // The name goes back on the stack so the caller sees the path unchanged along with
                // false.
                path.Push(name);
                return false;
            }
            
            return true;
        }
    }
}
