/*
 * Holds rewarded-video state read from a loosely typed object and keeps it current through change
 * messages addressed by a path. The constructor copies only the fields that are present in the
 * input and leaves the rest null. After that, Dispatch pops one path part and does one of two
 * things. It either replaces that whole field and raises the matching event, or it hands the rest
 * of the path to the nested VideoAdsRewards or DispatchingDictionary. The three dictionary fields
 * are built with a key function and a value function taken from the small Function classes below.
 * Each of those classes is kept as one lazily created static instance, and the constructor and
 * Dispatch each use their own set.
 */
using System.Collections.Generic;
using System;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
    public class RewardedVideoData : IDispatcher {
        /// <summary>
        /// These events fire only from Dispatch, after a backing field has been replaced by a whole
        /// new value. A change forwarded into a nested object raises none of them here.
        /// </summary>
        public event Action<DispatchingDictionary<string, int, int?>> videoOffersViewCountsChanged;
        public event Action<DispatchingDictionary<string, double, double?>> videoOfferSpawnTimesChanged;
        public event Action<bool?> preprocessedPrizesReadyForClaimChanged;
        public event Action<string> lastBattleTypeChanged;
        public event Action<DispatchingDictionary<string, int, int?>> lastBattleRewardChanged;
        public event Action<VideoAdsRewards> currentRewardsChanged;
        public event Action<double?> currentAdStartTimeChanged;
        public event Action<string> currentAdContentIdChanged;
        /// <summary>
        /// Every backing field has a nullable type and stays null when the constructor input lacks
        /// that key. Any property can therefore read as null until a full value arrives.
        /// </summary>
        protected string _currentAdContentId;
        protected double? _currentAdStartTime;
        protected VideoAdsRewards _currentRewards;
        protected DispatchingDictionary<string, int, int?> _lastBattleReward;
        protected string _lastBattleType;
        protected bool? _preprocessedPrizesReadyForClaim;
        protected DispatchingDictionary<string, double, double?> _videoOfferSpawnTimes;
        protected DispatchingDictionary<string, int, int?> _videoOffersViewCounts;
        
        /// <summary>
        /// The properties are read-only. Outside a subclass, the backing fields change only in the
        /// constructor and in Dispatch.
        /// </summary>
        public DispatchingDictionary<string, int, int?> videoOffersViewCounts {
            get { return _get_videoOffersViewCounts(); }
        }
        
        public DispatchingDictionary<string, double, double?> videoOfferSpawnTimes {
            get { return _get_videoOfferSpawnTimes(); }
        }
        
        public bool? preprocessedPrizesReadyForClaim {
            get { return _get_preprocessedPrizesReadyForClaim(); }
        }
        
        public string lastBattleType {
            get { return _get_lastBattleType(); }
        }
        
        public DispatchingDictionary<string, int, int?> lastBattleReward {
            get { return _get_lastBattleReward(); }
        }
        
        public VideoAdsRewards currentRewards {
            get { return _get_currentRewards(); }
        }
        
        public double? currentAdStartTime {
            get { return _get_currentAdStartTime(); }
        }
        
        public string currentAdContentId {
            get { return _get_currentAdContentId(); }
        }
        
        /// <summary>
        /// Each key is checked with Reflect.hasField first, so an absent key leaves its field null.
        /// A key that is present is always converted, even when its value is null. Dispatch differs
        /// here: it maps a null value straight to null.
        /// </summary>
        public RewardedVideoData(object value) {
            if (haxe.root.Reflect.hasField(value, "currentAdContentId")) {
                this._currentAdContentId = Runtime.toString(Runtime.getField(value, "currentAdContentId", 455903320, true));
            }
            
            if (haxe.root.Reflect.hasField(value, "currentAdStartTime")) {
                // The cast wraps an already converted double, so a present key never leaves this
                // field null.
                this._currentAdStartTime = (double?) Runtime.toDouble(Runtime.getField(value, "currentAdStartTime", 280789107, true));
            }
            
            if (haxe.root.Reflect.hasField(value, "currentRewards")) {
                // The raw nested value is handed to VideoAdsRewards, which does its own reading.
                this._currentRewards = new VideoAdsRewards(Runtime.getField(value, "currentRewards", 961698539, true));
            }
            
            if (haxe.root.Reflect.hasField(value, "lastBattleReward")) {
                // The dictionary receives a key function that returns the key string unchanged and
                // a value function that converts each raw value with Runtime.toInt. The ?? creates
                // each helper on first use and then keeps reusing the same instance.
                this._lastBattleReward = new DispatchingDictionary<string, int, int?>(new Func<string, string>((RewardedVideoData_new_711__Fun_4.__hx_current ?? (RewardedVideoData_new_711__Fun_4.__hx_current = new RewardedVideoData_new_711__Fun_4())).Delegate), new Func<object, int>((RewardedVideoData_new_711__Fun_3.__hx_current ?? (RewardedVideoData_new_711__Fun_3.__hx_current = new RewardedVideoData_new_711__Fun_3())).Delegate), Runtime.getField(value, "lastBattleReward", 1383042621, true));
            }
            
            if (haxe.root.Reflect.hasField(value, "lastBattleType")) {
                this._lastBattleType = Runtime.toString(Runtime.getField(value, "lastBattleType", 1308390920, true));
            }
            
            if (haxe.root.Reflect.hasField(value, "preprocessedPrizesReadyForClaim")) {
                this._preprocessedPrizesReadyForClaim = Runtime.toBool(Runtime.getField(value, "preprocessedPrizesReadyForClaim", 1955627914, true));
            }
            
            if (haxe.root.Reflect.hasField(value, "videoOfferSpawnTimes")) {
                this._videoOfferSpawnTimes = new DispatchingDictionary<string, double, double?>(new Func<string, string>((RewardedVideoData_new_711__Fun_2.__hx_current ?? (RewardedVideoData_new_711__Fun_2.__hx_current = new RewardedVideoData_new_711__Fun_2())).Delegate), new Func<object, double>((RewardedVideoData_new_711__Fun_1.__hx_current ?? (RewardedVideoData_new_711__Fun_1.__hx_current = new RewardedVideoData_new_711__Fun_1())).Delegate), Runtime.getField(value, "videoOfferSpawnTimes", 1708578316, true));
            }
            
            if (haxe.root.Reflect.hasField(value, "videoOffersViewCounts")) {
                // View counts use their own helper pair (Fun_0 for keys, Fun for values), separate
                // from the lastBattleReward pair, although both convert in the same way.
                this._videoOffersViewCounts = new DispatchingDictionary<string, int, int?>(new Func<string, string>((RewardedVideoData_new_711__Fun_0.__hx_current ?? (RewardedVideoData_new_711__Fun_0.__hx_current = new RewardedVideoData_new_711__Fun_0())).Delegate), new Func<object, int>((RewardedVideoData_new_711__Fun.__hx_current ?? (RewardedVideoData_new_711__Fun.__hx_current = new RewardedVideoData_new_711__Fun())).Delegate), Runtime.getField(value, "videoOffersViewCounts", 4784603, true));
            }
        }
        
        protected string _get_currentAdContentId() {
            return this._currentAdContentId;
        }
        
        protected double? _get_currentAdStartTime() {
            return this._currentAdStartTime;
        }
        
        protected VideoAdsRewards _get_currentRewards() {
            return this._currentRewards;
        }
        
        protected DispatchingDictionary<string, int, int?> _get_lastBattleReward() {
            return this._lastBattleReward;
        }
        
        protected string _get_lastBattleType() {
            return this._lastBattleType;
        }
        
        protected bool? _get_preprocessedPrizesReadyForClaim() {
            return this._preprocessedPrizesReadyForClaim;
        }
        
        protected DispatchingDictionary<string, double, double?> _get_videoOfferSpawnTimes() {
            return this._videoOfferSpawnTimes;
        }
        
        protected DispatchingDictionary<string, int, int?> _get_videoOffersViewCounts() {
            return this._videoOffersViewCounts;
        }
        
        /// <summary>
        /// Applies one change whose path has a field of this object on top. The path must not be
        /// empty, because Pop throws on an empty stack. It returns true when the top part matched a
        /// field. For example, a stack holding only "lastBattleType" replaces the string and raises
        /// lastBattleTypeChanged. A stack with "currentRewards" on top of further parts forwards
        /// those parts to currentRewards.Dispatch.
        /// </summary>
        public virtual bool Dispatch(Stack<string> path, object value) {
            string pathPart = path.Pop();
            // Despite its name, this is true when parts remain below the popped one. That means
            // the change targets something inside the field rather than the field itself.
            bool pathComplete = path.Count > 0;
            switch (pathPart) {
                case "currentAdContentId":
                {
                    if (!pathComplete) {
                        // A null value clears the field instead of being converted. The handler
                        // receives the stored value, so it matches what the property returns.
                        this._currentAdContentId = (value == null) ? ((string) (null) ) : Runtime.toString(value);
                        if (this.currentAdContentIdChanged != null) {
                            this.currentAdContentIdChanged(this._currentAdContentId);
                        }
                        
                    }
                    else  {
                        // A string field has no children, so a deeper path is rejected with an
                        // exception rather than ignored.
                        throw new System.Exception("Invalid change dispatch: currentAdContentId");
                    }
                    
                    break;
                }
                
                
                case "currentAdStartTime":
                {
                    if (!pathComplete) {
                        // A null value clears the start time. Any other value is converted and
                        // wrapped, so the field is then non-null.
                        this._currentAdStartTime = (value == null) ? ((double?) (null) ) : ((double?) (Runtime.toDouble(value)) );
                        if (this.currentAdStartTimeChanged != null) {
                            this.currentAdStartTimeChanged(this._currentAdStartTime);
                        }
                        
                    }
                    else  {
                        throw new System.Exception("Invalid change dispatch: currentAdStartTime");
                    }
                    
                    break;
                }
                
                
                case "currentRewards":
                {
                    if (!pathComplete) {
                        // A full replacement builds a new VideoAdsRewards from the raw value.
                        // Handlers attached to the old instance are not carried over, and
                        // currentRewardsChanged is the signal that the instance itself changed.
                        this._currentRewards = (value == null) ? ((VideoAdsRewards) (null) ) : new VideoAdsRewards(value);
                        if (this.currentRewardsChanged != null) {
                            this.currentRewardsChanged(this._currentRewards);
                        }
                        
                    }
                    else  {
                        // The rest of the path goes through the property to the existing object,
                        // which must already be set. This method returns true whatever the child's
                        // Dispatch returns, and raises no event of its own.
                        this.currentRewards.Dispatch(path, value);
                    }
                    
                    break;
                }
                
                
                case "lastBattleReward":
                {
                    if (!pathComplete) {
                        // Built as in the constructor but with the Dispatch-side helper classes. A
                        // replaced dictionary still converts keys as strings and values with
                        // Runtime.toInt.
                        this._lastBattleReward = (value == null) ? ((DispatchingDictionary<string, int, int?>) (null) ) : new DispatchingDictionary<string, int, int?>(new Func<string, string>((RewardedVideoData_Dispatch_711__Fun_4.__hx_current ?? (RewardedVideoData_Dispatch_711__Fun_4.__hx_current = new RewardedVideoData_Dispatch_711__Fun_4())).Delegate), new Func<object, int>((RewardedVideoData_Dispatch_711__Fun_3.__hx_current ?? (RewardedVideoData_Dispatch_711__Fun_3.__hx_current = new RewardedVideoData_Dispatch_711__Fun_3())).Delegate), value);
                        if (this.lastBattleRewardChanged != null) {
                            this.lastBattleRewardChanged(this._lastBattleReward);
                        }
                        
                    }
                    else  {
                        // The remaining parts go to the existing dictionary's own Dispatch.
                        // lastBattleRewardChanged is not raised for this nested change.
                        this.lastBattleReward.Dispatch(path, value);
                    }
                    
                    break;
                }
                
                
                case "lastBattleType":
                {
                    if (!pathComplete) {
                        // Same null handling as currentAdContentId: null clears the field, and any
                        // other value passes through Runtime.toString.
                        this._lastBattleType = (value == null) ? ((string) (null) ) : Runtime.toString(value);
                        if (this.lastBattleTypeChanged != null) {
                            this.lastBattleTypeChanged(this._lastBattleType);
                        }
                        
                    }
                    else  {
                        throw new System.Exception("Invalid change dispatch: lastBattleType");
                    }
                    
                    break;
                }
                
                
                case "preprocessedPrizesReadyForClaim":
                {
                    if (!pathComplete) {
                        // A null value clears the flag, so the property can be true, false or
                        // null, and handlers must treat null apart from false.
                        this._preprocessedPrizesReadyForClaim = (value == null) ? ((bool?) (null) ) : ((bool?) (Runtime.toBool(value)) );
                        if (this.preprocessedPrizesReadyForClaimChanged != null) {
                            this.preprocessedPrizesReadyForClaimChanged(this._preprocessedPrizesReadyForClaim);
                        }
                        
                    }
                    else  {
                        throw new System.Exception("Invalid change dispatch: preprocessedPrizesReadyForClaim");
                    }
                    
                    break;
                }
                
                
                case "videoOfferSpawnTimes":
                {
                    if (!pathComplete) {
                        this._videoOfferSpawnTimes = (value == null) ? ((DispatchingDictionary<string, double, double?>) (null) ) : new DispatchingDictionary<string, double, double?>(new Func<string, string>((RewardedVideoData_Dispatch_711__Fun_2.__hx_current ?? (RewardedVideoData_Dispatch_711__Fun_2.__hx_current = new RewardedVideoData_Dispatch_711__Fun_2())).Delegate), new Func<object, double>((RewardedVideoData_Dispatch_711__Fun_1.__hx_current ?? (RewardedVideoData_Dispatch_711__Fun_1.__hx_current = new RewardedVideoData_Dispatch_711__Fun_1())).Delegate), value);
                        if (this.videoOfferSpawnTimesChanged != null) {
                            this.videoOfferSpawnTimesChanged(this._videoOfferSpawnTimes);
                        }
                        
                    }
                    else  {
                        // A nested change is forwarded to the current dictionary, which must not
                        // be null at this point.
                        this.videoOfferSpawnTimes.Dispatch(path, value);
                    }
                    
                    break;
                }
                
                
                case "videoOffersViewCounts":
                {
                    if (!pathComplete) {
                        // Same int conversion as lastBattleReward, built from the helper pair
                        // Fun_0 and Fun.
                        this._videoOffersViewCounts = (value == null) ? ((DispatchingDictionary<string, int, int?>) (null) ) : new DispatchingDictionary<string, int, int?>(new Func<string, string>((RewardedVideoData_Dispatch_711__Fun_0.__hx_current ?? (RewardedVideoData_Dispatch_711__Fun_0.__hx_current = new RewardedVideoData_Dispatch_711__Fun_0())).Delegate), new Func<object, int>((RewardedVideoData_Dispatch_711__Fun.__hx_current ?? (RewardedVideoData_Dispatch_711__Fun.__hx_current = new RewardedVideoData_Dispatch_711__Fun())).Delegate), value);
                        if (this.videoOffersViewCountsChanged != null) {
                            this.videoOffersViewCountsChanged(this._videoOffersViewCounts);
                        }
                        
                    }
                    else  {
                        // No event is raised here for a nested change. Anything listening for it
                        // must watch the dictionary itself.
                        this.videoOffersViewCounts.Dispatch(path, value);
                    }
                    
                    break;
                }
                
                
                default:
                {
                    // Pushing the part back restores the stack to its state on entry, so the
                    // caller can pass the same path elsewhere.
                    path.Push(pathPart);
                    return false;
                }
                
            }
            
            // Reached only when a matched case finished without throwing.
            return true;
        }
        
    }
}




