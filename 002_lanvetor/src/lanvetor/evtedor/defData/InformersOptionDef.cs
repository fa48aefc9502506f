/*
 * Describes one informers option: an optional list of consumable rewards plus a duration, an
 * informers count, a reward multiplier and an integer weight. Only the reward list is guarded by
 * hasField; the four numeric fields are read unconditionally.
 */
using System;
using haxe.lang;
using System.Runtime.CompilerServices;

namespace lanvetor.evtedor.defData{
	public class InformersOptionDef {
		
		public InformersOptionDef(Object value) {
			// When consumablesReward is absent, the field stays null rather than becoming an empty
			// array, so callers must check for null before iterating.
			if (global::haxe.root.Reflect.hasField(value, "consumablesReward")) {
				global::haxe.root.Array rawRewards = ((global::haxe.root.Array) (Runtime.getField(value, "consumablesReward", 1190981119, true)) );
				int rewardCount = rawRewards.length;
				lanvetor.evtedor.defData.ConsumablesRewardDef[] rewards = new lanvetor.evtedor.defData.ConsumablesRewardDef[rewardCount];
				// Filled from the last index down, so rewards[i] is built from raw element i. An
				// empty raw array gives a zero-length array, which differs from the null left by a
				// missing key.
				while (( rewardCount > 0 )) {
					int i = --rewardCount;
					rewards[i] = new lanvetor.evtedor.defData.ConsumablesRewardDef(((Object) (rawRewards.__get(i)) ));
				}
				
				this._consumablesReward = rewards;
			}
			
			this._duration = ( global::haxe.lang.Runtime.toDouble(Runtime.getField_f(value, "duration", 344854356, true)) );
			this._informersCount = ((int) (global::haxe.lang.Runtime.toInt(Runtime.getField_f(value, "informersCount", 1149730866, true))) );
			this._rewardMultiplier = ( global::haxe.lang.Runtime.toDouble(Runtime.getField_f(value, "rewardMultiplier", 2099529680, true)) );
			// weight is converted to int, while duration and rewardMultiplier stay doubles.
			this._weight = ((int) (global::haxe.lang.Runtime.toInt(Runtime.getField_f(value, "weight", 27685240, true))) );
		}
		
		
		public int weight{
			get{
				return this._get_weight();
			}
		}
		
		
		public double rewardMultiplier{
			get{
				return this._get_rewardMultiplier();
			}
		}
		
		
		public int informersCount{
			get{
				return this._get_informersCount();
			}
		}
		
		
		public double duration{
			get{
				return this._get_duration();
			}
		}
		
		
		public lanvetor.evtedor.defData.ConsumablesRewardDef[] consumablesReward{
			get{
				return this._get_consumablesReward();
			}
		}
		
		
		protected  lanvetor.evtedor.defData.ConsumablesRewardDef[] _get_consumablesReward(){
			return this._consumablesReward;
		}
		
		
		protected  double _get_duration(){
			return this._duration;
		}
		
		
		protected  int _get_informersCount(){
			return this._informersCount;
		}
		
		
		protected  double _get_rewardMultiplier(){
			return this._rewardMultiplier;
		}
		
		
		protected  int _get_weight(){
			return this._weight;
		}
		
		
		protected  lanvetor.evtedor.defData.ConsumablesRewardDef[] _consumablesReward;
		
		protected  double _duration;
		
		protected  int _informersCount;
		
		protected  double _rewardMultiplier;
		
		protected  int _weight;
	}
}
