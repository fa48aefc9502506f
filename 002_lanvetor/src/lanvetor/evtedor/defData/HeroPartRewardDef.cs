/*
 * Holds a hero part reward made of a defId string and min and max integers, all read from a raw
 * object in the constructor. Dispatch applies a change to one field, named by the top of a key
 * stack. It stores the converted value and raises that field's event.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using System.Runtime.CompilerServices;

namespace lanvetor.evtedor.defData{
	public class HeroPartRewardDef : IDispatcher {
		
		public HeroPartRewardDef(Object value) {
			this._defId = (global::haxe.lang.Runtime.toString(Runtime.getField(value, "defId", 1461859584, true)) );
			this._max = ((int) (global::haxe.lang.Runtime.toInt(Runtime.getField_f(value, "max", 5442212, true))) );
			this._min = ((int) (global::haxe.lang.Runtime.toInt(Runtime.getField_f(value, "min", 5443986, true))) );
		}
		
		
		public event global::System.Action<int> minChanged;
		
		public event global::System.Action<int> maxChanged;
		
		public event global::System.Action<string> defIdChanged;
		
		public int min{
			get{
				return this._get_min();
			}
		}
		
		
		public int max{
			get{
				return this._get_max();
			}
		}
		
		
		public string defId{
			get{
				return this._get_defId();
			}
		}
		
		
		protected  string _get_defId(){
			return this._defId;
		}
		
		
		protected  int _get_max(){
			return this._max;
		}
		
		
		protected  int _get_min(){
			return this._min;
		}
		
		
		public virtual bool Dispatch(Stack<string> path, Object value) {
			// Pops the field name. hasRest is true when more keys remain, and no field here
			// accepts that because all three are leaf values.
			string changed = path.Pop();
			bool hasRest = path.Count > 0;
			switch (((string) (changed) )) {
				case "defId":
				{
					if ( ! hasRest) {
						// Example: a stack holding only "defId" with the value "x" sets defId to
						// "x" and, if anyone subscribed, raises defIdChanged with it.
						this._defId = (global::haxe.lang.Runtime.toString(value) );
						if (this.defIdChanged != null) {
							this.defIdChanged((this._defId));
						}
						
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: defId");
					}
					
					break;
				}
				
				
				case "max":
				{
					if ( ! hasRest) {
						// The value goes through Runtime.toInt before it is stored, so maxChanged
						// receives the converted int.
						this._max = ((int) (global::haxe.lang.Runtime.toInt(value)) );
						if (this.maxChanged != null) {
							this.maxChanged((this._max));
						}
						
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: max");
					}
					
					break;
				}
				
				
				case "min":
				{
					if ( ! hasRest) {
						// min and max are stored independently, and nothing here checks that min
						// does not exceed max.
						this._min = ((int) (global::haxe.lang.Runtime.toInt(value)) );
						if (this.minChanged != null) {
							this.minChanged((this._min));
						}
						
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: min");
					}
					
					break;
				}
				
				
				default:
				{
					// Restores the popped key and returns false so that another dispatcher can
					// handle the same stack.
					path.Push(changed);
					return false;
				}
				
			}
			
			return true;
		}
		
		
		protected  string _defId;
		
		protected  int _max;
		
		protected  int _min;
	}
}
