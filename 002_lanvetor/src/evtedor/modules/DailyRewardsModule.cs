/*
 * Tracks a daily reward chain stored under self.dailyRewardsChainData (claimedIds, streakCount,
 * lastUpdateTime) and grants entries from the rewardTable of the dailyRewardsChain definition.
 * updateDailyRewardChain creates that data on its first call. Afterwards it adds one to
 * streakCount once a full 8.64e+07 period has passed and no earned reward is left unclaimed.
 * claimReward accepts only keys that getAvailableRewards lists, grants the reward through the
 * other modules and resets lastUpdateTime. The cached _rewardTableMaxKey, filled by
 * updateDailyRewardChain, is also read by getDaysForNextReward.
 */
namespace evtedor.modules {
	public class DailyRewardsModule : global::haxe.lang.HxObject {
		/// <summary>
		/// Leaves every field at its default; here _rewardTableMaxKey stays 0, not the -1 that the
		/// other constructor sets.
		/// </summary>
		public    DailyRewardsModule(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public    DailyRewardsModule(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.PlayerModule player, global::evtedor.modules.chests.ChestsModule chestModule, global::evtedor.modules.heroes.HeroesModule heroes, global::evtedor.modules.ConsumablesModule consumables, global::evtedor.modules.TimeZoneModule timeZone) {
			global::evtedor.modules.DailyRewardsModule.__hx_ctor_evtedor_modules_DailyRewardsModule(this, storage, defs, player, chestModule, heroes, consumables, timeZone);
		}
		
		
		protected static   void __hx_ctor_evtedor_modules_DailyRewardsModule(global::evtedor.modules.DailyRewardsModule __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.PlayerModule player, global::evtedor.modules.chests.ChestsModule chestModule, global::evtedor.modules.heroes.HeroesModule heroes, global::evtedor.modules.ConsumablesModule consumables, global::evtedor.modules.TimeZoneModule timeZone) {
			// -1 is the marker that makes the first updateDailyRewardChain call compute the
			// largest reward table key.
			__hx_this._rewardTableMaxKey = -1;
			__hx_this.storage = storage;
			__hx_this.defs = defs;
			__hx_this.player = player;
			__hx_this.chestModule = chestModule;
			__hx_this.heroes = heroes;
			__hx_this.consumables = consumables;
			__hx_this.timeZone = timeZone;
		}
		
		
		public global::evtedor.core.DataStorage storage;
		
		public global::evtedor.core.DefStorage defs;
		
		public global::evtedor.modules.PlayerModule player;
		
		public global::evtedor.modules.chests.ChestsModule chestModule;
		
		public global::evtedor.modules.heroes.HeroesModule heroes;
		
		public global::evtedor.modules.ConsumablesModule consumables;
		
		public global::evtedor.modules.TimeZoneModule timeZone;
		
		
		/// <summary>
		/// Either creates the chain data or advances the streak by at most one step per call, so a
		/// player who returns after three periods gains one step, not three.
		/// </summary>
		public virtual   void updateDailyRewardChain(double time) {
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object tzOffset = ( ( self == null ) ? ((object) (default(object))) : ((object) (global::haxe.lang.Runtime.getField(self, "tzOffset", 1357535673, true))) );
			// A missing self or a missing tzOffset counts as an offset of 0.
			double offset = ( ( tzOffset == default(object) ) ? ((double) (0) ) : global::haxe.lang.Runtime.toDouble(tzOffset) );
			// Rounds the time down to the start of its local day, then maps it back by removing
			// the offset. With offset 3,600,000 and time 90,000,000, time+offset is 93,600,000.
			// Subtracting its remainder of 7,200,000 gives 86,400,000, and removing the offset
			// gives 82,800,000. Adding 0.5 before Floor rounds to the nearest whole number.
			double time1 = global::System.Math.Floor(time + offset - ( time + offset ) % 8.64e+07 - offset + 0.5);
			object dailyRewardsChain = this.defs._get(new global::haxe.root.Array<object>(new object[]{"dailyRewardsChain"}));
			// The largest key is computed once and then cached on the instance. Keys come back as
			// strings, so they are sorted with a numeric comparator; otherwise "10" would sort
			// before "9". The last key popped is the largest.
			if (( this._rewardTableMaxKey == -1 )) {
				global::haxe.root.Array<object> tempArr = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(dailyRewardsChain, "rewardTable", 420624927, true));
				if (( global::evtedor.modules.DailyRewardsModule_updateDailyRewardChain_36__Fun.__hx_current == null )) {
					global::evtedor.modules.DailyRewardsModule_updateDailyRewardChain_36__Fun.__hx_current = new global::evtedor.modules.DailyRewardsModule_updateDailyRewardChain_36__Fun();
				}
				
				tempArr.sort(global::evtedor.modules.DailyRewardsModule_updateDailyRewardChain_36__Fun.__hx_current);
				this._rewardTableMaxKey = global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(global::haxe.lang.Runtime.toString(tempArr.pop())));
			}
			
