/*
 * Holds one slot skill, its level and skillId, read from a source object. Later changes are
 * applied through Dispatch, which updates a field and raises the matching event.
 */
using System;

namespace lanvetor.evtedor.defData {
    public class SlotSkillItem : global::lanvetor.IDispatcher {
        protected int _level = default(int);
        
        protected string _skillId = default(string);
        
        public SlotSkillItem(object value) {
            unchecked {
                this._level = ((int) (haxe.lang.Runtime.getField_f(value, "level", 1919096196, true)) );
            }
            this._skillId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "skillId", 857480140, true));
        }
        
        public int level {
            get {
                return this._get_level();
            }
        }
        
        public string skillId {
            get {
                return this._get_skillId();
            }
        }
        
        protected int _get_level() {
            return this._level;
        }
        
        protected string _get_skillId() {
            return this._skillId;
        }
        
        public event System.Action<string> skillIdChanged;
        
        public event System.Action<int> levelChanged;
        
        /// <summary>
        /// path is a stack of keys with the next key on top, and the top key is popped. level and
        /// skillId are leaves, so they are accepted only when the stack is then empty; a deeper
        /// path throws. An unrecognized key is pushed back and false is returned, leaving path as
        /// it was. true means the change was applied, and an empty stack makes Pop throw
        /// InvalidOperationException.
        /// </summary>
        public virtual bool Dispatch(System.Collections.Generic.Stack<string> path, object value) {
            string key = ((string) (path.Pop()) );
            bool hasMore = ((int) (path.Count) ) > 0;
            switch (((string) (key) )) {
                case "level": {
                    if (hasMore) {
                        throw new System.Exception("Invalid change dispatch: level");
                    }
                    else {
                        // Here toInt is used, whereas the constructor casts a getField_f double.
                        // The field is updated before the event fires, so a handler reading level
                        // sees the new value. No comparison with the old value is made, so the
                        // event fires even when the value is unchanged.
                        this._level = haxe.lang.Runtime.toInt(value);
                        if ((ReferenceEquals(this.levelChanged, null) == false)) {
                            this.levelChanged(((int) (this._level) ));
                        }
                    }
                    break;
                }
                
                
                case "skillId": {
                    if (hasMore) {
                        throw new System.Exception("Invalid change dispatch: skillId");
                    }
                    else {
                        this._skillId = haxe.lang.Runtime.toString(value);
                        if ((ReferenceEquals(this.skillIdChanged, null) == false)) {
                            this.skillIdChanged(((string) (this._skillId) ));
                        }
                    }
                    break;
                }
                
                
                default: {
                    path.Push(((string) (key) ));
                    return false;
                }
                
            }
            return true;
        }
    }
}
