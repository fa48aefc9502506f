/*
 * Keeps a score record of an id, two integer counters and a double time, filled from a dynamic
 * object and then kept current by Dispatch. Each Dispatch call consumes one field name from the
 * path stack, writes the converted value, raises the matching event and returns true. Names it
 * doesn't know go back on the stack with a false result.
 */
using System;

namespace lanvetor.evtedor.gameData
{
#pragma warning disable 109, 114, 219, 429, 168, 162

public class NpcChainScore : global::lanvetor.IDispatcher {
    /// <summary>
    /// All four keys are read unconditionally. points and progress come through getField_f as
    /// doubles and are cast to int, truncating 7.9 to 7, while time stays a double.
    /// </summary>
    public NpcChainScore(object value)
	{
        unchecked
		{
            this._id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "id", 23515, true));
            this._points = ((int) (global::haxe.lang.Runtime.getField_f(value, "points", 1999508003, true)) );
            this._progress = ((int) (global::haxe.lang.Runtime.getField_f(value, "progress", 103479213, true)) );
            this._time = global::haxe.lang.Runtime.getField_f(value, "time", 1291635725, true);
        }
        #line default
    }


    protected string _id;

    protected int _points;

    protected int _progress;

    /// <summary>
    /// time is the only fractional value here.
    /// </summary>
    protected double _time;
    /// <summary>
    /// Raised only from Dispatch, after the field holds the new value. The constructor raises none.
    /// </summary>
    public event System.Action<string> idChanged;

    public event System.Action<int> pointsChanged;

    public event System.Action<int> progressChanged;

    public event System.Action<double> timeChanged;

    public string id {
        get {
            return this._get_id();
        }
    }


    public int points {
        get {
            return this._get_points();
        }
    }


    public int progress {
        get {
            return this._get_progress();
        }
    }


    public double time {
        get {
            return this._get_time();
        }
    }


    /// <summary>
    /// A stack with only "progress" on it and value 3 sets _progress to 3 and raises
    /// progressChanged(3). A stack holding a further segment below "progress" throws, because none
    /// of these fields has children.
    /// </summary>
    public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
        string field = path.Pop();
        bool len = ( path.Count == 0 );
        switch (field) {
            case "id":
            {
                if (len) {
                    this._id = global::haxe.lang.Runtime.toString(value);
                    if (!object.ReferenceEquals(idChanged, null)) {
                        this.idChanged(this._id);
                    }
                    return true;
                }
                else {
                    throw new global::System.Exception("Invalid change dispatch: id");
                }

            }


            case "points":
            {
                if (len) {
                    // Uses toInt on the incoming dynamic value, where the constructor used a
                    // double read plus a cast.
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


            case "progress":
            {
                if (len) {
                    this._progress = global::haxe.lang.Runtime.toInt(value);
                    if (!object.ReferenceEquals(progressChanged, null)) {
                        this.progressChanged(this._progress);
                    }
                    return true;
                }
                else {
                    throw new global::System.Exception("Invalid change dispatch: progress");
                }

            }


            case "time":
            {
                if (len) {
                    this._time = global::haxe.lang.Runtime.toDouble(value);
                    if (!object.ReferenceEquals(timeChanged, null)) {
                        this.timeChanged(this._time);
                    }
                    return true;
                }
                else {
                    throw new global::System.Exception("Invalid change dispatch: time");
                }

            }


            default:
            {
                // Returning false with the stack restored lets the caller pass the same path to
                // another dispatcher.
                path.Push(field);
                return false;
            }

        }

    }


    protected string _get_id() {
        return this._id;
    }


    protected int _get_points() {
        return this._points;
    }


    protected int _get_progress() {
        return this._progress;
    }


    protected double _get_time() {
        return this._time;
    }

}


}
