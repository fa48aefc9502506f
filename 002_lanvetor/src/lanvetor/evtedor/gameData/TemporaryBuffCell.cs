/*
 * Extends GlobalMapCell with a bonus hero name and a consumable reward, both read unconditionally
 * at construction. Dispatch offers each update to the base class first and handles the path itself
 * only when the base returns false. bonusHero is replaced as a string, while rewardConsumable is
 * either rebuilt from the value or given the rest of the path. Each whole-field replacement raises
 * its Changed event with the new value.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using lanvetor.evtedor.gameData;

namespace lanvetor.evtedor.gameData {
	public class TemporaryBuffCell : GlobalMapCell, IDispatcher {
		public TemporaryBuffCell(object value) : base(value) {
			this._bonusHero = Runtime.toString(Runtime.getField(value, "bonusHero", 440206905, true));
			this._rewardConsumable = new ConsumableRewardData(Runtime.getField(value, "rewardConsumable", 1546421490, true));
		}
		
		protected string _bonusHero;
		public string bonusHero { get {
			return this._get_bonusHero();
		} }
		
		protected ConsumableRewardData _rewardConsumable;
		public ConsumableRewardData rewardConsumable { get {
			return this._get_rewardConsumable();
		} }

		protected string _get_bonusHero() {
			return this._bonusHero;
		}

		protected ConsumableRewardData _get_rewardConsumable() {
			return this._rewardConsumable;
		}
		public event Action<ConsumableRewardData> rewardConsumableChanged;

		public event Action<string> bonusHeroChanged;
		/// <summary>
		/// This relies on a false return from base.Dispatch leaving the top name in place, since
		/// the same name is popped again just below.
		/// </summary>
		public override bool Dispatch(Stack<string> path, object value) {
			if (base.Dispatch(path, value)) {
				return true;
			}
			string _hx_actionName = path.Pop();
			bool last = path.Count > 0;
			switch (_hx_actionName) {
				case "bonusHero"
				: {
					if (!last) {
						this._bonusHero = Runtime.toString(value);
						if (this.bonusHeroChanged != null) {
							this.bonusHeroChanged(this._bonusHero);
						}
					} else {
						throw new global::System.Exception("Invalid change dispatch: bonusHero");
					}
					break;
				}
				
				case "rewardConsumable"
				: {
					if (!last) {
						this._rewardConsumable = new ConsumableRewardData(value);
						if (this.rewardConsumableChanged != null) {
							this.rewardConsumableChanged(this._rewardConsumable);
						}
					} else {
						// Deeper paths go into the existing reward object and raise no
						// rewardConsumableChanged here.
						this.rewardConsumable.Dispatch(path, value);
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
