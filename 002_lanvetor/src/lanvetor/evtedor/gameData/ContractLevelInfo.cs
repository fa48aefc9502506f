/*
 * Holds one level of a contract: a base reward, a cost table keyed by string with integer values,
 * a duration, and an array of optional rewards. The constructor reads all four as required fields.
 * It turns the cost into a DispatchingDictionary through a key converter and a value converter,
 * and turns the reward list into a typed array. Dispatch replaces any of the four through a
 * one-name path and raises its event; only cost accepts deeper paths, which go to the dictionary.
 * The converters come from four small function classes whose single instances are cached in static
 * fields and shared by every ContractLevelInfo.
 */
namespace lanvetor.evtedor.gameData {
    public class ContractLevelInfo : IDispatcher {
        protected lanvetor.evtedor.gameData.ContractRewardResult _baseReward;
        /// <summary>
        /// Cost entries are keyed by string, and each value passes through a converter that returns
        /// an int.
        /// </summary>
        protected global::lanvetor.DispatchingDictionary<string,int,int?> _cost;
        protected double _duration;
        /// <summary>
        /// Filled from the last index down, but it keeps the rewards in their source order.
        /// </summary>
        protected lanvetor.evtedor.gameData.ContractRewardResult[] _optionalRewards;
        private static System.Collections.Generic.Dictionary<string,int> fieldIds;
        public ContractLevelInfo(object value) {
            // The base reward is wrapped unconditionally; there is no hasField check as there is
            // for the optional reward parts.
            this._baseReward = new lanvetor.evtedor.gameData.ContractRewardResult(haxe.lang.Runtime.getField(value,"baseReward",1665817184,true));
            {
                // _gthis is only a second reference to this; the cost is stored through it.
                lanvetor.evtedor.gameData.ContractLevelInfo _gthis = this;
                lanvetor.evtedor.gameData.ContractLevelInfo_new_711__Fun_0 kfun = default(lanvetor.evtedor.gameData.ContractLevelInfo_new_711__Fun_0);
                // The key converter is created on first use and kept in a static field, so later
                // instances reuse the same object. Each construction still wraps a new Func around
                // its Delegate method.
                if (( lanvetor.evtedor.gameData.ContractLevelInfo_new_711__Fun_0.__hx_current != null )) {
                    kfun = lanvetor.evtedor.gameData.ContractLevelInfo_new_711__Fun_0.__hx_current;
                }
                else {
                    lanvetor.evtedor.gameData.ContractLevelInfo_new_711__Fun_0.__hx_current = ( kfun = new lanvetor.evtedor.gameData.ContractLevelInfo_new_711__Fun_0() );
                }
                
                System.Func<string,string> kf = new System.Func<string,string>(kfun.Delegate);
                
                lanvetor.evtedor.gameData.ContractLevelInfo_new_711__Fun vfun = default(lanvetor.evtedor.gameData.ContractLevelInfo_new_711__Fun);
                if (( lanvetor.evtedor.gameData.ContractLevelInfo_new_711__Fun.__hx_current != null )) {
                    vfun = lanvetor.evtedor.gameData.ContractLevelInfo_new_711__Fun.__hx_current;
                }
                else {
                    lanvetor.evtedor.gameData.ContractLevelInfo_new_711__Fun.__hx_current = ( vfun = new lanvetor.evtedor.gameData.ContractLevelInfo_new_711__Fun() );
                }
                
                // The value converter turns each raw cost value into an int through Runtime.toInt.
                System.Func<object,int> vf = new System.Func<object,int>(vfun.Delegate);
                // The raw cost value is passed as it is, together with both converters.
                _gthis._cost = new global::lanvetor.DispatchingDictionary<string,int,int?>(kf, vf, haxe.lang.Runtime.getField(value,"cost",1103412813,true));
            }
            
            // The duration is kept as a double, with no conversion or rounding.
            this._duration = haxe.lang.Runtime.getField_f(value,"duration",344854356,true);
            // The rewards must be a haxe.root.Array. Any other type makes this cast throw, and a
            // null makes the length read below throw.
            haxe.root.Array<object> this1 = ((haxe.root.Array<object>) (haxe.lang.Runtime.getField(value,"optionalRewards",1609273956,true)) );
            int len = this1.length;
            lanvetor.evtedor.gameData.ContractRewardResult[] output = new lanvetor.evtedor.gameData.ContractRewardResult[len];
            // The pre-decrement walks from the last index to 0. With 3 rewards, len becomes 2, 1
            // and 0, and the loop stops at -1. With none, the loop never runs and the array is
            // empty.
            while (( (--len) > -1 )){
                output[len] = new lanvetor.evtedor.gameData.ContractRewardResult(this1.__get(len));
            }
            
            this._optionalRewards = output;
        }
        /// <summary>
        /// An event fires only for a leaf update on this object. A cost update forwarded to the
        /// dictionary raises no costChanged here.
        /// </summary>
        public event System.Action<lanvetor.evtedor.gameData.ContractRewardResult[]> optionalRewardsChanged;
        public event System.Action<double> durationChanged;
        public event System.Action<global::lanvetor.DispatchingDictionary<string,int,int?>> costChanged;
        public event System.Action<lanvetor.evtedor.gameData.ContractRewardResult> baseRewardChanged;
        public lanvetor.evtedor.gameData.ContractRewardResult[] optionalRewards {
            get {
                return this._get_optionalRewards();
            }
            
        }
        
        public double duration {
            get {
                return this._get_duration();
            }
            
        }
        
        public global::lanvetor.DispatchingDictionary<string,int,int?> cost {
            get {
                return this._get_cost();
            }
            
        }
        
