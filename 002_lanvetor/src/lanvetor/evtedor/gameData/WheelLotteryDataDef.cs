/*
 * Describes a wheel lottery: an optional current sector, an end time, the reward categories and a
 * star count. These are read once from a dynamic object and then updated field by field through
 * Dispatch. Only currentSectorId is checked for presence; the other three keys are read with no
 * such check. Dispatch pops the top field name, accepts only one-segment paths, stores the
 * converted value and fires the matching Changed event. An unknown name is pushed back and false
 * is returned, so a caller can route the path elsewhere.
 */
using System;
using System.Collections.Generic;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
	public class WheelLotteryDataDef : IDispatcher {
		public WheelLotteryDataDef(object value) {
			{
				bool tmp = haxe.root.Reflect.hasField(value, "currentSectorId");
				if (tmp) {
					// When the key is present its value goes through Runtime.toInt; when it is
					// absent the field stays null, which is distinct from sector 0.
					int? field = Runtime.toInt(Runtime.getField(value, "currentSectorId", 393759354, true));
					this._currentSectorId = field;
				}
			}

			// endTime is stored as a double with no rounding.
			this._endTime = Runtime.getField_f(value, "endTime", 790726024, true);
			haxe.root.Array tmp1 = ((haxe.root.Array) (Runtime.getField(value, "rewardCategorys", 799068742, true)) );
			int tmp2 = tmp1.length;
			defData.ChestRewardCategory[] tmp3 = new defData.ChestRewardCategory[tmp2];
			// Counting down from the length fills the last slot first; for two categories it fills
			// slot 1 and then slot 0, so the order matches the source.
			while (((tmp2 )-- > 0)) {
				tmp3[tmp2] = new defData.ChestRewardCategory(tmp1.__get(tmp2));
			}

			defData.ChestRewardCategory[] field1 = tmp3;
			this._rewardCategorys = field1;
			// The cast truncates, so a source value of 12.9 gives 12.
			this._starsCount = ((int) (Runtime.getField_f(value, "starsCount", 2015406, true)) );
		}
		
		
		public event System.Action<int> starsCountChanged;
		
		public event System.Action<defData.ChestRewardCategory[]> rewardCategorysChanged;
		
		public event System.Action<double> endTimeChanged;
		
		public event System.Action<int?> currentSectorIdChanged;
		public int starsCount{
			get {
				return this._get_starsCount();
			}
		}
		
		
		public defData.ChestRewardCategory[] rewardCategorys{
			get {
				return this._get_rewardCategorys();
			}
		}
		
		
		public double endTime{
			get {
				return this._get_endTime();
			}
		}
		
		
		public int? currentSectorId{
			get {
				return this._get_currentSectorId();
			}
		}
		

		protected int? _currentSectorId;
		protected int? _get_currentSectorId() {
			return this._currentSectorId;
		}
		

		protected double _endTime;
		protected double _get_endTime() {
			return this._endTime;
		}
		

		protected defData.ChestRewardCategory[] _rewardCategorys;
		protected defData.ChestRewardCategory[] _get_rewardCategorys() {
			return this._rewardCategorys;
		}
		

		protected int _starsCount;
		protected int _get_starsCount() {
			return this._starsCount;
		}
		

		public virtual bool Dispatch(Stack<string> path, object value) {
			string __hx_head = path.Pop();
			bool __hx_tail = (path.Count > 0);
			switch (__hx_head) {
				case "currentSectorId":
					if ((!(__hx_tail))) {
						int? tmp1;
						if ((value == null)) {
							// A null value becomes an empty int? rather than 0, matching the
							// absent-key case in the constructor.
							tmp1 = default(int?);
						} else {
							tmp1 = new int?(Runtime.toInt(value));
						}

						this._currentSectorId = tmp1;
						if ((this.currentSectorIdChanged != null)) {
							this.currentSectorIdChanged(this._currentSectorId);
						}
					} else {
						throw new System.Exception("Invalid change dispatch: currentSectorId");
					}

					break;

				case "endTime":
					if ((!(__hx_tail))) {
						this._endTime = Runtime.toDouble(value);
						if ((this.endTimeChanged != null)) {
							this.endTimeChanged(this._endTime);
						}
					} else {
						throw new System.Exception("Invalid change dispatch: endTime");
					}

					break;

				case "rewardCategorys":
					if ((!(__hx_tail))) {
						// The whole array is rebuilt from the new value, and the previous array is
						// replaced rather than edited.
						haxe.root.Array tmp4 = ((haxe.root.Array) (value) );
						int tmp5 = tmp4.length;
						defData.ChestRewardCategory[] tmp6 = new defData.ChestRewardCategory[tmp5];
						while (((tmp5 )-- > 0)) {
							tmp6[tmp5] = new defData.ChestRewardCategory(tmp4.__get(tmp5));
						}

						this._rewardCategorys = tmp6;
						if ((this.rewardCategorysChanged != null)) {
							this.rewardCategorysChanged(this._rewardCategorys);
						}
					} else {
						throw new System.Exception("Invalid change dispatch: rewardCategorys");
					}

					break;

				case "starsCount":
					if ((!(__hx_tail))) {
						// Runtime.toInt turns whatever dynamic value arrives into the stored int
						// count.
						this._starsCount = Runtime.toInt(value);
						if ((this.starsCountChanged != null)) {
							this.starsCountChanged(this._starsCount);
						}
					} else {
						throw new System.Exception("Invalid change dispatch: starsCount");
					}

					break;

				default:
					path.Push(__hx_head);
					return false;
			}

			return true;
		}
		
	}
}