namespace lanvetor.evtedor.gameData
{
    /// <summary>
    /// Key function for lastBattleReward when Dispatch replaces it. The override makes it callable
    /// through haxe.lang.Function's one-argument object invoke, while Delegate is what the Func
    /// wraps.
    /// </summary>
    public class RewardedVideoData_Dispatch_711__Fun_4 : haxe.lang.Function
    {
        
        public RewardedVideoData_Dispatch_711__Fun_4() : base(1, 0)
        {
        }
        
        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            // If the object argument is Runtime.undefined, the value came in the float slot, so
            // that number is boxed and then turned into a string. Otherwise the object itself is
            // converted.
            string k = ((__fn_dyn1 == Runtime.undefined) ? ( global::haxe.lang.Runtime.toString(((object) (__fn_float1)))) : ( global::haxe.lang.Runtime.toString(__fn_dyn1)) );
            return Delegate(k);
        }
        
        /// <summary>
        /// Set lazily by the ?? in Dispatch. The class holds no state, so any instance behaves the
        /// same.
        /// </summary>
        public static RewardedVideoData_Dispatch_711__Fun_4 __hx_current;
        
        /// <summary>
        /// Identity: a key that is already a string is kept as it is.
        /// </summary>
        public string Delegate(string k)
        {
            return k;
        }
        
    }
}



