/*
 * Holds discount, maxCount and usedCount as ints read from a dynamic object and kept current
 * through Dispatch. Construction truncates each double from getField_f toward zero; updates go
 * through Runtime.toInt. The three numbers are stored independently, and no check relates
 * usedCount to maxCount or bounds discount.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using lanvetor.evtedor.gameData;

namespace lanvetor.evtedor.gameData {
	public class UpgradesSaleCachedData : IDispatcher {
		public UpgradesSaleCachedData(object value) {
			this._discount = ((int) (Runtime.getField_f(value, "discount", 728763585, true)) );
			this._maxCount = ((int) (Runtime.getField_f(value, "maxCount", 1954584459, true)) );
			this._usedCount = ((int) (Runtime.getField_f(value, "usedCount", 1530324306, true)) );
		}
		
		protected int _discount;
		public int discount { get {
			return this._get_discount();
		} }
		
		protected int _maxCount;
		public int maxCount { get {
			return this._get_maxCount();
		} }
		
		protected int _usedCount;
		public int usedCount { get {
			return this._get_usedCount();
		} }

		protected int _get_discount() {
			return this._discount;
		}

		protected int _get_maxCount() {
			return this._maxCount;
		}

		protected int _get_usedCount() {
			return this._usedCount;
		}
		public event Action<int> usedCountChanged;
		
		public event Action<int> maxCountChanged;
		
		public event Action<int> discountChanged;
		/// <summary>
		/// Each name replaces its own int and raises its event with the stored value, so a listener
		/// on usedCountChanged sees the converted int, not the raw update. Deeper paths throw
		/// because none of the fields has inner parts. An unknown name is pushed back before false
		/// is returned.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value) {
			string _hx_actionName = path.Pop();
			bool last = path.Count > 0;
			switch (_hx_actionName) {
				case "discount"
				: {
					if (!last) {
						this._discount = Runtime.toInt(value);
						if (this.discountChanged != null) {
							this.discountChanged(this._discount);
						}
					} else {
						throw new global::System.Exception("Invalid change dispatch: discount");
					}
					break;
				}
				
				case "maxCount"
				: {
					if (!last) {
						this._maxCount = Runtime.toInt(value);
						if (this.maxCountChanged != null) {
							this.maxCountChanged(this._maxCount);
						}
					} else {
						throw new global::System.Exception("Invalid change dispatch: maxCount");
					}
					break;
				}
				
				case "usedCount"
				: {
					if (!last) {
						this._usedCount = Runtime.toInt(value);
						if (this.usedCountChanged != null) {
							this.usedCountChanged(this._usedCount);
						}
					} else {
						throw new global::System.Exception("Invalid change dispatch: usedCount");
					}
					break;
				}
				
				default:
				{
					path.Push(_hx_actionName);
					return false;
				}
				
			}
			return true;
		}

	}
}
