/*
 * Keeps a reward's count, defId and level, first read from a source object and later updated in
 * place through Dispatch from the IDispatcher interface. Each accepted update raises the matching
 * Changed event with the new value, so listeners learn of changes pushed down a key path to this
 * object.
 */
using lanvetor.evtedor.defData;
using System;
using System.Collections.Generic;
using haxe.lang;
using haxe.root;



namespace lanvetor.evtedor.defData {
	public class HeroAbilityReward : global::lanvetor.IDispatcher {
		
		public HeroAbilityReward(object value){
			this._count = ((int) (global::haxe.lang.Runtime.getField_f(value, "count", 1248019663, true)) );
			this._defId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true));
			this._level = ((int) (global::haxe.lang.Runtime.getField_f(value, "level", 1919096196, true)) );
		}
		
		protected int _count;
		protected string _defId;
		protected int _level;
		private static global::System.Collections.Generic.Dictionary<string, int> gl;
		
		public event global::System.Action<int> levelChanged;
		public event global::System.Action<string> defIdChanged;
		
		public event global::System.Action<int> countChanged;
		
		public int level { get {
			return this._get_level();
		}}
		
		public string defId { get {
			return this._get_defId();
		}}
		
		public int count { get {
			return this._get_count();
		}}
		
		protected int _get_count() {
			return this._count;
		}
		
		
		protected string _get_defId() {
			return this._defId;
		}
		
		
		protected int _get_level() {
			return this._level;
		}
		
		
		/// <summary>
		/// path is a stack whose top is the next key. A known key that is the last one on the path
		/// sets its field and returns true. For example, path ["level"] with value 3 stores 3,
		/// raises levelChanged(3) and returns true.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			// Stack.Pop throws InvalidOperationException on an empty stack, so callers must pass
			// at least one key.
			string key = path.Pop();
			bool isLast = global::haxe.lang.Runtime.valEq(path.Count, 0);
			switch (key) {
				case "count":
				{
					// Events fire only after the field is assigned, so a handler that reads count
					// sees the new value. With no subscribers the null check skips the call.
					if (isLast) {
						this._count = global::haxe.lang.Runtime.toInt(value);
						if (( this.countChanged != null )) {
							this.countChanged(this._count);
						}
						
					}
					else {
						// A known key with more keys under it would address a sub-field these
						// scalar values lack, so it throws. The popped key is not pushed back
						// first.
						throw new global::System.Exception("Invalid change dispatch: count");
					}
					
					break;
				}
				
				
				case "defId":
				{
					if (isLast) {
						this._defId = global::haxe.lang.Runtime.toString(value);
						if (( this.defIdChanged != null )) {
							this.defIdChanged(this._defId);
						}
						
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: defId");
					}
					
					break;
				}
				
				
				case "level":
				{
					if (isLast) {
						this._level = global::haxe.lang.Runtime.toInt(value);
						if (( this.levelChanged != null )) {
							this.levelChanged(this._level);
						}
						
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: level");
					}
					
					break;
				}
				
				
				default:
				{
					// Unknown keys are pushed back so the stack is left as it arrived, letting the
					// caller offer the same path elsewhere after this returns false.
					path.Push(key);
					return false;
				}
				
			}
			
			return true;
		}
		
		
	}
}
