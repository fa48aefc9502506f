/*
 * Runs the rewarded-video flow for the player. It looks up ad content options under
 * ads/adContentOptions in the definitions and decides whether an option may be shown. It records
 * the ad being watched, and when the video finishes it grants the matching reward and advances
 * that option's view counter. All progress lives in the player's DataStorage under
 * self.rewardedVideoData: the current ad id, its start time, current rewards, view counts, spawn
 * times and last battle data. Map items are read from storage or from StateMapStorage, depending
 * on the method. Callers are expected to go startWatchAd, then handleVideoRewardFinished, then
 * recieveRewardSurprise for surprise rewards; only one ad may be in progress at a time.
 */
using System;

namespace evtedor.modules
{
	/// <summary>
	/// Keeps only references to other modules and storages, so every decision is recomputed from
	/// the stored data at call time. The __hx_ overrides at the end let the Haxe runtime reach
	/// these fields and methods by name hash.
	/// </summary>
	public class AdsModule : global::haxe.lang.HxObject
	{
		
		/// <summary>
		/// Builds an instance without assigning any dependency. Every field stays null until it is
		/// set some other way, for example through __hx_setField.
		/// </summary>
		public AdsModule(global::haxe.lang.EmptyObject empty)
		{
		}
		
		
		/// <summary>
		/// Normal construction path: all work happens in the static helper below, so both paths
		/// share one body.
		/// </summary>
		public AdsModule(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.RandomModule random, global::evtedor.modules.PlayerModule player, global::evtedor.modules.UnitsModule units, global::evtedor.modules.heroes.HeroesModule heroes, global::evtedor.modules.PrizesModule prizes, global::evtedor.StateMapStorage stateMapStorage)
		{
			global::evtedor.modules.AdsModule.__hx_ctor_evtedor_modules_AdsModule(this, storage, defs, random, player, units, heroes, prizes, stateMapStorage);
		}
		
		
		/// <summary>
		/// Only stores the eight references. Nothing is checked for null here, so a missing
		/// dependency fails later, at the first method that uses it.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_AdsModule(global::evtedor.modules.AdsModule __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.RandomModule random, global::evtedor.modules.PlayerModule player, global::evtedor.modules.UnitsModule units, global::evtedor.modules.heroes.HeroesModule heroes, global::evtedor.modules.PrizesModule prizes, global::evtedor.StateMapStorage stateMapStorage)
		{
			__hx_this.storage = storage;
			__hx_this.defs = defs;
			__hx_this.random = random;
			__hx_this.player = player;
			__hx_this.units = units;
			__hx_this.heroes = heroes;
			__hx_this.prizes = prizes;
			__hx_this.stateMapStorage = stateMapStorage;
		}
		
		
		/// <summary>
		/// Player data tree. Methods read and write paths under self (rewardedVideoData, squads,
		/// heroes, levels, sessionNumber, maxIapPurchased, moneySpentIapPurchased). Some methods
		/// also read map.items from it.
		/// </summary>
		public global::evtedor.core.DataStorage storage;
		
		/// <summary>
		/// Static definitions. Only ads.adContentOptions, commonVariables.videoOfferResponeTimeout
		/// and videoOfferPrizePacks are read in this class.
		/// </summary>
		public global::evtedor.core.DefStorage defs;
		
		/// <summary>
		/// Used only by generateNewSpawnTime, to pick a cooldown between min and max.
		/// </summary>
		public global::evtedor.modules.RandomModule random;
		
		/// <summary>
		/// Supplies the current user level for validateConditions and receives the battle bonus
		/// resources.
		/// </summary>
		public global::evtedor.modules.PlayerModule player;
		
		/// <summary>
		/// Performs training speedups and instant recruiting for ad rewards, always with
		/// InstantType.ForAd.
		/// </summary>
		public global::evtedor.modules.UnitsModule units;
		
		/// <summary>
		/// Used only to speed up a dead hero's recovery in rewardSquadsSpeedup.
		/// </summary>
		public global::evtedor.modules.heroes.HeroesModule heroes;
		
		/// <summary>
		/// Only dropPrizes is called, when a surprise reward is claimed.
		/// </summary>
		public global::evtedor.modules.PrizesModule prizes;
		
		/// <summary>
		/// Supplies map items through its own storage, the primary-owned-map query and speedupState
		/// for building speedups.
		/// </summary>
		public global::evtedor.StateMapStorage stateMapStorage;
		
