/*
 * Holds an offer reward definition that adds an id string and an optional boost to what
 * CommonOfferRewardDef reads, and applies later changes through Dispatch. The constructor copies
 * both values from a raw object. Dispatch takes a stack of keys and lets the base class try first;
 * otherwise it updates id or boost and raises the matching event.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using System.Runtime.CompilerServices;

namespace lanvetor.evtedor.defData{
	public class HeroOfferRewardDef : CommonOfferRewardDef, IDispatcher {
		
		public HeroOfferRewardDef(Object value) : base(value) {
			// boost is optional: when the raw object lacks the key, _boost stays null and the
			// boost property returns null.
			if (global::haxe.root.Reflect.hasField(value, "boost")) {
				this._boost = new HeroBoostData(((Object) (Runtime.getField(value, "boost", 922232611, true)) ));
			}
			
			this._id = (global::haxe.lang.Runtime.toString(Runtime.getField(value, "id", 23515, true)) );
		}
		
		
		public event global::System.Action<string> idChanged;
		
		public event global::System.Action<lanvetor.evtedor.defData.HeroBoostData> boostChanged;
		
		public string id{
			get{
				return this._get_id();
			}
		}
		
		
		public lanvetor.evtedor.defData.HeroBoostData boost{
			get{
				return this._get_boost();
			}
		}
		
		
		protected  lanvetor.evtedor.defData.HeroBoostData _get_boost(){
			return this._boost;
		}
		
		
		protected  string _get_id(){
			return this._id;
		}
		
		
		public override bool Dispatch(Stack<string> path, Object value) {
			if (base.Dispatch(path, value)) {
				return true;
			}
			
			// The top of the stack names the field to change, and any keys left below it address a
			// path inside that field.
			string changed = path.Pop();
			bool hasRest = path.Count > 0;
			switch (((string) (changed) )) {
				case "boost":
				{
					if ( ! hasRest) {
						// A null value clears boost, and boostChanged then receives null.
						this._boost = (( value == null ) ? ((lanvetor.evtedor.defData.HeroBoostData) (null) ) : new lanvetor.evtedor.defData.HeroBoostData(((Object) (value) )));
						if (this.boostChanged != null) {
							this.boostChanged((( this._boost == null ) ? null : this._boost));
						}
						
					}
					else {
						// A deeper path, such as "boost" on top with one more key below it, is
						// handed to the current boost object along with the remaining stack.
						this.boost.Dispatch(path, value);
					}
					
					break;
				}
				
				
				case "id":
				{
					if ( ! hasRest) {
						this._id = (global::haxe.lang.Runtime.toString(value) );
						if (this.idChanged != null) {
							this.idChanged((this._id));
						}
						
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: id");
					}
					
					break;
				}
				
				
				default:
				{
					// An unknown key is pushed back so the caller gets the stack as it was and can
					// try another handler.
					path.Push(changed);
					return false;
				}
				
			}
			
			return true;
		}
		
		
		protected  string _id;
		
		protected  lanvetor.evtedor.defData.HeroBoostData _boost;
	}
}
