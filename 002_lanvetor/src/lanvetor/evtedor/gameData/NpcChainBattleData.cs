/*
 * Holds two string identifiers read from a dynamic object and lets later updates, addressed by
 * field name, overwrite either one and notify listeners through its events. The constructor reads
 * both keys up front. Dispatch then takes one path step per call and returns false for names it
 * doesn't own.
 */
using System;

namespace lanvetor.evtedor.gameData
{
#pragma warning disable 109, 114, 219, 429, 168, 162

public class NpcChainBattleData : global::lanvetor.IDispatcher {
    /// <summary>
    /// Both keys are read without a hasField check, so each is treated as required.
    /// </summary>
    public NpcChainBattleData(object value)
	{
        unchecked
		{
            this._chainCellId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "chainCellId", 1857932798, true));
            this._chainEventId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "chainEventId", 272066452, true));
        }
        #line default
    }


    protected string _chainCellId;

    protected string _chainEventId;
    public event System.Action<string> chainCellIdChanged;

    public event System.Action<string> chainEventIdChanged;

    public string chainCellId {
        get {
            return this._get_chainCellId();
        }
    }


    public string chainEventId {
        get {
            return this._get_chainEventId();
        }
    }


    /// <summary>
    /// Pops the top path segment, and len is true only when that segment was the last, meaning the
    /// change targets this field directly. For example, a stack holding only "chainEventId" sets
    /// that field and raises chainEventIdChanged with the new value.
    /// </summary>
    public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
        string field = path.Pop();
        bool len = ( path.Count == 0 );
        switch (field) {
            case "chainCellId":
            {
                if (len) {
                    this._chainCellId = global::haxe.lang.Runtime.toString(value);
                    if (!object.ReferenceEquals(chainCellIdChanged, null)) {
                        this.chainCellIdChanged(this._chainCellId);
                    }
                    return true;
                }
                else {
                    // These fields are leaves, so any deeper path is rejected.
                    throw new global::System.Exception("Invalid change dispatch: chainCellId");
                }

            }


            case "chainEventId":
            {
                if (len) {
                    this._chainEventId = global::haxe.lang.Runtime.toString(value);
                    if (!object.ReferenceEquals(chainEventIdChanged, null)) {
                        this.chainEventIdChanged(this._chainEventId);
                    }
                    return true;
                }
                else {
                    throw new global::System.Exception("Invalid change dispatch: chainEventId");
                }

            }


            default:
            {
                // Restores the popped segment so the caller gets the stack back as it was and can
                // route it elsewhere.
                path.Push(field);
                return false;
            }

        }

    }


    protected string _get_chainCellId() {
        return this._chainCellId;
    }


    protected string _get_chainEventId() {
        return this._chainEventId;
    }

}


}