        public lanvetor.evtedor.gameData.ContractRewardResult baseReward {
            get {
                return this._get_baseReward();
            }
            
        }
        
        protected lanvetor.evtedor.gameData.ContractRewardResult _get_baseReward() {
            return this._baseReward;
        }
        
        
        protected global::lanvetor.DispatchingDictionary<string,int,int?> _get_cost() {
            return this._cost;
        }
        
        
        protected double _get_duration() {
            return this._duration;
        }
        
        
        protected lanvetor.evtedor.gameData.ContractRewardResult[] _get_optionalRewards() {
            return this._optionalRewards;
        }
        
        
        /// <summary>
        /// cost is the only field at this level that accepts a deeper path. Every other name must
        /// be the last one on the stack.
        /// </summary>
        public virtual bool Dispatch(System.Collections.Generic.Stack<string> path, object value) {
            string name = path.Pop();
            bool tail = ( path.Count > 0 );
            switch (name){
                case "baseReward":
                {
                    if (!( tail )) {
                        // A leaf update always builds a new reward object. A deeper path into
                        // baseReward is rejected below, even though ContractRewardResult has its
                        // own Dispatch.
                        this._baseReward = new lanvetor.evtedor.gameData.ContractRewardResult(value);
                        if (this.baseRewardChanged != null) {
                            this.baseRewardChanged(this._baseReward);
                        }
                        
                    }
                    else {
                        throw new System.Exception("Invalid change dispatch: baseReward");
                    }
                    
                    break;
                }
                
                case "cost":
                {
                    if (!( tail )) {
                        {
                            // Rebuilds the cost table the same way the constructor does, but with
                            // the Dispatch pair of converters, which are cached in their own
                            // static fields.
                            lanvetor.evtedor.gameData.ContractLevelInfo _gthis = this;
                            lanvetor.evtedor.gameData.ContractLevelInfo_Dispatch_711__Fun_0 kfun1 = default(lanvetor.evtedor.gameData.ContractLevelInfo_Dispatch_711__Fun_0);
                            if (( lanvetor.evtedor.gameData.ContractLevelInfo_Dispatch_711__Fun_0.__hx_current != null )) {
                                kfun1 = lanvetor.evtedor.gameData.ContractLevelInfo_Dispatch_711__Fun_0.__hx_current;
                            }
                            else {
                                lanvetor.evtedor.gameData.ContractLevelInfo_Dispatch_711__Fun_0.__hx_current = ( kfun1 = new lanvetor.evtedor.gameData.ContractLevelInfo_Dispatch_711__Fun_0() );
                            }
                            
                            System.Func<string,string> kf1 = new System.Func<string,string>(kfun1.Delegate);
                            
                            lanvetor.evtedor.gameData.ContractLevelInfo_Dispatch_711__Fun vfun1 = default(lanvetor.evtedor.gameData.ContractLevelInfo_Dispatch_711__Fun);
                            if (( lanvetor.evtedor.gameData.ContractLevelInfo_Dispatch_711__Fun.__hx_current != null )) {
                                vfun1 = lanvetor.evtedor.gameData.ContractLevelInfo_Dispatch_711__Fun.__hx_current;
                            }
                            else {
                                lanvetor.evtedor.gameData.ContractLevelInfo_Dispatch_711__Fun.__hx_current = ( vfun1 = new lanvetor.evtedor.gameData.ContractLevelInfo_Dispatch_711__Fun() );
                            }
                            
                            System.Func<object,int> vf1 = new System.Func<object,int>(vfun1.Delegate);
                            // The whole table is replaced, so later forwarded cost paths reach
                            // this new object and not the old one.
                            _gthis._cost = new global::lanvetor.DispatchingDictionary<string,int,int?>(kf1, vf1, value);
                        }
                        
                        if (this.costChanged != null) {
                            this.costChanged(this._cost);
                        }
                        
                    }
                    else {
                        // For a path of cost then a key, the dictionary receives the stack with
                        // that key still on top.
                        this.cost.Dispatch(path, value);
                    }
                    
                    break;
                }
                
                case "duration":
                {
                    if (!( tail )) {
                        this._duration = haxe.lang.Runtime.toDouble(value);
                        if (this.durationChanged != null) {
                            this.durationChanged(this._duration);
                        }
                        
                    }
                    else {
                        throw new System.Exception("Invalid change dispatch: duration");
                    }
                    
                    break;
                }
                
                case "optionalRewards":
                {
                    if (!( tail )) {
                        // The conversion matches the constructor: the value must be a
                        // haxe.root.Array, and a new array is produced each time, so handlers
                        // never receive the previous array object.
                        haxe.root.Array<object> this1 = ((haxe.root.Array<object>) (value) );
                        int len = this1.length;
                        lanvetor.evtedor.gameData.ContractRewardResult[] output = new lanvetor.evtedor.gameData.ContractRewardResult[len];
                        while (( (--len) > -1 )){
                            output[len] = new lanvetor.evtedor.gameData.ContractRewardResult(this1.__get(len));
                        }
                        
                        this._optionalRewards = output;
                        if (this.optionalRewardsChanged != null) {
                            this.optionalRewardsChanged(this._optionalRewards);
                        }
                        
                    }
                    else {
                        // Single entries of the array cannot be reached by path; the whole array
                        // has to be sent again.
                        throw new System.Exception("Invalid change dispatch: optionalRewards");
                    }
                    
                    break;
                }
                
                default:
                {
                    // Unmatched names go back on the stack, and false leaves the decision to the
                    // caller.
                    path.Push(name);
                    return false;
                }
                
            }
            
            return true;
        }
    }
}
