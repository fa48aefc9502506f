/*
 * Wraps an optional WheelLotteryDataDef read from a dynamic object, which stays null when the
 * wheelLottery field is absent. When "wheelLottery" is the last path element, Dispatch builds a
 * new object from value, or clears it on null, and raises wheelLotteryChanged. Deeper paths are
 * forwarded to the existing object.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
namespace lanvetor.evtedor.gameData{
	
	public class LotteryDataDef : global::lanvetor.IDispatcher {
		public LotteryDataDef(object value) {
			if (global::haxe.root.Reflect.hasField(value, "wheelLottery")) {
				this._wheelLottery = new lanvetor.evtedor.gameData.WheelLotteryDataDef(global::haxe.lang.Runtime.getField(value, "wheelLottery", 1940964654, true));
			}
			
		}
		
		
		public event Action<global::lanvetor.evtedor.gameData.WheelLotteryDataDef> wheelLotteryChanged;
		
		public global::lanvetor.evtedor.gameData.WheelLotteryDataDef wheelLottery {
			get {
				return this._get_wheelLottery();
			}
		}
		
		
		protected WheelLotteryDataDef _wheelLottery;
		
		
		protected global::lanvetor.evtedor.gameData.WheelLotteryDataDef _get_wheelLottery() {
			return this._wheelLottery;
		}
		
		
		public virtual bool Dispatch(Stack<string> path, object value) {
			string key = ((string) (path.Pop()) );
			bool hasNext = ( path.Count > 0 );
			if ((global::haxe.lang.Runtime.toString(key) == "wheelLottery")) {
				if ( ! (hasNext) ) {
					this._wheelLottery = (( value == null ) ? (( lanvetor.evtedor.gameData.WheelLotteryDataDef ) (null) ) : new lanvetor.evtedor.gameData.WheelLotteryDataDef(value));
					if ( this.wheelLotteryChanged != null ) {
						this.wheelLotteryChanged(this._wheelLottery);
					}
					
				}
				else {
					// Nested changes go to the current WheelLotteryDataDef in place and do not
					// raise wheelLotteryChanged.
					this.wheelLottery.Dispatch(path, value);
				}
				
			}
			else {
				path.Push(key);
				return false;
			}
			
			return true;
		}
		
	}
}