			// No chain data yet, so a fresh chain is started: no claimed ids, streakCount 1 and
			// lastUpdateTime at today's start. Any reward keyed 1 can therefore be claimed at
			// once.
			if (( ( global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true) == null ) ? ((object) (default(object))) : ((object) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true), "dailyRewardsChainData", 532406016, true))) ) == default(object) ) {
				if (( ( global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true) == null ) ? ((object) (default(object))) : ((object) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true), "dailyRewardsChainData", 532406016, true))) ) != default(object) ) {
					return;
				}
				
				object dailyRewardsChainData = default(object);
				// These field hashes are the ones read later as claimedIds, streakCount and
				// lastUpdateTime. The two doubles go to streakCount and then lastUpdateTime, in
				// that order.
				object value = new global::haxe.lang.DynamicObject(new int[]{331323421}, new object[]{new global::haxe.root.Array<object>(new object[]{})}, new int[]{1836226417, 2033732780}, new double[]{((double) (1) ), (  (( time1 == (int) time1 )) ? (( (double) (((int) (time1) )) )) : ( time1 ) )});
				dailyRewardsChainData = ((object) (value) );
				this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "dailyRewardsChainData"}), dailyRewardsChainData);
			}
			 else {
				// While any earned reward is still unclaimed the streak is frozen; nothing
				// advances until claimReward takes it.
				if (( this.getAvailableRewards().length > 0 )) {
					return;
				}
				
				object dailyRewardsChainData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				dailyRewardsChainData = ( ( dailyRewardsChainData == null ) ? ((object) (default(object))) : ((object) (global::haxe.lang.Runtime.getField(dailyRewardsChainData, "dailyRewardsChainData", 532406016, true))) );
				object chainData;
				if (( dailyRewardsChainData != null )) {
					chainData = dailyRewardsChainData;
				}
				 else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/DailyRewardsModule.hx:46: characters 24-70)");
				}
				
				// Compares the day start, not the raw time, with lastUpdateTime. With
				// lastUpdateTime 0 and offset 0, any time from 86,400,000 to 172,799,999 gives a
				// day start of 86,400,000, a gap of exactly 8.64e+07, so the streak grows by one.
				if (( ( time1 - global::haxe.lang.Runtime.getField_f(chainData, "lastUpdateTime", 2033732780, true) ) >= 8.64e+07 )) {
					// streakCount is read as a double and cast to int before one is added.
					object streakCount = ((object) (( ((int) (global::haxe.lang.Runtime.getField_f(chainData, "streakCount", 1836226417, true)) ) + 1 )) );
					this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "dailyRewardsChainData", "streakCount"}), streakCount);
					this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "dailyRewardsChainData", "lastUpdateTime"}), (  (( time1 == (int) time1 )) ? (( (double) (((int) (time1) )) )) : ( time1 ) ));
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Returns a list describing the hero parts, consumables and heroes granted. Chests and
		/// resources are granted as well but get no entry in that list.
		/// </summary>
		public virtual   global::haxe.root.Array<object> claimReward(string rewardKeyInTable, double time) {
			global::evtedor.modules.DailyRewardsModule _this = this;
			// Throws when there is no chain data, so updateDailyRewardChain must already have
			// created it.
			if (( ( global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true) == null ) ? ((object) (default(object))) : ((object) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true), "dailyRewardsChainData", 532406016, true))) ) == default(object) ) {
				throw global::haxe.lang.HaxeException.wrap("DailyRewardsChainData is null!");
			}
			
			object dailyRewardsChainData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			dailyRewardsChainData = ( ( dailyRewardsChainData == null ) ? ((object) (default(object))) : ((object) (global::haxe.lang.Runtime.getField(dailyRewardsChainData, "dailyRewardsChainData", 532406016, true))) );
			object chainData;
			if (( dailyRewardsChainData != null )) {
				chainData = dailyRewardsChainData;
			}
			 else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/DailyRewardsModule.hx:57: characters 23-69)");
			}
			
			global::haxe.root.Array<object> availableRewards = this.getAvailableRewards();
			// Only a key listed by getAvailableRewards can be claimed, so it must be unclaimed and
			// within the streak. For example, with streakCount 3, claiming key "7" throws.
			if (( ( availableRewards.length <= 0 ) || ( availableRewards.indexOf(rewardKeyInTable, default(object)) == -1 ) )) {
				throw global::haxe.lang.HaxeException.wrap("Reward is not available to claim!");
			}
			
			global::haxe.root.Array<object> reward = new global::haxe.root.Array<object>(new object[]{});
			// The key string is parsed to an int before it is recorded, matching how
			// getAvailableRewards compares keys. The call that stores this array comes only after
			// both definition lookups below have succeeded.
			global::haxe.root.Array<object> claimedIds = ((global::haxe.root.Array<object>) (global::evtedor.core.CopyObject.copyObjectDynamic(((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(chainData, "claimedIds", 331323421, true)) ))) );
			claimedIds.push(global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(rewardKeyInTable)));
			// The table maps the key to a reward id, which then selects the grant data under
			// rewards.
			string rewardId = global::haxe.lang.Runtime.toString(this.defs._get(new global::haxe.root.Array<object>(new object[]{"dailyRewardsChain", "rewardTable", rewardKeyInTable})));
			if (( rewardId != null )) {
			}
			 else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/DailyRewardsModule.hx:68: characters 28-92)");
			}
			
			object rewardData = this.defs._get(new global::haxe.root.Array<object>(new object[]{"dailyRewardsChain", "rewards", rewardId}));
			object value1;
			if (( rewardData != default(object) )) {
				value1 = rewardData;
			}
			 else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/DailyRewardsModule.hx:69: characters 26-78)");
			}
			
			this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "dailyRewardsChainData", "claimedIds"}), claimedIds);
			// Each chest id is added with its count as an int, together with the same one-flag
			// options object that the other grant calls receive.
			object value2 = global::haxe.lang.Runtime.getField(value1, "chests", 974865042, true);
			if (( value2 != default(object) )) {
				int _g = 0;
				global::haxe.root.Array<object> _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(value2);
				while (( _g < _g1.length )) {
					string chestId = global::haxe.lang.Runtime.toString(_g1[_g]);
					_g = ( _g + 1 );
					_this.chestModule.addChests(chestId, time, ((int) (global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(value2, chestId))) ), new global::haxe.lang.DynamicObject(new int[]{1085880360}, new object[]{true}, new int[]{}, new double[]{}));
				}
				
			}
			
			object value3 = global::haxe.lang.Runtime.getField(value1, "heroParts", 2041093830, true);
			if (( value3 != default(object) )) {
				int _g2 = 0;
				global::haxe.root.Array<object> _g3 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(value3);
				while (( _g2 < _g3.length )) {
					string heroDefId = global::haxe.lang.Runtime.toString(_g3[_g2]);
					_g2 = ( _g2 + 1 );
					// addHeroParts returns a result carrying heroId, which
					// convertAddHeroPartsResult needs along with the def id to build the list
					// entry.
					object heroPartsResult = _this.heroes.addHeroParts(heroDefId, ((int) (global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(value3, heroDefId))) ), new global::haxe.lang.DynamicObject(new int[]{1085880360}, new object[]{true}, new int[]{}, new double[]{}), time);
					object v = null;
					object obj1 = _this.heroes.convertAddHeroPartsResult(((int) (global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(heroPartsResult, "heroId", 138734197, true))) ), ((string) (heroDefId) ), heroPartsResult);
					v = obj1;
					object heroPartsReward = new global::haxe.lang.DynamicObject(new int[]{1472908557}, new object[]{v}, new int[]{}, new double[]{});
					reward.push(heroPartsReward);
				}
				
			}
			
			object value4 = global::haxe.lang.Runtime.getField(value1, "consumables", 1021241968, true);
			if (( value4 != default(object) )) {
				int _g4 = 0;
				global::haxe.root.Array<object> _g5 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(value4);
				while (( _g4 < _g5.length )) {
					string consumableId = global::haxe.lang.Runtime.toString(_g5[_g4]);
					_g4 = ( _g4 + 1 );
					object consumableQuantity = global::haxe.root.Reflect.field(value4, consumableId);
					// Each consumable gets a list entry holding its quantity and id.
					// addOneConsumable then runs with DailyReward as the reason, and the quantity
					// is truncated to int only for that call.
					object value5 = new global::haxe.lang.DynamicObject(new int[]{1248019663, 1461859584}, new object[]{consumableQuantity, ((string) (consumableId) )}, new int[]{}, new double[]{});
					object consumableReward = new global::haxe.lang.DynamicObject(new int[]{1380487884}, new object[]{((object) (value5) )}, new int[]{}, new double[]{});
					reward.push(consumableReward);
					_this.consumables.addOneConsumable(((string) (consumableId) ), ((int) (global::haxe.lang.Runtime.toDouble(consumableQuantity)) ), global::evtedor.ResourceChangeReason.DailyReward);
				}
				
			}
			
			// heroes is an array of objects with defId and boost. Each addHero call returns the
			// new hero id, which is pushed as a one-number entry.
			global::haxe.root.Array<object> heroes1 = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(value1, "heroes", 138740456, true)) );
			if (( heroes1 != null )) {
				int _g6 = 0;
				while (( _g6 < heroes1.length )) {
					object hero = heroes1[_g6];
					 ++ _g6;
					object heroBoost = global::haxe.lang.Runtime.getField(hero, "boost", 922232611, true);
					int heroId = _this.heroes.addHero(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "defId", 1461859584, true)), new global::haxe.lang.DynamicObject(new int[]{1085880360}, new object[]{true}, new int[]{}, new double[]{}), time, heroBoost);
					object heroReward = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{1158363130}, new double[]{((double) (heroId) )});
					reward.push(heroReward);
				}
				
			}
			
			object value7 = global::haxe.lang.Runtime.getField(value1, "resources", 967890917, true);
			if (( value7 != default(object) )) {
				// Resources are passed to addResources as one object and are not listed in the
				// result.
				_this.player.addResources(value7, global::evtedor.ResourceChangeReason.DailyReward);
			}
			
			object value8 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			value8 = ( ( value8 == null ) ? ((object) (default(object))) : ((object) (global::haxe.lang.Runtime.getField(value8, "tzOffset", 1357535673, true))) );
			double time1 = ( ( value8 == default(object) ) ? ((double) (((double) (0) ))) : global::haxe.lang.Runtime.toDouble(value8) );
			// Moves lastUpdateTime to the local day start of time, using the same formula as
			// updateDailyRewardChain. The next streak step therefore needs another full period
			// counted from the day of the claim, not from the day the streak last grew.
			this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "dailyRewardsChainData", "lastUpdateTime"}), global::System.Math.Floor(time + time1 - (time + time1) % 8.64e+07 - time1 + 0.5));
			return reward;
		}
		
		
		/// <summary>
		/// Returns reward table keys as strings, in orderedKeys order, or an empty array when there
		/// is no chain data.
		/// </summary>
		public virtual   global::haxe.root.Array<object> getAvailableRewards() {
			global::haxe.root.Array<object> ret = new global::haxe.root.Array<object>(new object[]{});
			if (( ( global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true) == null ) ? ((object) (default(object))) : ((object) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true), "dailyRewardsChainData", 532406016, true))) ) != default(object) ) {
				object dailyRewardsChainData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				dailyRewardsChainData = ( ( dailyRewardsChainData == null ) ? ((object) (default(object))) : ((object) (global::haxe.lang.Runtime.getField(dailyRewardsChainData, "dailyRewardsChainData", 532406016, true))) );
				object chainData;
				if (( dailyRewardsChainData != null )) {
					chainData = dailyRewardsChainData;
				}
				 else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/DailyRewardsModule.hx:110: characters 24-70)");
				}
				
				int _g = 0;
				object loc_rewardTable = this.defs._get(new global::haxe.root.Array<object>(new object[]{"dailyRewardsChain"}));
				loc_rewardTable = global::haxe.lang.Runtime.getField(loc_rewardTable, "rewardTable", 420624927, true);
				global::haxe.root.Array<object> _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(loc_rewardTable);
				while (( _g < _g1.length )) {
					string tableKey = global::haxe.lang.Runtime.toString(_g1[_g]);
					 ++ _g;
					global::haxe.root.Array<object> claimedIds = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(chainData, "claimedIds", 331323421, true)) );
					int tableKeyValue = ((int) (global::haxe.lang.Runtime.toDouble(global::haxe.root.Std.parseInt(tableKey))) );
					// A key qualifies when its int is not in claimedIds and is not above
					// streakCount. With keys 1, 3 and 7, streakCount 3 and claimedIds [1], only
					// "3" is returned.
					if (( ( claimedIds.indexOf(global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(tableKey)), default(object)) == -1 ) && ( tableKeyValue <= ((int) (global::haxe.lang.Runtime.getField_f(chainData, "streakCount", 1836226417, true)) ) ) )) {
						ret.push(tableKey);
					}
					
				}
				
			}
			
			return ret;
		}
		
		
		/// <summary>
		/// Gives how much of the period since lastUpdateTime remains, clamped at 0, and throws if
		/// there is no chain data. It uses the raw time, so with lastUpdateTime 0 and time
		/// 30,000,000 it returns 56,400,000.
		/// </summary>
		public virtual   double getTimeForNextStreakCountDay(double time) {
			object dailyRewardsChainData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			dailyRewardsChainData = ( ( dailyRewardsChainData == null ) ? ((object) (default(object))) : ((object) (global::haxe.lang.Runtime.getField(dailyRewardsChainData, "dailyRewardsChainData", 532406016, true))) );
			object chainData;
			if (( dailyRewardsChainData != null )) {
				chainData = dailyRewardsChainData;
			}
			 else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/DailyRewardsModule.hx:120: characters 20-66)");
			}
			
			double remaining = 8.64e+07 - ( time - global::haxe.lang.Runtime.getField_f(chainData, "lastUpdateTime", 2033732780, true) );
			if (( remaining > 0 )) {
				return remaining;
			}
			 else {
				return ((double) (0) );
			}
			
		}
		
		
		/// <summary>
		/// Finds the smallest table key above streakCount, starting from the cached largest key,
		/// and returns how many streak steps away it is, never less than 1.
		/// </summary>
		public virtual   int getDaysForNextReward() {
			object dailyRewardsChainData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			dailyRewardsChainData = ( ( dailyRewardsChainData == null ) ? ((object) (default(object))) : ((object) (global::haxe.lang.Runtime.getField(dailyRewardsChainData, "dailyRewardsChainData", 532406016, true))) );
			object chainData;
			if (( dailyRewardsChainData != null )) {
				chainData = dailyRewardsChainData;
			}
			 else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/DailyRewardsModule.hx:125: characters 20-66)");
			}
			
			object dailyRewardsChain = this.defs._get(new global::haxe.root.Array<object>(new object[]{"dailyRewardsChain"}));
			// Depends on updateDailyRewardChain having filled _rewardTableMaxKey. While the value
			// is still -1, only a key below -1 could be chosen, so for any non-negative streak the
			// result falls to the floor of 1.
			int nextStreakCount = ((int) (this._rewardTableMaxKey) );
			int _g = 0;
			object loc_rewardTable = global::haxe.lang.Runtime.getField(dailyRewardsChain, "rewardTable", 420624927, true);
			global::haxe.root.Array<object> _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(loc_rewardTable);
			while (( _g < _g1.length )) {
				string key = global::haxe.lang.Runtime.toString(_g1[_g]);
				 ++ _g;
				int keyValue = ((int) (global::haxe.lang.Runtime.toDouble(global::haxe.root.Std.parseInt(key))) );
				// With keys 1, 3 and 7 (largest 7): streakCount 1 picks 3, giving 2. streakCount 3
				// finds no key between 3 and 7, keeps 7 and gives 4.
				if (( ( keyValue < nextStreakCount ) && ( keyValue > ((int) (global::haxe.lang.Runtime.getField_f(chainData, "streakCount", 1836226417, true)) ) ) )) {
					nextStreakCount = keyValue;
				}
				
			}
			
			int daysForReward = nextStreakCount - ((int) (global::haxe.lang.Runtime.getField_f(chainData, "streakCount", 1836226417, true)) );
			// Once streakCount reaches or passes the largest key, the difference is 0 or less, and
			// 1 is returned instead.
			if (( daysForReward >= 1 )) {
				return daysForReward;
			}
			 else {
				return 1;
			}
			
		}
		
		
		/// <summary>
		/// Numeric read path for _rewardTableMaxKey; any other hash goes to the base object.
		/// </summary>
		public override   double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			switch (hash) {
				case 1586276763:
				{
					return this._rewardTableMaxKey;
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
		}
		
		
		public override   double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			switch (hash) {
				case 1586276763:
				{
					// The incoming double is truncated to int.
					this._rewardTableMaxKey = ((int) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}
				
			}
		}
		
		
		/// <summary>
		/// Casts value to each field's type. The _rewardTableMaxKey case converts through toInt
		/// instead of casting.
		/// </summary>
		public override   object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 1901733081:
				{
					this.timeZone = ((global::evtedor.modules.TimeZoneModule) (value) );
					return value;
				}
				
				
				case 1021241968:
				{
					this.consumables = ((global::evtedor.modules.ConsumablesModule) (value) );
					return value;
				}
				
				
				case 138740456:
				{
					this.heroes = ((global::evtedor.modules.heroes.HeroesModule) (value) );
					return value;
				}
				
				
				case 743265869:
				{
					this.chestModule = ((global::evtedor.modules.chests.ChestsModule) (value) );
					return value;
				}
				
				
				case 934865761:
				{
					this.player = ((global::evtedor.modules.PlayerModule) (value) );
					return value;
				}
				
				
				case 1114002190:
				{
					this.defs = ((global::evtedor.core.DefStorage) (value) );
					return value;
				}
				
				
				case 1151917883:
				{
					this.storage = ((global::evtedor.core.DataStorage) (value) );
					return value;
				}
				
				
				case 1586276763:
				{
					this._rewardTableMaxKey = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
		}
		
		
		/// <summary>
		/// Method hashes return a new Closure bound to this instance, and _rewardTableMaxKey comes
		/// back boxed.
		/// </summary>
		public override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 1901733081:
				{
					return this.timeZone;
				}
				
				
				case 1021241968:
				{
					return this.consumables;
				}
				
				
				case 138740456:
				{
					return this.heroes;
				}
				
				
				case 743265869:
				{
					return this.chestModule;
				}
				
				
				case 934865761:
				{
					return this.player;
				}
				
				
				case 1114002190:
				{
					return this.defs;
				}
				
				
				case 1151917883:
				{
					return this.storage;
				}
				
				
				case 1432958622:
				{
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "getDaysForNextReward", 1432958622)) );
				}
				
				
				case 894463076:
				{
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "getTimeForNextStreakCountDay", 894463076)) );
				}
				
				
				case 1952110609:
				{
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "getAvailableRewards", 1952110609)) );
				}
				
				
				case 1290388491:
				{
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "claimReward", 1290388491)) );
				}
				
				
				case 1233256418:
				{
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "updateDailyRewardChain", 1233256418)) );
				}
				
				
				case 1586276763:
				{
					return this._rewardTableMaxKey;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
		}
		
		
		/// <summary>
		/// Converts the dynamic arguments to the parameter types. updateDailyRewardChain returns
		/// nothing, so its case breaks and null is returned.
		/// </summary>
		public override   object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 1432958622:
				{
					return this.getDaysForNextReward();
				}
				
				
				case 894463076:
				{
					return this.getTimeForNextStreakCountDay(global::haxe.lang.Runtime.toDouble(dynargs[0]));
				}
				
				
				case 1952110609:
				{
					return this.getAvailableRewards();
				}
				
				
				case 1290388491:
				{
					return this.claimReward(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
				}
				
				
				case 1233256418:
				{
					this.updateDailyRewardChain(global::haxe.lang.Runtime.toDouble(dynargs[0]));
					break;
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return default(object);
		}
		
		
		/// <summary>
		/// Lists the seven collaborators and _rewardTableMaxKey, but no methods, before the base
		/// fields.
		/// </summary>
		public override   void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			baseArr.push("timeZone");
			baseArr.push("consumables");
			baseArr.push("heroes");
			baseArr.push("chestModule");
			baseArr.push("player");
			baseArr.push("defs");
			baseArr.push("storage");
			baseArr.push("_rewardTableMaxKey");
			base.__hx_getFields(baseArr);
		}
		
		
		/// <summary>
		/// -1 means not yet computed; otherwise it holds the largest rewardTable key as an int.
		/// updateDailyRewardChain does not recompute it once it is set.
		/// </summary>
		public int _rewardTableMaxKey;
		
	}
	
	
	/// <summary>
	/// Orders two table keys by their integer values using Reflect.compare. A single shared
	/// instance is kept in __hx_current and reused for every sort.
	/// </summary>
	public class DailyRewardsModule_updateDailyRewardChain_36__Fun : global::haxe.lang.Function {
		public DailyRewardsModule_updateDailyRewardChain_36__Fun() : base(2, 1) {
		}
		
		public override double __hx_invoke2_f(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2) {
			{
				string a1 = default(string);
				// Each argument is taken from the double slot when its object slot is undefined,
				// then turned into a string.
				if (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) {
					a1 = global::haxe.lang.Runtime.toString(((object) (__fn_float1) ));
				}
				 else {
					a1 = global::haxe.lang.Runtime.toString(__fn_dyn1);
				}
				
				string b1 = default(string);
				if (( __fn_dyn2 == global::haxe.lang.Runtime.undefined )) {
					b1 = global::haxe.lang.Runtime.toString(((object) (__fn_float2) ));
				}
				 else {
					b1 = global::haxe.lang.Runtime.toString(__fn_dyn2);
				}
				
				// Both keys are parsed to ints so that "10" ranks above "9".
				int first = ((int) (global::haxe.lang.Runtime.toDouble(global::haxe.root.Std.parseInt(a1))) );
				int second = ((int) (global::haxe.lang.Runtime.toDouble(global::haxe.root.Std.parseInt(b1))) );
				return ((double) (global::haxe.root.Reflect.compare(((object) (first) ), ((object) (second) ))) );
			}
		}
		
		
		public static DailyRewardsModule_updateDailyRewardChain_36__Fun __hx_current;
		
	}
	
	
}