namespace lanvetor.evtedor.gameData
{
    /// <summary>
    /// Value function for lastBattleReward when Dispatch replaces it. It converts each raw value to
    /// an int.
    /// </summary>
    public class RewardedVideoData_Dispatch_711__Fun_3 : haxe.lang.Function
    {
        
        public RewardedVideoData_Dispatch_711__Fun_3() : base(1, 1)
        {
        }
        
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
        {
            // A float-slot call, for example with 5 and an undefined object argument, boxes 5 and
            // passes it on to Runtime.toInt.
            object v = ((__fn_dyn1 == Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1);
            // The int result widens to double to fit the float-returning override.
            return Delegate(v);
        }
        
        public static RewardedVideoData_Dispatch_711__Fun_3 __hx_current;
        
        public int Delegate(object v)
        {
            return Runtime.toInt(v);
        }
        
    }
}



namespace lanvetor.evtedor.gameData
{
    /// <summary>
    /// Key function for videoOfferSpawnTimes on the Dispatch side. It has the same string-or-float
    /// argument handling as the other key helpers.
    /// </summary>
    public class RewardedVideoData_Dispatch_711__Fun_2 : haxe.lang.Function
    {
        
        public RewardedVideoData_Dispatch_711__Fun_2() : base(1, 0)
        {
        }
        
        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            // An undefined object argument means the value came in the float slot, so the float is
            // what gets stringified.
            string k1 = ((__fn_dyn1 == Runtime.undefined) ? ( global::haxe.lang.Runtime.toString(((object) (__fn_float1)))) : ( global::haxe.lang.Runtime.toString(__fn_dyn1)) );
            return Delegate(k1);
        }
        