		/// <summary>
		/// Linear scan of the option list that returns the first option whose id string equals the
		/// argument, so with duplicate ids the earlier entry wins. It never returns null; a missing
		/// id throws instead.
		/// </summary>
		public virtual object getAdContentOptionById(string adContentOptionId)
		{
			global::haxe.root.Array _g = ((global::haxe.root.Array) (defs.@_get(new global::haxe.root.Array(new object[]{"ads", "adContentOptions"}))) );
			int _g1 = 0;
			while (_g1 < _g.length)
			{
				object _g2 = _g.__get(_g1);
				_g1++;
				// The id field is converted to a string before comparing, so a numeric id in the
				// definitions still matches its string form.
				if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_g2, "id", 23515, true)) == adContentOptionId)
				{
					return _g2;
				}
			}
			
			// Reached only when no option matched, including when the list is empty. Callers such
			// as isAvailable and handleVideoRewardFinished therefore throw on an unknown id rather
			// than getting null.
			throw global::haxe.lang.HaxeException.wrap("ad content not found");
		}
		
		
		/// <summary>
		/// Same scan as getAdContentOptionById but keyed on placementType. It returns the first
		/// match, and throws when none exists.
		/// </summary>
		public virtual object getAdContentOptionByPlacement(string placement)
		{
			{
				global::haxe.root.Array _g = ((global::haxe.root.Array) (defs.@_get(new global::haxe.root.Array(new object[]{"ads", "adContentOptions"}))) );
				int _g1 = 0;
				while (_g1 < _g.length)
				{
					object _g2 = _g.__get(_g1);
					_g1++;
					if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_g2, "placementType", 1801199423, true)) == placement)
					{
						return _g2;
					}
				}
				
				throw global::haxe.lang.HaxeException.wrap("ad content not found");
			}
		}
		
		
		/// <summary>
		/// Checks an option against the player's profile in a fixed order: enabled flag,
		/// headquarters level, user level, session number, rich/poor permission, paying-user flag,
		/// then money spent. It logs the first failing rule and returns false, and returns true
		/// only if every rule passes. Any missing requirement field counts as 0, or true for the
		/// flags, so an option with no requirements passes.
		/// </summary>
		public virtual bool validateConditions(object adContentOption)
		{
			{
				object _g1 = global::haxe.lang.Runtime.getField(adContentOption, "enabled", 2117141633, true);
				// A missing enabled field means enabled. Only an explicit false rejects the
				// option.
				if (!((_g1 != null) ? global::haxe.lang.Runtime.toBool(_g1) : true))
				{
					global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), "ad option not enabled", ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"validateConditions", "evtedor.modules.AdsModule", "AdsModule.hx"}, new int[]{1981972957}, new double[]{47}));
					return false;
				}
				
				// Walks self.levels.headquarters defensively: a missing self, levels or
				// headquarters entry gives 0, which becomes 1 after the +1.
				object _g2 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object _g11 = ((_g2 != null) ? global::haxe.lang.Runtime.getField(_g2, "levels", 609205871, true) : default(object) );
				object _g21 = ((_g11 != null) ? global::haxe.root.Reflect.field(_g11, "headquarters") : default(object) );
				// The stored level is compared as level + 1. Example: stored headquarters 2 gives
				// 3, so minHeadquartersLevel 3 passes and 4 fails.
				int _g31 = ((_g21 != null) ? global::haxe.lang.Runtime.toInt(_g21) : 0) + 1;
				object _g3 = global::haxe.lang.Runtime.getField(adContentOption, "minHeadquartersLevel", 1931506219, true);
				if (((_g3 != null) ? global::haxe.lang.Runtime.toInt(_g3) : 0) > _g31)
				{
					global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), global::haxe.lang.Runtime.concat("User headquaters level :", global::haxe.lang.Runtime.toString(_g31)), ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"validateConditions", "evtedor.modules.AdsModule", "AdsModule.hx"}, new int[]{1981972957}, new double[]{52}));
					return false;
				}
				
				// The user level gets the same +1 shift. Example: getCurrentLevel 4 gives 5, so
				// minUserLevel 6 rejects.
				int _g4 = this.player.getCurrentLevel() + 1;
				object _g5 = global::haxe.lang.Runtime.getField(adContentOption, "minUserLevel", 935579463, true);
				if (((_g5 != null) ? global::haxe.lang.Runtime.toInt(_g5) : 0) > _g4)
				{
					global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), global::haxe.lang.Runtime.concat("user level:", global::haxe.lang.Runtime.toString(_g4)), ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"validateConditions", "evtedor.modules.AdsModule", "AdsModule.hx"}, new int[]{1981972957}, new double[]{57}));
					return false;
				}
				
				object sessionSelf = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object _g6 = ((sessionSelf != null) ? (object) global::haxe.lang.Runtime.getField_f(sessionSelf, "sessionNumber", 294139583, true) : default(object) );
				// A missing sessionNumber is treated as session 0, so any positive
				// minSessionNumber rejects such a player. The session number is compared without
				// the +1 used for levels.
				int _g7 = ((_g6 != null) ? global::haxe.lang.Runtime.toInt(_g6) : 0);
				object _g8 = global::haxe.lang.Runtime.getField(adContentOption, "minSessionNumber", 1789419981, true);
				if (((_g8 != null) ? global::haxe.lang.Runtime.toInt(_g8) : 0) > _g7)
				{
					global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), global::haxe.lang.Runtime.concat("user session:", global::haxe.lang.Runtime.toString(_g7)), ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"validateConditions", "evtedor.modules.AdsModule", "AdsModule.hx"}, new int[]{1981972957}, new double[]{62}));
					return false;
				}
				
				object iapSelf = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				// Whether maxIapPurchased is present decides "paying" versus "non-paying" here and
				// in getSpawnTime; its value itself is never inspected.
				string maxIapPar = ((iapSelf != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(iapSelf, "maxIapPurchased", 1694498191, true)) : default(string) );
				object playerPermission = global::haxe.lang.Runtime.getField(adContentOption, "playerPermission", 183682000, true);
				object _g10 = ((playerPermission != null)) ? (playerPermission) : (default(object));
				if (_g10 != null)
				{
					// When playerPermission exists, a payer is rejected if rich is not true, and a
					// non-payer is rejected if poor is not true. A missing rich or poor flag
					// therefore counts as forbidden, unlike the enabled flags elsewhere. Without
					// playerPermission this rule is skipped.
					if ((!global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(_g10, "rich", 1269454364, true)) && maxIapPar != null) || (!global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(_g10, "poor", 1247576290, true)) && maxIapPar == null))
					{
						global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), "no player permission", ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"validateConditions", "evtedor.modules.AdsModule", "AdsModule.hx"}, new int[]{1981972957}, new double[]{69}));
						return false;
					}
					
				}
				
				object _g12 = global::haxe.lang.Runtime.getField(adContentOption, "enableForPayingUsers", 1360553544, true);
				// Defaults to true. So only an explicit enableForPayingUsers false hides the
				// option, and only from players with maxIapPurchased set.
				bool enabledForPayingUsers = ((_g12 != null) ? global::haxe.lang.Runtime.toBool(_g12) : true);
				if (!enabledForPayingUsers && maxIapPar != null)
				{
					global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), "is paying user true", ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"validateConditions", "evtedor.modules.AdsModule", "AdsModule.hx"}, new int[]{1981972957}, new double[]{73}));
					return false;
				}
				
				object _g13 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object _g14 = ((_g13 != null) ? global::haxe.lang.Runtime.getField(_g13, "moneySpentIapPurchased", 1884821241, true) : default(object) );
				int _g15 = ((_g14 != null) ? global::haxe.lang.Runtime.toInt(_g14) : 0);
				object _g16 = global::haxe.lang.Runtime.getField(adContentOption, "minMoneySpent", 1216916800, true);
				int _g17 = ((_g16 != null) ? global::haxe.lang.Runtime.toInt(_g16) : 0);
				// Both values default to 0 when missing. Example: spent 5 and minMoneySpent 10
				// rejects; minMoneySpent 0 always passes this rule.
				if (_g17 > _g15)
				{
					global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Not enough paying user. Spent ", global::haxe.lang.Runtime.toString(_g15)), ". Need at least "), global::haxe.lang.Runtime.toString(_g17)), ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"validateConditions", "evtedor.modules.AdsModule", "AdsModule.hx"}, new int[]{1981972957}, new double[]{80}));
					return false;
				}
				
				return true;
			}
		}
		
		
		/// <summary>
		/// Returns speedupSpan of the option placed as "BuildingSpeedup". It throws if no such
		/// option exists or if it has no speedupSpan.
		/// </summary>
		public virtual double getTimespanOfAdSpeedup()
		{
			object _g = global::haxe.lang.Runtime.getField(this.getAdContentOptionByPlacement("BuildingSpeedup"), "speedupSpan", 148549004, true);
			if (_g != null)
			{
				return global::haxe.lang.Runtime.toDouble(_g);
			}
			
			throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/AdsModule.hx:88: characters 16-97)");
		}
		
		
		/// <summary>
		/// Decides whether an ad can start now. The id must resolve to an option, no other ad may
		/// be in progress, validateConditions must pass and adWaitTimeLeft must be exactly 0.
		/// Reward-specific checks are not made here; startWatchAd adds them.
		/// </summary>
		public virtual bool isAvailable(string adContentId, double commandTime)
		{
			{
				object adContent = this.getAdContentOptionById(adContentId);
				if (adContent == null)
				{
					return false;
				}
				
				// An ad is "in progress" while currentAdContentId is stored.
				// handleVideoRewardFinished and clearLastVideoOfferData remove it.
				bool otherAdInProgress = false;
				object selfData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object rewardedVideoData = ((selfData != null) ? global::haxe.lang.Runtime.getField(selfData, "rewardedVideoData", 679231703, true) : default(object) );
				string _g2 = ((rewardedVideoData != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(rewardedVideoData, "currentAdContentId", 455903320, true)) : default(string) );
				if (_g2 != null)
				{
					bool sameFyberBoat = false;
					// One hard-coded id is allowed while an ad with that same id is already
					// running. Every other combination with a stored current id blocks.
					if (adContentId == "FyberBoat")
					{
						object currentSelf = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
						object currentVideoData = ((currentSelf != null) ? global::haxe.lang.Runtime.getField(currentSelf, "rewardedVideoData", 679231703, true) : default(object) );
						string _g3 = ((currentVideoData != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(currentVideoData, "currentAdContentId", 455903320, true)) : default(string) );
						string _g = default(string);
						if (_g3 != null)
						{
							_g = _g3;
						}
						else
						{
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/AdsModule.hx:95: characters 111-172)");
						}
						
						sameFyberBoat = _g == "FyberBoat";
					}
					else
					{
						sameFyberBoat = false;
					}
					
					// Example: stored id equals the hard-coded one and the request is for it, so
					// nothing blocks. Stored id is anything else, or the request is for another
					// id, so the ad is blocked.
					otherAdInProgress = !sameFyberBoat;
				}
				else
				{
					otherAdInProgress = false;
				}
				
				if (otherAdInProgress)
				{
					return false;
				}
				
				// Conditions are checked before the cooldown, so a failing condition returns false
				// without consulting the view counters.
				if (this.validateConditions(adContent))
				{
					return this.adWaitTimeLeft(adContentId, commandTime) == ((double) (0) );
				}
				
				return false;
			}
		}
		
		
		/// <summary>
		/// Expires a stale in-progress ad: once the response timeout from the definitions has
		/// passed since currentAdStartTime, the current ad and claim flag are cleared.
		/// currentAdStartTime itself is kept.
		/// </summary>
		public virtual void updateLastReward(double commandTime)
		{
			{
				global::evtedor.modules.AdsModule _gthis = this;
				object selfData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object rewardedVideoData = ((selfData != null) ? global::haxe.lang.Runtime.getField(selfData, "rewardedVideoData", 679231703, true) : default(object) );
				object _g1 = ((rewardedVideoData != null) ? global::haxe.lang.Runtime.getField(rewardedVideoData, "currentAdStartTime", 280789107, true) : default(object) );
				// The comparison is strict. Example: start 1000 with timeout 30 clears at
				// commandTime 1031 but not at 1030. With no start time recorded nothing happens.
				if (_g1 != null && global::haxe.lang.Runtime.toDouble(_g1) + global::haxe.lang.Runtime.toDouble(_gthis.defs.@_get(new global::haxe.root.Array(new object[]{"commonVariables", "videoOfferResponeTimeout"}))) < commandTime)
				{
					_gthis.clearLastVideoOfferData();
				}
				
			}
		}
		
		
		/// <summary>
		/// Begins watching an ad and records what was promised. It throws instead of returning
		/// false, so the caller learns which check failed. Nothing is written unless every check
		/// passes.
		/// </summary>
		public virtual void startWatchAd(double commandTime, string adContentOptionId, string mapIdForSpeedUp)
		{
			{
				// Runs first so an ad whose response timed out no longer blocks a new one. Without
				// it a single unanswered video would lock the player out.
				this.updateLastReward(commandTime);
				object selfData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object rewardedVideoData = ((selfData != null) ? global::haxe.lang.Runtime.getField(selfData, "rewardedVideoData", 679231703, true) : default(object) );
				string _g = ((rewardedVideoData != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(rewardedVideoData, "currentAdContentId", 455903320, true)) : default(string) );
				// This check is stricter than isAvailable's: it rejects any stored current id,
				// including the hard-coded one that isAvailable lets through.
				if (_g != null)
				{
					throw global::haxe.lang.HaxeException.wrap("attempt to start watching add before handle previous result");
				}
				
				if (!this.isAvailable(adContentOptionId, commandTime))
				{
					throw global::haxe.lang.HaxeException.wrap("ad is unavailable");
				}
				
				// Verifies up front that the reward could be applied, for example that the target
				// building is upgrading, so the video is not shown for a reward that would be
				// refused.
				if (!this.checkRewardAvailability(adContentOptionId, mapIdForSpeedUp))
				{
					throw global::haxe.lang.HaxeException.wrap("ad reward is unavailable");
				}
				
				// The id and start time are what handleVideoRewardFinished and updateLastReward
				// later read. The map id, when given, is kept under currentRewards for
				// rewardSpeedup.
				this.storage._set(new global::haxe.root.Array(new object[]{"self", "rewardedVideoData", "currentAdContentId"}), adContentOptionId);
				this.storage._set(new global::haxe.root.Array(new object[]{"self", "rewardedVideoData", "currentAdStartTime"}), commandTime);
				// With a null map id nothing is stored. Any map id left from an earlier ad that
				// rewardSpeedup did not consume stays in place.
				if (mapIdForSpeedUp != null)
				{
					global::evtedor.core.DataStorage _g1 = this.storage;
					string _g2 = default(string);
					if (mapIdForSpeedUp != null)
					{
						_g2 = mapIdForSpeedUp;
					}
					else
					{
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/AdsModule.hx:119: characters 74-96)");
					}
					
					_g1._set(new global::haxe.root.Array(new object[]{"self", "rewardedVideoData", "currentRewards", "mapIdForSpeedUp"}), _g2);
				}
				
			}
		}
		
		
		/// <summary>
		/// Completes the ad recorded by startWatchAd and returns its id, or null when no ad is in
		/// progress. The reward-specific check runs again because the game state may have changed
		/// while the video played. On failure only a log is written and the ad is still closed.
		/// </summary>
		public virtual string handleVideoRewardFinished(double time)
		{
			global::evtedor.modules.AdsModule _gthis = this;
			object selfData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object rewardedVideoData = ((selfData != null) ? global::haxe.lang.Runtime.getField(selfData, "rewardedVideoData", 679231703, true) : default(object) );
			string _g = ((rewardedVideoData != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(rewardedVideoData, "currentAdContentId", 455903320, true)) : default(string) );
			if (_g != null)
			{
				string currentAdContentId = _g;
				object adContent = this.getAdContentOptionById(currentAdContentId);
				string rewardType = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(adContent, "rewardType", 320871881, true));
				object rewardSelf = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object rewardVideoData = ((rewardSelf != null) ? global::haxe.lang.Runtime.getField(rewardSelf, "rewardedVideoData", 679231703, true) : default(object) );
				object currentRewards = ((rewardVideoData != null) ? global::haxe.lang.Runtime.getField(rewardVideoData, "currentRewards", 961698539, true) : default(object) );
				// Uses the map id saved at start, so a speedup reward targets the same building
				// that was checked then.
				if (!this.checkRewardAvailability(currentAdContentId, ((currentRewards != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(currentRewards, "mapIdForSpeedUp", 2129921584, true)) : default(string) )))
				{
					global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Cant handle reward ", currentAdContentId), "!"), ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"handleVideoRewardFinished", "evtedor.modules.AdsModule", "AdsModule.hx"}, new int[]{1981972957}, new double[]{130}));
				}
				else
				{
					// Each reward type maps to one reward method. The reward types handled here
					// match checkRewardAvailability's cases except offerwall, which that method
					// rejects first.
					switch (rewardType)
					{
						case "reinforce":
						{
							_gthis.rewardInstantRecruit(time, adContent);
							break;
						}
						
						
						case "reinforceSpeedup":
						{
							_gthis.rewardSpeedupTraining(time, adContent);
							break;
						}
						
						
						case "speedup":
						{
							_gthis.rewardSpeedup(adContent);
							break;
						}
						
						
						case "squadsSpeedup":
						{
							_gthis.rewardSquadsSpeedup(time, adContent);
							break;
						}
						
						
						case "battleBonus":
						{
							_gthis.rewardBattle(adContent);
							break;
						}
						
						
						case "surprise":
						{
							// A surprise grants nothing yet. It only marks the prizes as ready so
							// recieveRewardSurprise may be called afterwards.
							this.storage._set(new global::haxe.root.Array(new object[]{"self", "rewardedVideoData", "preprocessedPrizesReadyForClaim"}), true);
							break;
						}
						
						
						// An unknown reward type is only logged, but the view is still counted
						// below because counting follows the switch.
						default:
						{
							global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), "unkown reward type", ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"handleVideoRewardFinished", "evtedor.modules.AdsModule", "AdsModule.hx"}, new int[]{1981972957}, new double[]{146}));
							break;
						}
						
					}
					
					// The view counter advances only when the reward check passed. So a refused
					// reward does not use up one of the player's limited views.
					this.increaseAdCount(adContent, time);
				}
				
				// Deleted on both branches, so a failed reward still ends the ad and a new one can
				// start.
				this.storage._delete(new global::haxe.root.Array(new object[]{"self", "rewardedVideoData", "currentAdContentId"}));
				return currentAdContentId;
			}
			
			return default(string);
		}
		
		
		/// <summary>
		/// Reward-specific check, run at start and at finish. An offerwall option is always
		/// refused. reinforce and surprise always pass. The other types require something to speed
		/// up or a matching battle. It throws, through getAdContentOptionById, for an unknown id.
		/// </summary>
		public virtual bool checkRewardAvailability(string currentAdContentId, string mapIdForSpeedUp)
		{
			string rewardType = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(this.getAdContentOptionById(currentAdContentId), "rewardType", 320871881, true));
			if (rewardType == "offerwall")
			{
				global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), "ad cannot be offerwall", ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"checkRewardAvailability", "evtedor.modules.AdsModule", "AdsModule.hx"}, new int[]{1981972957}, new double[]{163}));
				return false;
			}
			
			switch (rewardType)
			{
				case "reinforce":
				{
					return true;
				}
				
				
				case "reinforceSpeedup":
				{
					return this.canRecieveSpeedUpTraining();
				}
				
				
				case "speedup":
				{
					// A speedup reward needs a target building. Without one the check fails
					// instead of throwing.
					if (mapIdForSpeedUp == null)
					{
						return false;
					}
					
					string _g = default(string);
					if (mapIdForSpeedUp != null)
					{
						_g = mapIdForSpeedUp;
					}
					else
					{
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/AdsModule.hx:175: characters 42-64)");
					}
					
					return this.canRecieveSpeedup(_g);
				}
				
				
				case "squadsSpeedup":
				{
					return this.canRecieveSquadSpeedUp();
				}
				
				
				case "battleBonus":
				{
					// Passes the option id, not its type, because the battle check compares the
					// option's battleType with the last battle.
					return this.canReceiveBattleRewardBonus(currentAdContentId);
				}
				
				
				case "surprise":
				{
					return true;
				}
				
				
				default:
				{
					global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), "unkown reward type", ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"checkRewardAvailability", "evtedor.modules.AdsModule", "AdsModule.hx"}, new int[]{1981972957}, new double[]{183}));
					return false;
				}
				
			}
			
		}
		
		
		/// <summary>
		/// True if, on the player's primary owned map, at least one squad has a dead hero
		/// (deathEndTime set) or a training ground in the "training" state. It stops at the first
		/// such squad.
		/// </summary>
		public virtual bool canRecieveSquadSpeedUp()
		{
			global::evtedor.modules.AdsModule _gthis = this;
			// Rewards of this kind are refused outside the player's own map, and the squads are
			// not examined at all.
			if (!this.stateMapStorage.queries.isPrimaryOwnedMap())
			{
				global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), "нельзя получить награду за рекламу не на своей карте", ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"canRecieveSquadSpeedUp", "evtedor.modules.AdsModule", "AdsModule.hx"}, new int[]{1981972957}, new double[]{192}));
				return false;
			}
			
			bool _canRecieveSquadSpeedUp = false;
			object selfData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object _g1 = ((selfData != null) ? global::haxe.lang.Runtime.getField(selfData, "squads", 1492251769, true) : default(object) );
			if (_g1 != null)
			{
				object _g11 = _g1;
				int _g2 = 0;
				// Squads are visited in orderedKeys order. Each squad id is also used as the key
				// of its map item.
				global::haxe.root.Array squadIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(_g11);
				while (_g2 < squadIds.length)
				{
					string squadIdString = global::haxe.lang.Runtime.toString(squadIds.__get(_g2));
					++_g2;
					object squad = global::haxe.root.Reflect.field(_g11, squadIdString);
					object mapData = global::haxe.lang.Runtime.getField(_gthis.stateMapStorage.storage.data, "map", 5442204, true);
					object _g3 = ((mapData != null) ? global::haxe.lang.Runtime.getField(mapData, "items", 1108126720, true) : default(object) );
					object mapItem = ((_g3 != null) ? global::haxe.root.Reflect.field(_g3, squadIdString) : default(object) );
					object _g31 = default(object);
					// Every squad reached must have a matching map item in the state map, or the
					// call throws. Squads after the first match are not reached, so they cannot
					// cause this.
					if (mapItem != null)
					{
						_g31 = mapItem;
					}
					else
					{
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/AdsModule.hx:199: characters 31-71)");
					}
					
					object heroIdValue = global::haxe.lang.Runtime.getField(squad, "heroId", 138734197, true);
					if (heroIdValue != null)
					{
						int heroId = global::haxe.lang.Runtime.toInt(heroIdValue);
						object _g32 = global::haxe.lang.Runtime.getField(_gthis.storage.data, "self", 1280347020, true);
						object heroesData = ((_g32 != null) ? global::haxe.lang.Runtime.getField(_g32, "heroes", 138740456, true) : default(object) );
						object _g33 = ((heroesData != null) ? global::haxe.root.Reflect.field(heroesData, global::haxe.root.Std.@string(heroId)) : default(object) );
						object deathEndTime = ((_g33 != null)) ? (global::haxe.lang.Runtime.getField(_g33, "deathEndTime", 823340212, true)) : (default(object));
						// The presence of deathEndTime alone counts; its value is not compared
						// with any time.
						if (deathEndTime != null)
						{
							_canRecieveSquadSpeedUp = true;
						}
						
					}
					
					// The map item's state.stateId decides training. Example: a squad with a
					// living hero whose ground is "training" still qualifies.
					object _g34 = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_g31, "state", 67859985, true), "stateId", 912399436, true);
					if (global::haxe.lang.Runtime.toString(_g34) == "training")
					{
						_canRecieveSquadSpeedUp = true;
					}
					
					if (_canRecieveSquadSpeedUp)
					{
						break;
					}
					
				}
				
			}
			
			if (!_canRecieveSquadSpeedUp)
			{
				global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), "нечего ускорять (canRecieveSquadSpeedUp)", ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"canRecieveSquadSpeedUp", "evtedor.modules.AdsModule", "AdsModule.hx"}, new int[]{1981972957}, new double[]{212}));
			}
			
			return _canRecieveSquadSpeedUp;
		}
		
		
		/// <summary>
		/// True if at least one squad's map item is in the "training" state. Unlike
		/// canRecieveSquadSpeedUp, it ignores heroes, does not require the primary owned map, and
		/// reads map.items from storage rather than from stateMapStorage.
		/// </summary>
		public virtual bool canRecieveSpeedUpTraining()
		{
			{
				global::evtedor.modules.AdsModule _gthis = this;
				bool _canRecieveSpeedUpTraining = false;
				object selfData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object _g1 = ((selfData != null) ? global::haxe.lang.Runtime.getField(selfData, "squads", 1492251769, true) : default(object) );
				if (_g1 != null)
				{
					int _g2 = 0;
					global::haxe.root.Array squadIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(_g1);
					while (_g2 < squadIds.length)
					{
						string squadIdString = global::haxe.lang.Runtime.toString(squadIds.__get(_g2));
						++_g2;
						object mapData = global::haxe.lang.Runtime.getField(_gthis.storage.data, "map", 5442204, true);
						object mapItems = ((mapData != null) ? global::haxe.lang.Runtime.getField(mapData, "items", 1108126720, true) : default(object) );
						object _g4 = ((mapItems != null) ? global::haxe.root.Reflect.field(mapItems, squadIdString) : default(object) );
						object _g5 = default(object);
						if (_g4 != null)
						{
							_g5 = _g4;
						}
						else
						{
							// A squad without a map item throws, but only if the scan reaches it
							// before finding a training one.
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/AdsModule.hx:221: characters 26-64)");
						}
						
						// Non-training squads are skipped with continue; the first training one
						// ends the loop with true.
						object _g6 = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(CastTools.to_TrainingGround(_g5), "state", 67859985, true), "stateId", 912399436, true);
						if (!(global::haxe.lang.Runtime.toString(_g6) == "training"))
						{
							continue;
						}
						
						_canRecieveSpeedUpTraining = true;
						break;
					}
					
				}
				
				if (!_canRecieveSpeedUpTraining)
				{
					global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), "нечего ускорять (canRecieveSpeedUpTraining)", ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"canRecieveSpeedUpTraining", "evtedor.modules.AdsModule", "AdsModule.hx"}, new int[]{1981972957}, new double[]{229}));
				}
				
				return _canRecieveSpeedUpTraining;
			}
		}
		
		
		/// <summary>
		/// True only if the map item exists in the state map and its stateId is "upgrade" or
		/// "building". A missing map or a missing item returns false with a log, without throwing.
		/// </summary>
		public virtual bool canRecieveSpeedup(string mapItemId)
		{
			bool _canRecieveSpeedup = false;
			object mapData = global::haxe.lang.Runtime.getField(this.stateMapStorage.storage.data, "map", 5442204, true);
			object _g = default(object);
			if (mapData != null)
			{
				object mapItems = global::haxe.lang.Runtime.getField(mapData, "items", 1108126720, true);
				_g = ((mapItems != null) ? global::haxe.root.Reflect.field(mapItems, mapItemId) : default(object) );
			}
			else
			{
				_g = default(object);
			}
			
			if (_g != null)
			{
				object _g1 = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_g, "state", 67859985, true), "stateId", 912399436, true);
				string stateString = global::haxe.lang.Runtime.toString(_g1);
				_canRecieveSpeedup = (stateString == "upgrade" || stateString == "building");
				if (!_canRecieveSpeedup)
				{
					global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Нельзя ускорить здание id: ", mapItemId), " state: "), stateString), ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"canRecieveSpeedup", "evtedor.modules.AdsModule", "AdsModule.hx"}, new int[]{1981972957}, new double[]{240}));
				}
				
			}
			else
			{
				global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Нельзя ускорить здание id: ", mapItemId), " так как его нет"), ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"canRecieveSpeedup", "evtedor.modules.AdsModule", "AdsModule.hx"}, new int[]{1981972957}, new double[]{241}));
			}
			
			return _canRecieveSpeedup;
		}
		
		
		/// <summary>
		/// Allows the battle bonus only after a recorded battle. If the option names a battleType,
		/// it must equal lastBattleType; an option without battleType accepts any recorded battle.
		/// </summary>
		public virtual bool canReceiveBattleRewardBonus(string adContentOptionId)
		{
			{
				bool _g = true;
				object adContentOption = this.getAdContentOptionById(adContentOptionId);
				object selfData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object rewardedVideoData = ((selfData != null) ? global::haxe.lang.Runtime.getField(selfData, "rewardedVideoData", 679231703, true) : default(object) );
				string lastBattleType = ((rewardedVideoData != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(rewardedVideoData, "lastBattleType", 1308390920, true)) : default(string) );
				// A missing lastBattleType is treated as the literal "none", so storing the string
				// "none" also blocks the bonus.
				string _g2 = ((lastBattleType != null)) ? (lastBattleType) : ("none");
				if (_g2 == "none")
				{
					global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), "Нельзя получить награду BattleRewardBonus, lastBattleType == AdBattleType.None", ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"canReceiveBattleRewardBonus", "evtedor.modules.AdsModule", "AdsModule.hx"}, new int[]{1981972957}, new double[]{250}));
					return false;
				}
				
				string _g3 = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(adContentOption, "battleType", 1517674514, true));
				if (_g3 != null)
				{
					// Example: option battleType "raid" with lastBattleType "raid" passes, and
					// with "defense" it fails.
					_g = _g3 == _g2;
				}
				
				if (!_g)
				{
					global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Нельзя получить награду BattleRewardBonus, adContentOptionId : ", adContentOptionId), ", lastBattleType : "), _g2), ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"canReceiveBattleRewardBonus", "evtedor.modules.AdsModule", "AdsModule.hx"}, new int[]{1981972957}, new double[]{257}));
				}
				
				return _g;
			}
		}
		
		
		/// <summary>
		/// Claims a surprise reward after handleVideoRewardFinished set the ready flag. It requires
		/// both that flag and a preprocessedPrizes array under currentRewards. It returns what
		/// prizes.dropPrizes returns.
		/// </summary>
		public virtual object recieveRewardSurprise(double time)
		{
			{
				object selfData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object rewardedVideoData = ((selfData != null) ? global::haxe.lang.Runtime.getField(selfData, "rewardedVideoData", 679231703, true) : default(object) );
				object readyForClaim = ((rewardedVideoData != null) ? global::haxe.lang.Runtime.getField(rewardedVideoData, "preprocessedPrizesReadyForClaim", 1955627914, true) : default(object) );
				// A missing flag and a false flag are both refused, so the claim cannot happen
				// before the video reward was handled.
				if (readyForClaim == null || !global::haxe.lang.Runtime.toBool(readyForClaim))
				{
					throw global::haxe.lang.HaxeException.wrap("attempt to claim reward before receiving service");
				}
				
				object _g = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object videoData = ((_g != null) ? global::haxe.lang.Runtime.getField(_g, "rewardedVideoData", 679231703, true) : default(object) );
				object currentRewards = ((videoData != null) ? global::haxe.lang.Runtime.getField(videoData, "currentRewards", 961698539, true) : default(object) );
				global::haxe.root.Array preprocessedPrizes = ((currentRewards != null)) ? ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(currentRewards, "preprocessedPrizes", 771630092, true)) ) : (default(global::haxe.root.Array));
				// Only the presence of the array is checked here; this method does not read its
				// content.
				if (preprocessedPrizes == null)
				{
					throw global::haxe.lang.HaxeException.wrap("preprocess reward before calling recieve");
				}
				
				// The flag is cleared before prizes are dropped. So even if dropPrizes throws, the
				// same reward cannot be claimed a second time.
				this.storage._delete(new global::haxe.root.Array(new object[]{"self", "rewardedVideoData", "preprocessedPrizesReadyForClaim"}));
				return this.prizes.dropPrizes(time);
			}
		}
		
		
		/// <summary>
		/// Applies a building speedup to the map id saved at start. If no map id is saved, nothing
		/// happens and no error is raised.
		/// </summary>
		public virtual void rewardSpeedup(object adContentOption)
		{
			{
				global::evtedor.modules.AdsModule _gthis = this;
				object selfData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object rewardedVideoData = ((selfData != null) ? global::haxe.lang.Runtime.getField(selfData, "rewardedVideoData", 679231703, true) : default(object) );
				object _g1 = ((rewardedVideoData != null) ? global::haxe.lang.Runtime.getField(rewardedVideoData, "currentRewards", 961698539, true) : default(object) );
				string _g2 = ((_g1 != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_g1, "mapIdForSpeedUp", 2129921584, true)) : default(string) );
				if (_g2 != null)
				{
					// The saved target is removed before the speedup runs. So a second call, or a
					// later ad, cannot reuse it.
					this.storage._delete(new global::haxe.root.Array(new object[]{"self", "rewardedVideoData", "currentRewards", "mapIdForSpeedUp"}));
					object _g3 = global::haxe.lang.Runtime.getField(adContentOption, "speedupSpan", 148549004, true);
					double _g11 = default(double);
					if (_g3 != null)
					{
						_g11 = global::haxe.lang.Runtime.toDouble(_g3);
					}
					else
					{
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/AdsModule.hx:277: characters 28-62)");
					}
					
					// The stored id string is parsed as an integer for speedupState. The span
					// comes from the option and is required, otherwise the method throws.
					_gthis.stateMapStorage.speedupState(global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(_g2)), _g11);
				}
				
			}
		}
		
		
		/// <summary>
		/// Gives a percentage of the last battle's reward again. rewardCount is the percentage, and
		/// a missing or zero count only logs. Nothing happens when no lastBattleReward is recorded.
		/// </summary>
		public virtual void rewardBattle(object adContentOption)
		{
			{
				global::evtedor.modules.AdsModule _gthis = this;
				object selfData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object rewardedVideoData = ((selfData != null) ? global::haxe.lang.Runtime.getField(selfData, "rewardedVideoData", 679231703, true) : default(object) );
				object _g1 = ((rewardedVideoData != null) ? global::haxe.lang.Runtime.getField(rewardedVideoData, "lastBattleReward", 1383042621, true) : default(object) );
				if (_g1 != null)
				{
					object _g11 = global::haxe.lang.Runtime.getField(adContentOption, "rewardCount", 1485948640, true);
					int _g2 = ((_g11 != null) ? global::haxe.lang.Runtime.toInt(_g11) : 0);
					if (_g2 > 0)
					{
						// Divides by 100.0, not 100, so the factor is fractional. Example:
						// rewardCount 50 gives 0.5, whereas integer division would give 0 for any
						// count below 100.
						object _g21 = global::evtedor.ResourceTools.mul(_g1, _g2 / 100.0);
						// Clearing both battle entries makes canReceiveBattleRewardBonus refuse
						// until another battle is recorded, so one battle yields one bonus.
						_gthis.storage._delete(new global::haxe.root.Array(new object[]{"self", "rewardedVideoData", "lastBattleReward"}));
						_gthis.storage._delete(new global::haxe.root.Array(new object[]{"self", "rewardedVideoData", "lastBattleType"}));
						// The bonus is also stored under currentRewards.adRewardBonus, in addition
						// to being added to the player's resources.
						_gthis.storage._set(new global::haxe.root.Array(new object[]{"self", "rewardedVideoData", "currentRewards", "adRewardBonus"}), _g21);
						_gthis.player.addResources(_g21, global::evtedor.ResourceChangeReason.VideoOfferReward("BattleRewardBonus"));
					}
					else
					{
						global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), "RewordCount is 0", ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"rewardBattle", "evtedor.modules.AdsModule", "AdsModule.hx"}, new int[]{1981972957}, new double[]{292}));
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// For every squad, it speeds up a dead hero's recovery if the hero has deathEndTime, then
		/// speeds up that squad's training. It throws if the player has no squads entry or if any
		/// squad lacks a map item in the state map.
		/// </summary>
		public virtual void rewardSquadsSpeedup(double commandTime, object adContentOption)
		{
			global::evtedor.modules.AdsModule _gthis = this;
			object _g = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object _g1 = ((_g != null) ? global::haxe.lang.Runtime.getField(_g, "squads", 1492251769, true) : default(object) );
			object _g2 = default(object);
			if (_g1 != null)
			{
				_g2 = _g1;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/AdsModule.hx:298: characters 22-53)");
			}
			
			int _g3 = 0;
			global::haxe.root.Array squadIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(_g2);
			while (_g3 < squadIds.length)
			{
				string squadIdString = global::haxe.lang.Runtime.toString(squadIds.__get(_g3));
				++_g3;
				object squad = global::haxe.root.Reflect.field(_g2, squadIdString);
				object mapData = global::haxe.lang.Runtime.getField(_gthis.stateMapStorage.storage.data, "map", 5442204, true);
				object mapItems = ((mapData != null) ? global::haxe.lang.Runtime.getField(mapData, "items", 1108126720, true) : default(object) );
				object mapItem = ((mapItems != null) ? global::haxe.root.Reflect.field(mapItems, squadIdString) : default(object) );
				// Checked before any action on this squad. But squads earlier in the order have
				// already been sped up, so a throw leaves partial changes.
				if (mapItem == null)
				{
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/AdsModule.hx:301: characters 27-67)");
				}
				
				object _g5 = global::haxe.lang.Runtime.getField(squad, "heroId", 138734197, true);
				if (_g5 != null)
				{
					int _g6 = global::haxe.lang.Runtime.toInt(_g5);
					object _g11 = global::haxe.lang.Runtime.getField(_gthis.storage.data, "self", 1280347020, true);
					object heroesData = ((_g11 != null) ? global::haxe.lang.Runtime.getField(_g11, "heroes", 138740456, true) : default(object) );
					object _g12 = ((heroesData != null) ? global::haxe.root.Reflect.field(heroesData, global::haxe.root.Std.@string(_g6)) : default(object) );
					object deathEndTime = ((_g12 != null)) ? (global::haxe.lang.Runtime.getField(_g12, "deathEndTime", 823340212, true)) : (default(object));
					if (deathEndTime != null)
					{
						// The hero is revived only when deathEndTime is present, mirroring the
						// condition that canRecieveSquadSpeedUp accepts.
						_gthis.heroes.speedUpHeroDeath(commandTime, _g6, global::evtedor.modules.InstantType.ForAd);
					}
					
				}
				
				// Called for every squad, whatever its state, using the squad id parsed as an
				// integer.
				_gthis.units.speedUpTraining(global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(squadIdString)), commandTime, global::evtedor.modules.InstantType.ForAd);
			}
			
		}
		
		/// <summary>
		/// Delegates entirely to UnitsModule. The option and its fields are not consulted.
		/// </summary>
		public virtual void rewardInstantRecruit(double commandTime, object adContentOption)
		{
			this.units.recruitUnitsToAllSquads(false, global::evtedor.modules.InstantType.ForAd, commandTime);
		}
		
		
		/// <summary>
		/// Speeds up training for every squad, using the squad id as the map item key. It throws if
		/// squads is missing or a squad has no map item in storage's map.
		/// </summary>
		public virtual void rewardSpeedupTraining(double commandTime, object adContentOption)
		{
			{
				global::evtedor.modules.AdsModule _gthis = this;
				object selfData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object _g1 = ((selfData != null) ? global::haxe.lang.Runtime.getField(selfData, "squads", 1492251769, true) : default(object) );
				object _g2 = default(object);
				if (_g1 != null)
				{
					_g2 = _g1;
				}
				else
				{
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/AdsModule.hx:314: characters 22-53)");
				}
				
				int _g3 = 0;
				global::haxe.root.Array squadIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(_g2);
				while (_g3 < squadIds.length)
				{
					string squadIdString = global::haxe.lang.Runtime.toString(squadIds.__get(_g3));
					++_g3;
					object mapData = global::haxe.lang.Runtime.getField(this.storage.data, "map", 5442204, true);
					object mapItems = ((mapData != null) ? global::haxe.lang.Runtime.getField(mapData, "items", 1108126720, true) : default(object) );
					object _g4 = ((mapItems != null) ? global::haxe.root.Reflect.field(mapItems, squadIdString) : default(object) );
					object _g5 = default(object);
					if (_g4 != null)
					{
						_g5 = _g4;
					}
					else
					{
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/AdsModule.hx:316: characters 26-64)");
					}
					
					CastTools.to_TrainingGround(_g5);
					_gthis.units.speedUpTraining(global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(squadIdString)), commandTime, global::evtedor.modules.InstantType.ForAd);
				}
				
			}
		}
		
		
		/// <summary>
		/// Ends the in-progress ad and drops any unclaimed surprise flag. It leaves
		/// currentAdStartTime and currentRewards untouched.
		/// </summary>
		public virtual void clearLastVideoOfferData()
		{
			this.storage._delete(new global::haxe.root.Array(new object[]{"self", "rewardedVideoData", "preprocessedPrizesReadyForClaim"}));
			this.storage._delete(new global::haxe.root.Array(new object[]{"self", "rewardedVideoData", "currentAdContentId"}));
		}
		
		
		/// <summary>
		/// Returns the seconds left before the option can be shown again, or 0. A wait applies only
		/// when the view count has reached the limit and the stored spawn time is still in the
		/// future.
		/// </summary>
		public virtual double adWaitTimeLeft(string adContentId, double commandTime)
		{
			{
				object _g = this.getAdContentOptionById(adContentId);
				int _g1 = this.getAdLimit(_g);
				// A limit of 0, which includes options without spawnTime, means the option never
				// has a cooldown.
				if (_g1 == 0)
				{
					return ((double) (0) );
				}
				
				object selfData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object rewardedVideoData = ((selfData != null) ? global::haxe.lang.Runtime.getField(selfData, "rewardedVideoData", 679231703, true) : default(object) );
				object counters = ((rewardedVideoData != null) ? global::haxe.lang.Runtime.getField(rewardedVideoData, "videoOffersViewCounts", 4784603, true) : default(object) );
				int _g3 = 0;
				// The counter is keyed by the option's id field, while spawn times below are keyed
				// by the argument. Both are the same string whenever the option was found through
				// getAdContentOptionById.
				if (counters != null && global::haxe.root.Reflect.hasField(counters, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_g, "id", 23515, true))))
				{
					_g3 = global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(counters, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_g, "id", 23515, true))));
				}
				
				// Example: limit 3, count 3, spawn time 1000 and commandTime 940 gives 60. With
				// count 2, or with commandTime 1000 or later, it gives 0.
				if (_g3 >= _g1)
				{
					object spawnSelf = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
					object spawnVideoData = ((spawnSelf != null) ? global::haxe.lang.Runtime.getField(spawnSelf, "rewardedVideoData", 679231703, true) : default(object) );
					object spawnTimes = ((spawnVideoData != null) ? global::haxe.lang.Runtime.getField(spawnVideoData, "videoOfferSpawnTimes", 1708578316, true) : default(object) );
					if (spawnTimes != null && global::haxe.root.Reflect.hasField(spawnTimes, adContentId))
					{
						object _g5 = global::haxe.root.Reflect.field(spawnTimes, adContentId);
						if (global::haxe.lang.Runtime.toDouble(_g5) > commandTime)
						{
							return global::haxe.lang.Runtime.toDouble(_g5) - commandTime;
						}
						
					}
					
				}
				
				return ((double) (0) );
			}
		}
		
		
		/// <summary>
		/// Records one more view of the option. When the limit is exceeded the count wraps back to
		/// 1, and every time it becomes 1 a fresh spawn time is drawn. Options with limit 0 are not
		/// counted at all.
		/// </summary>
		public virtual void increaseAdCount(object adContent, double commandTime)
		{
			{
				int adLimit = this.getAdLimit(adContent);
				if (adLimit == 0)
				{
					return;
				}
				
				object _g = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object rewardedVideoData = ((_g != null) ? global::haxe.lang.Runtime.getField(_g, "rewardedVideoData", 679231703, true) : default(object) );
				object _g1 = ((rewardedVideoData != null)) ? (global::haxe.lang.Runtime.getField(rewardedVideoData, "videoOffersViewCounts", 4784603, true)) : (default(object));
				// When no counters exist yet, an empty object is used, so the first view starts
				// from 0 without creating anything until the _set below.
				object counters = ((_g1 != null)) ? (_g1) : (new global::haxe.lang.DynamicObject(new int[0], new object[0], new int[0], new double[0]));
				int _g3 = 0;
				if (global::haxe.root.Reflect.hasField(counters, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(adContent, "id", 23515, true))))
				{
					_g3 = global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(counters, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(adContent, "id", 23515, true))));
				}
				
				// Example with limit 3: views give counts 1, 2, 3, and the fourth gives 4, which
				// exceeds 3 and wraps to 1. A new spawn time is drawn on the first and fourth
				// views.
				int adCount = _g3 + 1;
				if (adCount > adLimit)
				{
					adCount = 1;
				}
				
				// The spawn time is set when a cycle starts, not when it ends. So adWaitTimeLeft
				// measures the wait from the first view of the cycle.
				if (adCount == 1)
				{
					this.generateNewSpawnTime(adContent, commandTime);
				}
				
				this.storage._set(new global::haxe.root.Array(new object[]{"self", "rewardedVideoData", "videoOffersViewCounts", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(adContent, "id", 23515, true))}), adCount);
			}
		}
		
		
		/// <summary>
		/// Stores, keyed by option id, the time when the option becomes available again:
		/// commandTime plus a whole-number offset drawn between min and max of the chosen spawnTime
		/// range.
		/// </summary>
		public virtual void generateNewSpawnTime(object adContentOption, double commandTime)
		{
			{
				object _g = this.getSpawnTime(adContentOption);
				double t = ((double) (0) );
				if (_g != null)
				{
					int _g1 = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField_f(_g, "min", 5443986, true));
					int _g2 = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField_f(_g, "max", 5442212, true));
					// The +1 makes max reachable when random() is just below 1. Example: min 60,
					// max 120, random() 0.5 gives 60 + int(0.5 * 61) = 60 + 30 = 90.
					t = _g1 + ((int) ((this.random.random() * ((_g2 - _g1) + 1))) );
				}
				
				// Without a spawnTime range the offset stays 0, so the stored time equals
				// commandTime and causes no wait.
				this.storage._set(new global::haxe.root.Array(new object[]{"self", "rewardedVideoData", "videoOfferSpawnTimes", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(adContentOption, "id", 23515, true))}), commandTime + t);
			}
		}
		
		
		/// <summary>
		/// Picks the spawnTime branch for the player: rich when maxIapPurchased is set, otherwise
		/// poor. It returns null when the option has no spawnTime, and then getAdLimit gives 0.
		/// </summary>
		public virtual object getSpawnTime(object adContentOption)
		{
			object _g = global::haxe.lang.Runtime.getField(adContentOption, "spawnTime", 747098088, true);
			object _g1 = ((_g != null)) ? (_g) : (default(object));
			if (_g1 == null)
			{
				return null;
			}
			
			object _g2 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			string _g3 = ((_g2 != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_g2, "maxIapPurchased", 1694498191, true)) : default(string) );
			if (_g3 != null)
			{
				return global::haxe.lang.Runtime.getField(_g1, "rich", 1269454364, true);
			}
			
			return global::haxe.lang.Runtime.getField(_g1, "poor", 1247576290, true);
		}
		
		
		/// <summary>
		/// Number of views allowed per cycle. It is 0 without spawnTime, and otherwise defaults to
		/// the count of videoOfferPrizePacks. When the chosen spawnTime branch has limits,
		/// RangeChooser.pick with the headquarters level decides the number instead.
		/// </summary>
		public virtual int getAdLimit(object adContentOption)
		{
			{
				object _g = this.getSpawnTime(adContentOption);
				if (_g == null)
				{
					return 0;
				}
				
				// The default ties the view limit to the length of the videoOfferPrizePacks list
				// in the definitions.
				int adLimit = ((global::haxe.root.Array) (this.defs.@_get(new global::haxe.root.Array(new object[]{"videoOfferPrizePacks"}))) ).length;
				object _g1 = global::haxe.lang.Runtime.getField(_g, "limits", 1811559640, true);
				if (_g1 != null)
				{
					object selfData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
					object levels = ((selfData != null) ? global::haxe.lang.Runtime.getField(selfData, "levels", 609205871, true) : default(object) );
					object _g3 = ((levels != null) ? global::haxe.root.Reflect.field(levels, "headquarters") : default(object) );
					int _g11 = 0;
					// Here the headquarters level is used as stored, without the +1 applied in
					// validateConditions, and a missing level throws instead of defaulting.
					if (_g3 != null)
					{
						_g11 = global::haxe.lang.Runtime.toInt(_g3);
					}
					else
					{
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/AdsModule.hx:404: characters 31-90)");
					}
					
					adLimit = global::haxe.lang.Runtime.toInt(global::evtedor.utils.RangeChooser.pick(_g1, _g11));
				}
				
				return adLimit;
			}
		}
		
		
		/// <summary>
		/// Dynamic field assignment: each case matches the hash of one dependency field's name and
		/// assigns that field with a cast. A value of the wrong type throws an invalid cast.
		/// </summary>
		public override object __hx_setField(string @field, int hash, object value, bool handleProperties)
		{
			switch (hash)
			{
				case 267051376:
				{
					this.stateMapStorage = ((global::evtedor.StateMapStorage) (value) );
					return value;
				}
				
				
				case 829087137:
				{
					this.prizes = ((global::evtedor.modules.PrizesModule) (value) );
					return value;
				}
				
				
				case 138740456:
				{
					this.heroes = ((global::evtedor.modules.heroes.HeroesModule) (value) );
					return value;
				}
				
				
				case 652700015:
				{
					this.units = ((global::evtedor.modules.UnitsModule) (value) );
					return value;
				}
				
				
				case 934865761:
				{
					this.player = ((global::evtedor.modules.PlayerModule) (value) );
					return value;
				}
				
				
				case 932127235:
				{
					this.random = ((global::evtedor.modules.RandomModule) (value) );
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
				
				
				// Hashes that match none of the eight fields are passed to the base class, which
				// handles every other name.
				default:
				{
					return base.__hx_setField(@field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Dynamic field read: the dependency fields return their current values, and each public
		/// method returns a closure bound to this instance, so the runtime can call it later by
		/// name.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			switch (hash)
			{
				case 267051376:
				{
					return this.stateMapStorage;
				}
				
				
				case 829087137:
				{
					return this.prizes;
				}
				
				
				case 138740456:
				{
					return this.heroes;
				}
				
				
				case 652700015:
				{
					return this.units;
				}
				
				
				case 934865761:
				{
					return this.player;
				}
				
				
				case 932127235:
				{
					return this.random;
				}
				
				
				case 1114002190:
				{
					return this.defs;
				}
				
				
				case 1151917883:
				{
					return this.storage;
				}
				
				
				// A new Closure object is created on every read, so two reads of the same method
				// name give different instances.
				case 350366050:
				{
					return new global::haxe.lang.Closure(this, "getAdLimit", 350366050);
				}
				
				
				case 1004432498:
				{
					return new global::haxe.lang.Closure(this, "getSpawnTime", 1004432498);
				}
				
				
				case 890960445:
				{
					return new global::haxe.lang.Closure(this, "generateNewSpawnTime", 890960445);
				}
				
				
				case 1910673738:
				{
					return new global::haxe.lang.Closure(this, "increaseAdCount", 1910673738);
				}
				
				
				case 1692698572:
				{
					return new global::haxe.lang.Closure(this, "adWaitTimeLeft", 1692698572);
				}
				
				
				case 705630158:
				{
					return new global::haxe.lang.Closure(this, "clearLastVideoOfferData", 705630158);
				}
				
				
				case 899318573:
				{
					return new global::haxe.lang.Closure(this, "rewardSpeedupTraining", 899318573);
				}
				
				
				case 2089798316:
				{
					return new global::haxe.lang.Closure(this, "rewardInstantRecruit", 2089798316);
				}
				
				
				case 1749699898:
				{
					return new global::haxe.lang.Closure(this, "rewardSquadsSpeedup", 1749699898);
				}
				
				
				case 811602439:
				{
					return new global::haxe.lang.Closure(this, "rewardBattle", 811602439);
				}
				
				
				case 956569075:
				{
					return new global::haxe.lang.Closure(this, "rewardSpeedup", 956569075);
				}
				
				
				case 2060662835:
				{
					return new global::haxe.lang.Closure(this, "recieveRewardSurprise", 2060662835);
				}
				
				
				case 1935934757:
				{
					return new global::haxe.lang.Closure(this, "canReceiveBattleRewardBonus", 1935934757);
				}
				
				
				case 568596407:
				{
					return new global::haxe.lang.Closure(this, "canRecieveSpeedup", 568596407);
				}
				
				
				case 1734929681:
				{
					return new global::haxe.lang.Closure(this, "canRecieveSpeedUpTraining", 1734929681);
				}
				
				
				case 44392435:
				{
					return new global::haxe.lang.Closure(this, "canRecieveSquadSpeedUp", 44392435);
				}
				
				
				case 1925766610:
				{
					return new global::haxe.lang.Closure(this, "checkRewardAvailability", 1925766610);
				}
				
				
				case 1528183060:
				{
					return new global::haxe.lang.Closure(this, "handleVideoRewardFinished", 1528183060);
				}
				
				
				case 452895952:
				{
					return new global::haxe.lang.Closure(this, "startWatchAd", 452895952);
				}
				
				
				case 534826446:
				{
					return new global::haxe.lang.Closure(this, "updateLastReward", 534826446);
				}
				
				
				case 1443106943:
				{
					return new global::haxe.lang.Closure(this, "isAvailable", 1443106943);
				}
				
				
				case 1126468571:
				{
					return new global::haxe.lang.Closure(this, "getTimespanOfAdSpeedup", 1126468571);
				}
				
				
				case 273070:
				{
					return new global::haxe.lang.Closure(this, "validateConditions", 273070);
				}
				
				
				case 1143671897:
				{
					return new global::haxe.lang.Closure(this, "getAdContentOptionByPlacement", 1143671897);
				}
				
				
				case 1994011367:
				{
					return new global::haxe.lang.Closure(this, "getAdContentOptionById", 1994011367);
				}
				
				
				default:
				{
					return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		public override object __hx_invokeField(string @field, int hash, object[] dynargs)
		{
			switch (hash)
			{
				case 350366050:
				{
					return this.getAdLimit(dynargs[0]);
				}
				
				
				case 1004432498:
				{
					return this.getSpawnTime(dynargs[0]);
				}
				
				
				case 890960445:
				{
					this.generateNewSpawnTime(dynargs[0], global::haxe.lang.Runtime.toDouble(dynargs[1]));
					// Methods returning void break out of the switch and reach the final return,
					// so dynamic callers receive null for them.
					break;
				}
				
				
				case 1910673738:
				{
					this.increaseAdCount(dynargs[0], global::haxe.lang.Runtime.toDouble(dynargs[1]));
					break;
				}
				
				
				case 1692698572:
				{
					return this.adWaitTimeLeft(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
				}
				
				
				case 705630158:
				{
					this.clearLastVideoOfferData();
					break;
				}
				
				
				case 899318573:
				{
					this.rewardSpeedupTraining(global::haxe.lang.Runtime.toDouble(dynargs[0]), dynargs[1]);
					break;
				}
				
				
				case 2089798316:
				{
					this.rewardInstantRecruit(global::haxe.lang.Runtime.toDouble(dynargs[0]), dynargs[1]);
					break;
				}
				
				
				case 1749699898:
				{
					this.rewardSquadsSpeedup(global::haxe.lang.Runtime.toDouble(dynargs[0]), dynargs[1]);
					break;
				}
				
				
				case 811602439:
				{
					this.rewardBattle(dynargs[0]);
					break;
				}
				
				
				case 956569075:
				{
					this.rewardSpeedup(dynargs[0]);
					break;
				}
				
				
				case 2060662835:
				{
					return this.recieveRewardSurprise(global::haxe.lang.Runtime.toDouble(dynargs[0]));
				}
				
				
				case 1935934757:
				{
					return this.canReceiveBattleRewardBonus(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 568596407:
				{
					return this.canRecieveSpeedup(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 1734929681:
				{
					return this.canRecieveSpeedUpTraining();
				}
				
				
				case 44392435:
				{
					return this.canRecieveSquadSpeedUp();
				}
				
				
				case 1925766610:
				{
					return this.checkRewardAvailability(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]));
				}
				
				
				case 1528183060:
				{
					return this.handleVideoRewardFinished(global::haxe.lang.Runtime.toDouble(dynargs[0]));
				}
				
				
				case 452895952:
				{
					this.startWatchAd(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]), global::haxe.lang.Runtime.toString(dynargs[2]));
					break;
				}
				
				
				case 534826446:
				{
					this.updateLastReward(global::haxe.lang.Runtime.toDouble(dynargs[0]));
					break;
				}
				
				
				case 1443106943:
				{
					return this.isAvailable(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
				}
				
				
				case 1126468571:
				{
					return this.getTimespanOfAdSpeedup();
				}
				
				
				case 273070:
				{
					return this.validateConditions(dynargs[0]);
				}
				
				
				case 1143671897:
				{
					return this.getAdContentOptionByPlacement(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 1994011367:
				{
					return this.getAdContentOptionById(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				default:
				{
					return base.__hx_invokeField(@field, hash, dynargs);
				}
				
			}
			
			// Reached only by the void-method cases; all others return from inside the switch.
			return default(object);
		}
		
		
		/// <summary>
		/// Adds the names of the eight dependency fields to baseArr, then lets the base class add
		/// its own. Methods are not listed here.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr)
		{
			baseArr.push("stateMapStorage");
			baseArr.push("prizes");
			baseArr.push("heroes");
			baseArr.push("units");
			baseArr.push("player");
			baseArr.push("random");
			baseArr.push("defs");
			baseArr.push("storage");
			{
				base.__hx_getFields(baseArr);
			}
		}
	}
}
