/*
 * Holds the result of a wheel lottery spin: the sector that was hit and the chest reward that came
 * with it. The constructor reads both fields with no presence check, and Dispatch replaces either
 * one through a one-segment path and raises its Changed event.
 */
using System;
using System.Collections.Generic;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
	public class WheelLotteryChestResult : IDispatcher {
		public WheelLotteryChestResult(object value) {
			this._reward = new OpenChestResult(Runtime.getField(value, "reward", 186260335, true));
			// getField_f yields a double, and the cast drops any fraction, so 4.7 becomes 4.
			this._sectorId = ((int) (Runtime.getField_f(value, "sectorId", 1126600993, true)) );
		}
		
		
		public event System.Action<int> sectorIdChanged;
		
		public event System.Action<gameData.OpenChestResult> rewardChanged;
		public int sectorId{
			get {
				return this._get_sectorId();
			}
		}
		
		
		public gameData.OpenChestResult reward{
			get {
				return this._get_reward();
			}
		}
		

		protected gameData.OpenChestResult _reward;
		protected gameData.OpenChestResult _get_reward() {
			return this._reward;
		}
		

		protected int _sectorId;
		protected int _get_sectorId() {
			return this._sectorId;
		}
		

		public virtual bool Dispatch(Stack<string> path, object value) {
			string __hx_head = path.Pop();
			bool __hx_tail = (path.Count > 0);
			switch (__hx_head) {
				case "reward":
					if ((!(__hx_tail))) {
						this._reward = new gameData.OpenChestResult(value);
						if ((this.rewardChanged != null)) {
							this.rewardChanged(this._reward);
						}
					} else {
						// Nested paths are rejected even for reward; a change rebuilds the whole
						// OpenChestResult from the new value instead.
						throw new System.Exception("Invalid change dispatch: reward");
					}

					break;

				case "sectorId":
					if ((!(__hx_tail))) {
						this._sectorId = Runtime.toInt(value);
						if ((this.sectorIdChanged != null)) {
							this.sectorIdChanged(this._sectorId);
						}
					} else {
						throw new System.Exception("Invalid change dispatch: sectorId");
					}

					break;

				default:
					// An unknown name goes back on the stack, and false tells the caller that
					// nothing was applied.
					path.Push(__hx_head);
					return false;
			}

			return true;
		}
		
	}
}