        public static RewardedVideoData_Dispatch_711__Fun_2 __hx_current;
        
        public string Delegate(string k1)
        {
            return k1;
        }
        
    }
}



namespace lanvetor.evtedor.gameData
{
    public class RewardedVideoData_Dispatch_711__Fun_1 : haxe.lang.Function
    {
        
        public RewardedVideoData_Dispatch_711__Fun_1() : base(1, 1)
        {
        }
        
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
        {
            object v1 = ((__fn_dyn1 == Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1);
            return Delegate(v1);
        }
        
        public static RewardedVideoData_Dispatch_711__Fun_1 __hx_current;
        
        public double Delegate(object v1)
        {
            return Runtime.toDouble(v1);
        }
        
    }
}



namespace lanvetor.evtedor.gameData
{
    /// <summary>
    /// Key function for videoOffersViewCounts on the Dispatch side. It returns the converted string
    /// unchanged.
    /// </summary>
    public class RewardedVideoData_Dispatch_711__Fun_0 : haxe.lang.Function
    {
        
        public RewardedVideoData_Dispatch_711__Fun_0() : base(1, 0)
        {
        }
        
        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            // The float slot is used only when the object argument is Runtime.undefined.
            string k2 = ((__fn_dyn1 == Runtime.undefined) ? ( global::haxe.lang.Runtime.toString(((object) (__fn_float1)))) : ( global::haxe.lang.Runtime.toString(__fn_dyn1)) );
            return Delegate(k2);
        }
        
