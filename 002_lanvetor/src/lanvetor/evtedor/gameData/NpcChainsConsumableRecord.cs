/*
 * Tracks a double lastSpawnTime and three integer counts, loaded from a dynamic object and
 * afterwards changed through Dispatch. Dispatch pops one field name and rejects any longer path
 * for these leaf fields with an exception. Otherwise it stores the converted value and raises that
 * field's event. An unknown name is pushed back and reported with false.
 */
using System;

namespace lanvetor.evtedor.gameData
{
#pragma warning disable 109, 114, 219, 429, 168, 162

public class NpcChainsConsumableRecord : global::lanvetor.IDispatcher {
    /// <summary>
    /// Every key is required. The three counts are read as doubles and cast to int, so 2.0 becomes
    /// 2 and 2.9 also becomes 2.
    /// </summary>
    public NpcChainsConsumableRecord(object value)
	{
        unchecked
		{
            // lastSpawnTime keeps the full double, fractional part included.
            this._lastSpawnTime = global::haxe.lang.Runtime.getField_f(value, "lastSpawnTime", 717269682, true);
            this._payedToday = ((int) (global::haxe.lang.Runtime.getField_f(value, "payedToday", 568375930, true)) );
            this._recoveryPacks = ((int) (global::haxe.lang.Runtime.getField_f(value, "recoveryPacks", 955131365, true)) );
            this._remainsToday = ((int) (global::haxe.lang.Runtime.getField_f(value, "remainsToday", 1651828922, true)) );
        }
        #line default
    }


    protected double _lastSpawnTime;

    /// <summary>
    /// Nothing here relates payedToday, remainsToday and recoveryPacks. Each is set independently
    /// by the constructor or a dispatch, with no range check.
    /// </summary>
    protected int _payedToday;

    protected int _recoveryPacks;

    protected int _remainsToday;
    /// <summary>
    /// Each event fires from Dispatch after its field is updated, so a handler reading the property
    /// gets the same value it was passed.
    /// </summary>
    public event System.Action<double> lastSpawnTimeChanged;

    public event System.Action<int> payedTodayChanged;

    public event System.Action<int> recoveryPacksChanged;

    public event System.Action<int> remainsTodayChanged;

    public double lastSpawnTime {
        get {
            return this._get_lastSpawnTime();
        }
    }


    public int payedToday {
        get {
            return this._get_payedToday();
        }
    }


    public int recoveryPacks {
        get {
            return this._get_recoveryPacks();
        }
    }


    public int remainsToday {
        get {
            return this._get_remainsToday();
        }
    }


    /// <summary>
    /// Example: a stack holding "remainsToday" alone with value 0 leaves len true, stores 0, raises
    /// remainsTodayChanged(0) and returns true. Zero is stored like any other count.
    /// </summary>
    public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
        string field = path.Pop();
        bool len = ( path.Count == 0 );
        switch (field) {
            case "lastSpawnTime":
            {
                if (len) {
                    this._lastSpawnTime = global::haxe.lang.Runtime.toDouble(value);
                    if (!object.ReferenceEquals(lastSpawnTimeChanged, null)) {
                        this.lastSpawnTimeChanged(this._lastSpawnTime);
                    }
                    return true;
                }
                else {
                    // A path with more steps after lastSpawnTime is invalid, because the field has
                    // no children.
                    throw new global::System.Exception("Invalid change dispatch: lastSpawnTime");
                }

            }


            case "payedToday":
            {
                if (len) {
                    // Converted with Runtime.toInt from whatever dynamic value arrives.
                    this._payedToday = global::haxe.lang.Runtime.toInt(value);
                    if (!object.ReferenceEquals(payedTodayChanged, null)) {
                        this.payedTodayChanged(this._payedToday);
                    }
                    return true;
                }
                else {
                    throw new global::System.Exception("Invalid change dispatch: payedToday");
                }

            }


            case "recoveryPacks":
            {
                if (len) {
                    this._recoveryPacks = global::haxe.lang.Runtime.toInt(value);
                    if (!object.ReferenceEquals(recoveryPacksChanged, null)) {
                        this.recoveryPacksChanged(this._recoveryPacks);
                    }
                    return true;
                }
                else {
                    throw new global::System.Exception("Invalid change dispatch: recoveryPacks");
                }

            }


            case "remainsToday":
            {
                if (len) {
                    this._remainsToday = global::haxe.lang.Runtime.toInt(value);
                    if (!object.ReferenceEquals(remainsTodayChanged, null)) {
                        this.remainsTodayChanged(this._remainsToday);
                    }
                    return true;
                }
                else {
                    throw new global::System.Exception("Invalid change dispatch: remainsToday");
                }

            }


            default:
            {
                // Pushed back unchanged so the caller can offer the same path to another handler.
                path.Push(field);
                return false;
            }

        }

    }


    protected double _get_lastSpawnTime() {
        return this._lastSpawnTime;
    }


    protected int _get_payedToday() {
        return this._payedToday;
    }


    protected int _get_recoveryPacks() {
        return this._recoveryPacks;
    }


    protected int _get_remainsToday() {
        return this._remainsToday;
    }

}


}
