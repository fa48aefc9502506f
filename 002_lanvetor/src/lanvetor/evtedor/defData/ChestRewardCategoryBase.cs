/*
 * Forms the shared core of a chest reward category: a reward and an integer weight, both read from
 * the object without a presence check. Its virtual Dispatch handles those two names. Any other
 * name is pushed back before false is returned, which lets ChestRewardCategory and
 * ChestRewardCategoryLimited pop it again for their own fields.
 */
using haxe.lang;
using System;
using System.Collections.Generic;
using System.Collections;

namespace lanvetor.evtedor.defData {
	public class ChestRewardCategoryBase : IDispatcher {
		public ChestRewardCategoryBase( Object value ) {
			this._reward = new ChestReward( Runtime.getField( value, "reward", 186260335, true ) );
			// The cast truncates the double toward zero, while Dispatch converts later values with
			// Runtime.toInt.
			this._weight = ( int ) Runtime.getField_f( value, "weight", 27685240, true );
		}
		
		protected ChestReward _reward;
		public ChestReward reward {
			get { return this._get_reward(); }
		}
		
		protected ChestReward _get_reward() { return this._reward; }
		
		protected int _weight;
		public int weight {
			get { return this._get_weight(); }
		}
		
		protected int _get_weight() { return this._weight; }
		
		public event Action<int> weightChanged;
		public event Action<ChestReward> rewardChanged;
		
		public virtual bool Dispatch( Stack<string> path, Object value ) {
			var field = path.Pop();
			var leftover = path.Count > 0;
			switch ( field ) {
				case "reward": {
					if ( ! leftover ) {
						// A path ending here replaces the reward as a whole. A deeper path is
						// forwarded to the existing reward, and a null value still
						// builds a new reward from it.
						this._reward = new ChestReward( value );
						if ( this.rewardChanged != null ) {
							this.rewardChanged( this._reward );
						}
						break;
					} else {
						this._reward.Dispatch( path, value );
						break;
					}
				}
				case "weight": {
					if ( ! leftover ) {
						this._weight = Runtime.toInt( value );
						if ( this.weightChanged != null ) {
							this.weightChanged( this._weight );
						}
						break;
					} else {
						// Weight is a leaf, so a deeper path is rejected with an exception rather
						// than passed on.
						throw new Exception( "Invalid change dispatch: weight" );
					}
				}
				default: {
					path.Push( field );
					return false;
				}
			}
			return true;
		}
	}
}
