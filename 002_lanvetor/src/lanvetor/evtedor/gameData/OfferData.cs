/*
 * Holds an offer's times, slot, tier and type strings, an int profit and start session, plus two
 * nested objects: a required OfferRewardDef and an optional OfferSrData. The constructor reads
 * everything from a dynamic object and builds the nested objects from their sub-objects. Dispatch
 * routes a stack of field names. Scalar fields accept only a one-step path, while rewards and
 * srData are either replaced whole or, when steps remain, pass the rest of the stack to the
 * child's own Dispatch.
 */
using System;

namespace lanvetor.evtedor.gameData
{
#pragma warning disable 109, 114, 219, 429, 168, 162

public class OfferData : global::lanvetor.IDispatcher {
    /// <summary>
    /// Time fields stay doubles. profit and startSession are read as doubles and cast to int,
    /// dropping any fraction, so 9.99 gives 9.
    /// </summary>
    public OfferData(object value)
	{
        unchecked
		{
            this._endTime = global::haxe.lang.Runtime.getField_f(value, "endTime", 790726024, true);
            this._offerSlot = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "offerSlot", 255585722, true));
            this._profit = ((int) (global::haxe.lang.Runtime.getField_f(value, "profit", 894630852, true)) );
            // The rewards sub-object is read without a presence check and handed straight to
            // OfferRewardDef's constructor.
            this._rewards = new global::lanvetor.evtedor.defData.OfferRewardDef(global::haxe.lang.Runtime.getField(value, "rewards", 733865508, true));
            {
                // srData is optional. Without the key, _srData stays null, and a nested srData
                // change then needs it to be set first.
                if (((bool) (global::haxe.root.Reflect.hasField(value, "srData")) )) {
                    this._srData = new global::lanvetor.evtedor.gameData.OfferSrData(global::haxe.lang.Runtime.getField(value, "srData", 1274356329, true));
                }

            }