        public static RewardedVideoData_Dispatch_711__Fun_0 __hx_current;
        
        public string Delegate(string k2)
        {
            return k2;
        }
        
    }
}



namespace lanvetor.evtedor.gameData
{
    /// <summary>
    /// Value function for videoOffersViewCounts on the Dispatch side. It converts to int like the
    /// lastBattleReward helper.
    /// </summary>
    public class RewardedVideoData_Dispatch_711__Fun : haxe.lang.Function
    {
        
        public RewardedVideoData_Dispatch_711__Fun() : base(1, 1)
        {
        }
        
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
        {
            // Float-slot arguments are boxed first so that a single Delegate handles both call
            // forms.
            object v2 = ((__fn_dyn1 == Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1);
            return Delegate(v2);
        }
        
        public static RewardedVideoData_Dispatch_711__Fun __hx_current;
        
        public int Delegate(object v2)
        {
            return Runtime.toInt(v2);
        }
        
    }
}



namespace lanvetor.evtedor.gameData
{
    /// <summary>
    /// Constructor-side key function for lastBattleReward. It is separate from the Dispatch-side
    /// class but behaves the same.
    /// </summary>
    public class RewardedVideoData_new_711__Fun_4 : haxe.lang.Function
    {
        
        public RewardedVideoData_new_711__Fun_4() : base(1, 0)
        {
        }
        
        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            // A Runtime.undefined object argument switches to the float slot before converting to
            // a string.
            string k = ((__fn_dyn1 == Runtime.undefined) ? ( global::haxe.lang.Runtime.toString(((object) (__fn_float1)))) : ( global::haxe.lang.Runtime.toString(__fn_dyn1)) );
            return Delegate(k);
        }
        
