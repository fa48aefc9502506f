/*
 * Holds a place number and an optional reward, built from a raw value and updated by path
 * dispatches. When the path ends at place or reward, Dispatch replaces that field and raises its
 * event. A deeper path under reward is forwarded to HeadhuntingRewardDef, while one under place
 * throws. Unknown names are pushed back and false is returned.
 */
namespace lanvetor.evtedor.clanData {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using haxe.root;
	
	public class ClanHeadhuntingResult : global::lanvetor.IDispatcher {
		
		protected int _place;
		
		protected global::lanvetor.evtedor.defData.HeadhuntingRewardDef _reward;
		
		public ClanHeadhuntingResult(object value) {
			unchecked {
				// This field is read without a presence check. The double from getField_f is
				// truncated to int.
				this._place = ((int) (global::haxe.lang.Runtime.getField_f(((object) (value) ), "place", 1150153927, true)) );
				// The reward is optional; without it the field stays null.
				if (global::haxe.root.Reflect.hasField(((object) (value) ), "reward")) {
					this._reward = new global::lanvetor.evtedor.defData.HeadhuntingRewardDef(((object) (global::haxe.lang.Runtime.getField(value, "reward", 186260335, true)) ));
				}
				
			}
			
		}
		
		
		public event Action<global::lanvetor.evtedor.defData.HeadhuntingRewardDef> rewardChanged;
		
		public event Action<int> placeChanged;
		
		public global::lanvetor.evtedor.defData.HeadhuntingRewardDef reward {
			get {
				return this._get_reward();
			}
			
		}
		
		
		public int place {
			get {
				return this._get_place();
			}
			
		}
		
		
		protected int _get_place() {
			unchecked {
				return this._place;
			}
			
		}
		
		
		protected global::lanvetor.evtedor.defData.HeadhuntingRewardDef _get_reward() {
			unchecked {
				return this._reward;
			}
			
		}
		
		
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			unchecked {
				string pathHead = path.Pop();
				bool isPropChange = path.Count > 0;
				switch (pathHead) {
					case "place":
					{
						if (! isPropChange) {
							this._place = ((int) (global::haxe.lang.Runtime.toInt(((object) (value) ))) );
							if (this.placeChanged != null) {
								this.placeChanged(((int) (this._place) ));
							}
							
						}
						 else {
							throw new global::System.Exception("Invalid change dispatch: place");
						}
						
						break;
					}
					
					
					case "reward":
					{
						if (! isPropChange) {
							// A null value clears the reward, and the event then fires with null.
							this._reward = ( ( value == null ) ? null : new global::lanvetor.evtedor.defData.HeadhuntingRewardDef(((object) (value) )) );
							if (this.rewardChanged != null) {
								this.rewardChanged(((global::lanvetor.evtedor.defData.HeadhuntingRewardDef) (this._reward) ));
							}
							
						}
						 else {
							((global::lanvetor.evtedor.defData.HeadhuntingRewardDef) (this.reward) ).Dispatch(((global::System.Collections.Generic.Stack<string>) (path) ), ((object) (value) ));
						}
						
						break;
					}
					
					
					default:
					{
						// Leaves the stack as received, so the caller can still use the segment.
						path.Push(pathHead);
						return false;
					}
					
				}
				
				return true;
			}
			
		}
		
		
	}
}