            this._startSession = ((int) (global::haxe.lang.Runtime.getField_f(value, "startSession", 88341268, true)) );
            this._startTime = global::haxe.lang.Runtime.getField_f(value, "startTime", 99632527, true);
            this._tier = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "tier", 1291633954, true));
            this._type = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true));
            this._typeSlot = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "typeSlot", 958456280, true));
        }
        #line default
    }


    protected double _endTime;

    protected string _offerSlot;

    protected int _profit;

    /// <summary>
    /// Replaced, not mutated in place, when a dispatch targets rewards itself.
    /// </summary>
    protected global::lanvetor.evtedor.defData.OfferRewardDef _rewards;

    /// <summary>
    /// Null until the source has srData or a dispatch supplies a non-null value.
    /// </summary>
    protected global::lanvetor.evtedor.gameData.OfferSrData _srData;

    protected int _startSession;

    protected double _startTime;

    protected string _tier;

    protected string _type;

    protected string _typeSlot;
    /// <summary>
    /// Raised only by Dispatch after the field is written. The nested-path branches raise none of
    /// these.
    /// </summary>
    public event System.Action<double> endTimeChanged;

    public event System.Action<string> offerSlotChanged;

    public event System.Action<int> profitChanged;

    public event System.Action<lanvetor.evtedor.defData.OfferRewardDef> rewardsChanged;

    /// <summary>
    /// Receives null when a dispatch clears srData.
    /// </summary>
    public event System.Action<global::lanvetor.evtedor.gameData.OfferSrData> srDataChanged;

    public event System.Action<int> startSessionChanged;

    public event System.Action<double> startTimeChanged;

    public event System.Action<string> tierChanged;

    public event System.Action<string> typeChanged;

    public event System.Action<string> typeSlotChanged;

    public double endTime {
        get {
            return this._get_endTime();
        }
    }


    public string offerSlot {
        get {
            return this._get_offerSlot();
        }
    }


    public int profit {
        get {
            return this._get_profit();
        }
    }


    /// <summary>
    /// Properties have no setters, so after construction values change through Dispatch or through
    /// a subclass writing the protected fields.
    /// </summary>
    public global::lanvetor.evtedor.defData.OfferRewardDef rewards {
        get {
            return this._get_rewards();
        }
    }


    public global::lanvetor.evtedor.gameData.OfferSrData srData {
        get {
            return this._get_srData();
        }
    }


    public int startSession {
        get {
            return this._get_startSession();
        }
    }


    public double startTime {
        get {
            return this._get_startTime();
        }
    }


    public string tier {
        get {
            return this._get_tier();
        }
    }


    public string type {
        get {
            return this._get_type();
        }
    }


    public string typeSlot {
        get {
            return this._get_typeSlot();
        }
    }


    /// <summary>
    /// Pops one segment and sets len when it was the last. For a stack with "rewards" on top and
    /// another segment below it, len is false, so the remaining stack goes to rewards.Dispatch.
    /// This method then returns true without touching _rewards or raising rewardsChanged. With
    /// "rewards" alone, it builds a new OfferRewardDef from the value instead.
    /// </summary>
    public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
        string field = path.Pop();
        bool len = ( path.Count == 0 );
        switch (field) {
            case "endTime":
            {
                if (len) {
                    // Times are stored as doubles exactly as given, and nothing here keeps
                    // startTime before endTime.
                    this._endTime = global::haxe.lang.Runtime.toDouble(value);
                    if (!object.ReferenceEquals(endTimeChanged, null)) {
                        this.endTimeChanged(this._endTime);
                    }
                    return true;
                }
                else {
                    // Scalar fields have no children, so a longer path here is malformed and
                    // throws rather than being dropped.
                    throw new global::System.Exception("Invalid change dispatch: endTime");
                }

            }


            case "offerSlot":
            {
                if (len) {
                    this._offerSlot = global::haxe.lang.Runtime.toString(value);
                    if (!object.ReferenceEquals(offerSlotChanged, null)) {
                        this.offerSlotChanged(this._offerSlot);
                    }
                    return true;
                }
                else {
                    throw new global::System.Exception("Invalid change dispatch: offerSlot");
                }

            }


            case "profit":
            {
                if (len) {
                    this._profit = global::haxe.lang.Runtime.toInt(value);
                    if (!object.ReferenceEquals(profitChanged, null)) {
                        this.profitChanged(this._profit);
                    }
                    return true;
                }
                else {
                    throw new global::System.Exception("Invalid change dispatch: profit");
                }

            }


            case "rewards":
            {
                if (len) {
                    // A fresh object replaces the old one, so code still holding the previous
                    // OfferRewardDef no longer sees this offer's current rewards.
                    this._rewards = new global::lanvetor.evtedor.defData.OfferRewardDef(value);
                    if (!object.ReferenceEquals(rewardsChanged, null)) {
                        this.rewardsChanged(this._rewards);
                    }
                    return true;
                }
                else {
                    // The child handles the remaining steps, and this branch returns true without
                    // checking the child's result.
                    this.rewards.Dispatch(path, value);
                    return true;
                }

            }


            case "srData":
            {
                if (len) {
                    // A null value removes the srData, and any other value builds a new
                    // OfferSrData from it.
                    this._srData = ( ( value == null ) ? null : new global::lanvetor.evtedor.gameData.OfferSrData(value) );
                    if (!object.ReferenceEquals(srDataChanged, null)) {
                        this.srDataChanged(this._srData);
                    }
                    return true;
                }
                else {
                    // Goes through the srData property, so a nested change needs an srData object
                    // to exist. While _srData is null the call has no object to reach.
                    this.srData.Dispatch(path, value);
                    return true;
                }

            }


            case "startSession":
            {
                if (len) {
                    // Uses toInt here, versus the constructor's double cast; both yield an int.
                    this._startSession = global::haxe.lang.Runtime.toInt(value);
                    if (!object.ReferenceEquals(startSessionChanged, null)) {
                        this.startSessionChanged(this._startSession);
                    }
                    return true;
                }
                else {
                    throw new global::System.Exception("Invalid change dispatch: startSession");
                }

            }


            case "startTime":
            {
                if (len) {
                    this._startTime = global::haxe.lang.Runtime.toDouble(value);
                    if (!object.ReferenceEquals(startTimeChanged, null)) {
                        this.startTimeChanged(this._startTime);
                    }
                    return true;
                }
                else {
                    throw new global::System.Exception("Invalid change dispatch: startTime");
                }

            }


            case "tier":
            {
                if (len) {
                    this._tier = global::haxe.lang.Runtime.toString(value);
                    if (!object.ReferenceEquals(tierChanged, null)) {
                        this.tierChanged(this._tier);
                    }
                    return true;
                }
                else {
                    throw new global::System.Exception("Invalid change dispatch: tier");
                }

            }


            case "type":
            {
                if (len) {
                    this._type = global::haxe.lang.Runtime.toString(value);
                    if (!object.ReferenceEquals(typeChanged, null)) {
                        this.typeChanged(this._type);
                    }
                    return true;
                }
                else {
                    throw new global::System.Exception("Invalid change dispatch: type");
                }

            }


            case "typeSlot":
            {
                if (len) {
                    this._typeSlot = global::haxe.lang.Runtime.toString(value);
                    if (!object.ReferenceEquals(typeSlotChanged, null)) {
                        this.typeSlotChanged(this._typeSlot);
                    }
                    return true;
                }
                else {
                    throw new global::System.Exception("Invalid change dispatch: typeSlot");
                }

            }


            default:
            {
                // Pushed back so the stack returns to the caller intact, and false tells it this
                // object has no such field.
                path.Push(field);
                return false;
            }

        }

    }


    protected double _get_endTime() {
        return this._endTime;
    }


    protected string _get_offerSlot() {
        return this._offerSlot;
    }


    protected int _get_profit() {
        return this._profit;
    }


    protected global::lanvetor.evtedor.defData.OfferRewardDef _get_rewards() {
        return this._rewards;
    }


    /// <summary>
    /// May return null when no srData has been set.
    /// </summary>
    protected global::lanvetor.evtedor.gameData.OfferSrData _get_srData() {
        return this._srData;
    }


    protected int _get_startSession() {
        return this._startSession;
    }


    protected double _get_startTime() {
        return this._startTime;
    }


    protected string _get_tier() {
        return this._tier;
    }


    protected string _get_type() {
        return this._type;
    }


    protected string _get_typeSlot() {
        return this._typeSlot;
    }

}


}