        /// <summary>
        /// Created on first use by the ?? in the constructor and then shared by every later
        /// RewardedVideoData.
        /// </summary>
        public static RewardedVideoData_new_711__Fun_4 __hx_current;
        
        public string Delegate(string k)
        {
            return k;
        }
        
    }
}



namespace lanvetor.evtedor.gameData
{
    /// <summary>
    /// Constructor-side value function for lastBattleReward, converting with Runtime.toInt.
    /// </summary>
    public class RewardedVideoData_new_711__Fun_3 : haxe.lang.Function
    {
        
        public RewardedVideoData_new_711__Fun_3() : base(1, 1)
        {
        }
        
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
        {
            // Boxing the float-slot value lets Runtime.toInt receive either call form.
            object v = ((__fn_dyn1 == Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1);
            return Delegate(v);
        }
        
        public static RewardedVideoData_new_711__Fun_3 __hx_current;
        
        public int Delegate(object v)
        {
            return Runtime.toInt(v);
        }
        
    }
}



namespace lanvetor.evtedor.gameData
{
    /// <summary>
    /// Constructor-side key function for videoOfferSpawnTimes.
    /// </summary>
    public class RewardedVideoData_new_711__Fun_2 : haxe.lang.Function
    {
        
        public RewardedVideoData_new_711__Fun_2() : base(1, 0)
        {
        }
        
        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            // The object argument is stringified unless it is Runtime.undefined, in which case the
            // float slot is used.
            string k1 = ((__fn_dyn1 == Runtime.undefined) ? ( global::haxe.lang.Runtime.toString(((object) (__fn_float1)))) : ( global::haxe.lang.Runtime.toString(__fn_dyn1)) );
            return Delegate(k1);
        }
        
        public static RewardedVideoData_new_711__Fun_2 __hx_current;
        
        public string Delegate(string k1)
        {
            return k1;
        }
        
    }
}



namespace lanvetor.evtedor.gameData
{
    public class RewardedVideoData_new_711__Fun_1 : haxe.lang.Function
    {
        
        public RewardedVideoData_new_711__Fun_1() : base(1, 1)
        {
        }
        
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
        {
            // The float-slot value is boxed and then converted back, so both call forms give a
            // double.
            object v1 = ((__fn_dyn1 == Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1);
            return Delegate(v1);
        }
        
        public static RewardedVideoData_new_711__Fun_1 __hx_current;
        
        public double Delegate(object v1)
        {
            return Runtime.toDouble(v1);
        }
        
    }
}



namespace lanvetor.evtedor.gameData
{
    /// <summary>
    /// Constructor-side key function for videoOffersViewCounts.
    /// </summary>
    public class RewardedVideoData_new_711__Fun_0 : haxe.lang.Function
    {
        
        public RewardedVideoData_new_711__Fun_0() : base(1, 0)
        {
        }
        
        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            // Same slot choice as the other key helpers, with Runtime.undefined marking a
            // float-slot call.
            string k2 = ((__fn_dyn1 == Runtime.undefined) ? ( global::haxe.lang.Runtime.toString(((object) (__fn_float1)))) : ( global::haxe.lang.Runtime.toString(__fn_dyn1)) );
            return Delegate(k2);
        }
        
        public static RewardedVideoData_new_711__Fun_0 __hx_current;
        
        public string Delegate(string k2)
        {
            return k2;
        }
        
    }
}



namespace lanvetor.evtedor.gameData
{
    /// <summary>
    /// Constructor-side value function for videoOffersViewCounts, converting with Runtime.toInt.
    /// </summary>
    public class RewardedVideoData_new_711__Fun : haxe.lang.Function
    {
        
        public RewardedVideoData_new_711__Fun() : base(1, 1)
        {
        }
        
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
        {
            // The float slot is boxed when the object argument is Runtime.undefined.
            object v2 = ((__fn_dyn1 == Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1);
            return Delegate(v2);
        }
        
        public static RewardedVideoData_new_711__Fun __hx_current;
        
        /// <summary>
        /// Returns an int, which the float-returning invoke above widens to double.
        /// </summary>
        public int Delegate(object v2)
        {
            return Runtime.toInt(v2);
        }
        
    }
}
