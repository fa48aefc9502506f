/*
 * Mirrors a reward record for an NPC chain event. The constructor copies required keys straight
 * from a dynamic object and copies difficulty, playerLevel and stage only when the object has
 * them, leaving them null otherwise. After construction the values change through Dispatch, which
 * takes a stack of field names, pops one, writes the converted value into the matching field and
 * then raises that field's event with the stored value. Names it doesn't own are handed back to
 * the caller with the stack untouched.
 */
using System;

namespace lanvetor.evtedor.gameData
{
#pragma warning disable 109, 114, 219, 429, 168, 162

public class NpcChainEventReward : global::lanvetor.IDispatcher {
    /// <summary>
    /// Numeric keys are read as doubles with getField_f and cast to int, which drops the fraction
    /// toward zero: 4.7 cells becomes 4 and -1.5 becomes -1. rewardMultiplier is the exception and
    /// keeps the full double.
    /// </summary>
    public NpcChainEventReward(object value)
	{
        unchecked
		{
            this._chainId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "chainId", 1233377084, true));
            this._completedCellCount = ((int) (global::haxe.lang.Runtime.getField_f(value, "completedCellCount", 618241218, true)) );
            {
                // Reflect.hasField guards the optional keys, so when difficulty is absent the
                // field keeps its default null rather than reading a missing value.
                if (((bool) (global::haxe.root.Reflect.hasField(value, "difficulty")) )) {
                    this._difficulty = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "difficulty", 1200508475, true));
                }

            }

            this._eventId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "eventId", 110805653, true));
            {
                if (((bool) (global::haxe.root.Reflect.hasField(value, "playerLevel")) )) {
                    // playerLevel goes through Runtime.toInt rather than a double cast and is
                    // wrapped in Nullable, so an absent level (null) stays distinct from a level
                    // of 0.
                    this._playerLevel = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "playerLevel", 2034350691, true))) );
                }

            }

            this._points = ((int) (global::haxe.lang.Runtime.getField_f(value, "points", 1999508003, true)) );
            this._position = ((int) (global::haxe.lang.Runtime.getField_f(value, "position", 1257939113, true)) );
            this._reward = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "reward", 186260335, true));
            // Read as a double with getField_f and stored without a cast.
            this._rewardMultiplier = global::haxe.lang.Runtime.getField_f(value, "rewardMultiplier", 2099529680, true);
            {
                if (((bool) (global::haxe.root.Reflect.hasField(value, "stage")) )) {
                    // stage follows the same pattern: a missing key leaves _stage null, with
                    // HasValue false.
                    this._stage = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "stage", 67857086, true))) );
                }

            }

            // completedCellCount and totalCellCount are stored independently, and nothing here
            // checks that completed stays at or below total.
            this._totalCellCount = ((int) (global::haxe.lang.Runtime.getField_f(value, "totalCellCount", 279862121, true)) );
        }
        #line default
    }


    protected string _chainId;

    protected int _completedCellCount;

    /// <summary>
    /// Null when the source object had no difficulty key or a later dispatch set it to null.
    /// </summary>
    protected string _difficulty;

    protected string _eventId;

    /// <summary>
    /// Null means no level was supplied, while 0 is a real value.
    /// </summary>
    protected global::System.Nullable<int> _playerLevel;

    protected int _points;

    protected int _position;

    protected string _reward;

    /// <summary>
    /// Kept as a double, the only fractional field in this class.
    /// </summary>
    protected double _rewardMultiplier;

    protected global::System.Nullable<int> _stage;

    protected int _totalCellCount;
    /// <summary>
    /// Each event is raised only by Dispatch, after the field is written, and carries the new
    /// value. Construction raises none.
    /// </summary>
    public event System.Action<string> chainIdChanged;

    public event System.Action<int> completedCellCountChanged;

    public event System.Action<string> difficultyChanged;

    public event System.Action<string> eventIdChanged;

    public event System.Action<System.Nullable<int>> playerLevelChanged;

    public event System.Action<int> pointsChanged;

    public event System.Action<int> positionChanged;

    public event System.Action<string> rewardChanged;

    public event System.Action<double> rewardMultiplierChanged;

    public event System.Action<System.Nullable<int>> stageChanged;

    public event System.Action<int> totalCellCountChanged;

    /// <summary>
    /// Properties have no setters, so outside a subclass Dispatch is the only way to change a value
    /// after construction.
    /// </summary>
    public string chainId {
        get {
            return this._get_chainId();
        }
    }


    public int completedCellCount {
        get {
            return this._get_completedCellCount();
        }
    }


    public string difficulty {
        get {
            return this._get_difficulty();
        }
    }


    public string eventId {
        get {
            return this._get_eventId();
        }
    }


    public global::System.Nullable<int> playerLevel {
        get {
            return this._get_playerLevel();
        }
    }


    public int points {
        get {
            return this._get_points();
        }
    }


    public int position {
        get {
            return this._get_position();
        }
    }


    public string reward {
        get {
            return this._get_reward();
        }
    }


    public double rewardMultiplier {
        get {
            return this._get_rewardMultiplier();
        }
    }


    public global::System.Nullable<int> stage {
        get {
            return this._get_stage();
        }
    }


    public int totalCellCount {
        get {
            return this._get_totalCellCount();
        }
    }


    /// <summary>
    /// Handles one step of a change path. The top of the stack names the field and len records
    /// whether it was the last step. Every field here is a leaf. A matching name with steps left
    /// throws. A matching name with no steps left stores the converted value, raises the event and
    /// returns true. An unmatched name returns false. Example: a stack containing just "points"
    /// with value 12 sets _points to 12 and calls pointsChanged(12).
    /// </summary>
    public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
        string field = path.Pop();
        bool len = ( path.Count == 0 );
        switch (field) {
            case "chainId":
            {
                if (len) {
                    this._chainId = global::haxe.lang.Runtime.toString(value);
                    if (!object.ReferenceEquals(chainIdChanged, null)) {
                        this.chainIdChanged(this._chainId);
                    }
                    return true;
                }
                else {
                    // Scalar fields have no children, so a longer path here is malformed and stops
                    // with an exception rather than being ignored.
                    throw new global::System.Exception("Invalid change dispatch: chainId");
                }

            }


            case "completedCellCount":
            {
                if (len) {
                    // Runtime.toInt converts the incoming dynamic value directly, unlike the
                    // constructor's double read plus cast.
                    this._completedCellCount = global::haxe.lang.Runtime.toInt(value);
                    if (!object.ReferenceEquals(completedCellCountChanged, null)) {
                        this.completedCellCountChanged(this._completedCellCount);
                    }
                    return true;
                }
                else {
                    throw new global::System.Exception("Invalid change dispatch: completedCellCount");
                }

            }


            case "difficulty":
            {
                if (len) {
                    // The three optional fields accept null explicitly, so a dispatch can clear
                    // them back to the absent state, and the listener then receives null.
                    this._difficulty = ( ( value == null ) ? null : global::haxe.lang.Runtime.toString(value) );
                    if (!object.ReferenceEquals(difficultyChanged, null)) {
                        this.difficultyChanged(this._difficulty);
                    }
                    return true;
                }
                else {
                    throw new global::System.Exception("Invalid change dispatch: difficulty");
                }

            }


            case "eventId":
            {
                if (len) {
                    this._eventId = global::haxe.lang.Runtime.toString(value);
                    if (!object.ReferenceEquals(eventIdChanged, null)) {
                        this.eventIdChanged(this._eventId);
                    }
                    return true;
                }
                else {
                    throw new global::System.Exception("Invalid change dispatch: eventId");
                }

            }


            case "playerLevel":
            {
                if (len) {
                    // A null value clears playerLevel to an empty Nullable and listeners get null.
                    // Any other value is converted with Runtime.toInt.
                    this._playerLevel = ( ( value == null ) ? default(global::System.Nullable<int>) : ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(value)) ) );
                    if (!object.ReferenceEquals(playerLevelChanged, null)) {
                        this.playerLevelChanged(this._playerLevel);
                    }
                    return true;
                }
                else {
                    throw new global::System.Exception("Invalid change dispatch: playerLevel");
                }

            }


            case "points":
            {
                if (len) {
                    this._points = global::haxe.lang.Runtime.toInt(value);
                    if (!object.ReferenceEquals(pointsChanged, null)) {
                        this.pointsChanged(this._points);
                    }
                    return true;
                }
                else {
                    throw new global::System.Exception("Invalid change dispatch: points");
                }

            }


            case "position":
            {
                if (len) {
                    this._position = global::haxe.lang.Runtime.toInt(value);
                    if (!object.ReferenceEquals(positionChanged, null)) {
                        this.positionChanged(this._position);
                    }
                    return true;
                }
                else {
                    throw new global::System.Exception("Invalid change dispatch: position");
                }

            }


            case "reward":
            {
                if (len) {
                    this._reward = global::haxe.lang.Runtime.toString(value);
                    if (!object.ReferenceEquals(rewardChanged, null)) {
                        this.rewardChanged(this._reward);
                    }
                    return true;
                }
                else {
                    throw new global::System.Exception("Invalid change dispatch: reward");
                }

            }


            case "rewardMultiplier":
            {
                if (len) {
                    // Stored as a double, so a multiplier like 1.5 keeps its fraction.
                    this._rewardMultiplier = global::haxe.lang.Runtime.toDouble(value);
                    if (!object.ReferenceEquals(rewardMultiplierChanged, null)) {
                        this.rewardMultiplierChanged(this._rewardMultiplier);
                    }
                    return true;
                }
                else {
                    throw new global::System.Exception("Invalid change dispatch: rewardMultiplier");
                }

            }


            case "stage":
            {
                if (len) {
                    // Same clearing rule as playerLevel: null empties the Nullable, and anything
                    // else goes through Runtime.toInt.
                    this._stage = ( ( value == null ) ? default(global::System.Nullable<int>) : ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(value)) ) );
                    if (!object.ReferenceEquals(stageChanged, null)) {
                        this.stageChanged(this._stage);
                    }
                    return true;
                }
                else {
                    throw new global::System.Exception("Invalid change dispatch: stage");
                }

            }


            case "totalCellCount":
            {
                if (len) {
                    this._totalCellCount = global::haxe.lang.Runtime.toInt(value);
                    if (!object.ReferenceEquals(totalCellCountChanged, null)) {
                        this.totalCellCountChanged(this._totalCellCount);
                    }
                    return true;
                }
                else {
                    throw new global::System.Exception("Invalid change dispatch: totalCellCount");
                }

            }


            default:
            {
                // Pushes the name back so the stack is exactly as received, letting the caller try
                // another handler with the same path.
                path.Push(field);
                return false;
            }

        }

    }


    /// <summary>
    /// Getters return the fields as stored, and the three optional ones may return null.
    /// </summary>
    protected string _get_chainId() {
        return this._chainId;
    }


    protected int _get_completedCellCount() {
        return this._completedCellCount;
    }


    protected string _get_difficulty() {
        return this._difficulty;
    }


    protected string _get_eventId() {
        return this._eventId;
    }


    protected global::System.Nullable<int> _get_playerLevel() {
        return this._playerLevel;
    }


    protected int _get_points() {
        return this._points;
    }


    protected int _get_position() {
        return this._position;
    }


    protected string _get_reward() {
        return this._reward;
    }


    protected double _get_rewardMultiplier() {
        return this._rewardMultiplier;
    }


    protected global::System.Nullable<int> _get_stage() {
        return this._stage;
    }


    protected int _get_totalCellCount() {
        return this._totalCellCount;
    }

}


}
